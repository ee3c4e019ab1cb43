using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// First-run choice of the program language; applied at once through SettingLanguage.
    /// </summary>
    public class FormLanguageSettings : Form
    {
        // Same order as Language.SetLanguage: 0 Turkish, 1 English, 2 Russian, 3 Arabic.
        private static readonly string[] LanguageNames = { "Türkçe", "English", "Русский", "العربية" };

        public FormLanguageSettings()
        {
            InitializeComponent();
            // Items are added in LanguageNames order, so SelectedIndex equals the language code.
            comboBoxLanguage.Items.AddRange(LanguageNames);
            int language = SettingLanguage.Language;
            // A stored code outside 0..3, such as -1 or 4, falls back to 1, English.
            comboBoxLanguage.SelectedIndex = (language >= 0 && language < LanguageNames.Length) ? language : 1;
            // This runs after InitializeComponent so the translated texts replace the designer
            // defaults.
            SetText();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The list is a DropDownList with an index set in the constructor, so the saved code
            // stays within 0..3.
            SettingLanguage.Language = comboBoxLanguage.SelectedIndex;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SetText()
        {
            Text = ProductInfo.NAME;
            labelLanguage.Text = Language.getInstance().GetString("Language") + " :";
            buttonOk.Text = Language.getInstance().GetString("41|&Ok");
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Button buttonOk;

        private void InitializeComponent()
        {
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(12, 18);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language :";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.Location = new System.Drawing.Point(100, 15);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(160, 21);
            this.comboBoxLanguage.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(185, 52);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormLanguageSettings
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 88);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLanguageSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
