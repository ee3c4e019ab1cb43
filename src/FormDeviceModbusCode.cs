/*
 * Dialog that sets read and write protection codes for a device and hands the result back to the
 * add or update form that opened it. The two checkbox handlers enable or disable each code field.
 * OK validates the input, builds a RecordDeviceDetail3 and stores it on the caller before closing;
 * Cancel stores null instead. The add form is checked first, so when it is null the update form
 * must be non-null, because both buttons dereference it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormDeviceModbusCode : Form
    {
        private IContainer components = null;
        private CheckBox checkBoxReadProtect;
        private CheckBox checkBoxWriteProtect;
        private Label labelReadPassword;
        private MaskedTextBox maskedTextBoxReadCode;
        private Label labelWritePassword;
        private MaskedTextBox maskedTextBoxWriteCode;
        private Button buttonOk;
        private Button buttonCancel;
		
		/// <summary>
		/// Caller forms: the add form takes precedence in both button handlers, and the update form
		/// is only used when the add form is null.
		/// </summary>
		private FormDeviceAdd formDeviceAdd;
        private FormDeviceUpdate formDeviceUpdate;

        /// <summary>
        /// Result handed to the caller: built by OK, set to null by Cancel.
        /// </summary>
        private RecordDeviceDetail3 Rdd3;

        /// <summary>
        /// InitializeComponent must run before SetText, because SetText writes to the controls it
        /// creates.
        /// </summary>
        public FormDeviceModbusCode(FormDeviceAdd formDeviceAdd, FormDeviceUpdate formDeviceUpdate)
        {
            InitializeComponent();
            this.formDeviceAdd = formDeviceAdd;
            this.formDeviceUpdate = formDeviceUpdate;
            SetText();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxReadProtect = new System.Windows.Forms.CheckBox();
            this.checkBoxWriteProtect = new System.Windows.Forms.CheckBox();
            this.labelReadPassword = new System.Windows.Forms.Label();
            this.maskedTextBoxReadCode = new System.Windows.Forms.MaskedTextBox();
            this.labelWritePassword = new System.Windows.Forms.Label();
            this.maskedTextBoxWriteCode = new System.Windows.Forms.MaskedTextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxReadProtect
            // 
            this.checkBoxReadProtect.AutoSize = true;
            this.checkBoxReadProtect.Location = new System.Drawing.Point(12, 12);
            this.checkBoxReadProtect.Name = "checkBoxReadProtect";
            this.checkBoxReadProtect.Size = new System.Drawing.Size(158, 17);
            this.checkBoxReadProtect.TabIndex = 0;
            this.checkBoxReadProtect.Text = "Okuma Schutz Aktiviert";
            this.checkBoxReadProtect.UseVisualStyleBackColor = true;
            this.checkBoxReadProtect.CheckedChanged += new System.EventHandler(this.checkBoxReadProtect_CheckedChanged);
            // 
            // checkBoxWriteProtect
            // 
            this.checkBoxWriteProtect.AutoSize = true;
            this.checkBoxWriteProtect.Location = new System.Drawing.Point(12, 78);
            this.checkBoxWriteProtect.Name = "checkBoxWriteProtect";
            this.checkBoxWriteProtect.Size = new System.Drawing.Size(156, 17);
            this.checkBoxWriteProtect.TabIndex = 1;
            this.checkBoxWriteProtect.Text = "Schreib Schutz Aktiviert";
            this.checkBoxWriteProtect.UseVisualStyleBackColor = true;
            this.checkBoxWriteProtect.CheckedChanged += new System.EventHandler(this.checkBoxWriteProtect_CheckedChanged);
            // 
            // labelReadPassword
            // 
            this.labelReadPassword.AutoSize = true;
            this.labelReadPassword.Enabled = false;
            this.labelReadPassword.Location = new System.Drawing.Point(43, 36);
            this.labelReadPassword.Name = "labelReadPassword";
            this.labelReadPassword.Size = new System.Drawing.Size(28, 13);
            this.labelReadPassword.TabIndex = 2;
            this.labelReadPassword.Text = "Kod:";
            // 
            // maskedTextBoxReadCode
            // 
            this.maskedTextBoxReadCode.Enabled = false;
            this.maskedTextBoxReadCode.Location = new System.Drawing.Point(77, 33);
            this.maskedTextBoxReadCode.Mask = "09999";
            this.maskedTextBoxReadCode.Name = "maskedTextBoxReadCode";
            this.maskedTextBoxReadCode.PasswordChar = '*';
            this.maskedTextBoxReadCode.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxReadCode.TabIndex = 3;
            this.maskedTextBoxReadCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelWritePassword
            // 
            this.labelWritePassword.AutoSize = true;
            this.labelWritePassword.Enabled = false;
            this.labelWritePassword.Location = new System.Drawing.Point(43, 101);
            this.labelWritePassword.Name = "labelWritePassword";
            this.labelWritePassword.Size = new System.Drawing.Size(28, 13);
            this.labelWritePassword.TabIndex = 4;
            this.labelWritePassword.Text = "Kod:";
            // 
            // maskedTextBoxWriteCode
            // 
            this.maskedTextBoxWriteCode.Enabled = false;
            this.maskedTextBoxWriteCode.Location = new System.Drawing.Point(77, 98);
            this.maskedTextBoxWriteCode.Mask = "09999";
            this.maskedTextBoxWriteCode.Name = "maskedTextBoxWriteCode";
            this.maskedTextBoxWriteCode.PasswordChar = '*';
            this.maskedTextBoxWriteCode.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxWriteCode.TabIndex = 5;
            this.maskedTextBoxWriteCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(12, 136);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "Tamam";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(94, 136);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "İptal";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormDeviceModbusCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 171);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.maskedTextBoxWriteCode);
            this.Controls.Add(this.labelWritePassword);
            this.Controls.Add(this.maskedTextBoxReadCode);
            this.Controls.Add(this.labelReadPassword);
            this.Controls.Add(this.checkBoxWriteProtect);
            this.Controls.Add(this.checkBoxReadProtect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceModbusCode";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modbus kodu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The label and code box follow the checkbox together; the designer starts both disabled,
        /// which matches the unchecked start state.
        /// </summary>
        private void checkBoxReadProtect_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxReadProtect.Checked)
            {
                labelReadPassword.Enabled = true;
                maskedTextBoxReadCode.Enabled = true;
            }
            else
            {
                labelReadPassword.Enabled = false;
                maskedTextBoxReadCode.Enabled = false;
            }
        }

        private void checkBoxWriteProtect_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxWriteProtect.Checked)
            {
                labelWritePassword.Enabled = true;
                maskedTextBoxWriteCode.Enabled = true;
            }
            else
            {
                labelWritePassword.Enabled = false;
                maskedTextBoxWriteCode.Enabled = false;
            }
        }

        /// <summary>
        /// Checks run in order (read code missing, write code missing, neither protection on), and
        /// each failure warns and returns without saving or closing. The mask "09999" requires one
        /// digit and allows four more, so a code is 0 to 99999 and fits an int.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Trim catches a box that is enabled but has no digits typed.
            if (checkBoxReadProtect.Checked && maskedTextBoxReadCode.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("FormDeviceModbusCode.Message.Text1"), Language.getInstance().GetString("Common.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (checkBoxWriteProtect.Checked && maskedTextBoxWriteCode.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("FormDeviceModbusCode.Message.Text2"), Language.getInstance().GetString("Common.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // At least one protection must be on; otherwise the dialog stays open.
            if (!checkBoxReadProtect.Checked && !checkBoxWriteProtect.Checked)
            {
                MessageBox.Show(Language.getInstance().GetString("FormDeviceModbusCode.Message.Text3"), Language.getInstance().GetString("Common.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte readProtect = (byte)(checkBoxReadProtect.Checked ? 1 : 0);
            byte writeProtect = (byte)(checkBoxWriteProtect.Checked ? 1 : 0);

            // Spaces are removed before parsing so that unfilled mask positions don't reach
            // int.Parse. For example, typing 42 parses to 42, and an unchecked protection stores a
            // code of 0.
            int readPassword = readProtect == 1 ? int.Parse(maskedTextBoxReadCode.Text.Replace(" ", "")) : 0;
            int writePassword = writeProtect == 1 ? int.Parse(maskedTextBoxWriteCode.Text.Replace(" ", "")) : 0;

            Rdd3 = new RecordDeviceDetail3(0, readPassword, writePassword, readProtect, writeProtect);

            if (formDeviceAdd != null)
            {
                formDeviceAdd.Rdd3 = Rdd3;
            }
            else
            {
                // On the update path the record also gets the existing device's rdd0 Id as
                // DeviceId, replacing the 0 passed to the constructor.
                formDeviceUpdate.Device.Info.rdd3 = Rdd3;
                formDeviceUpdate.Device.Info.rdd3.DeviceId = formDeviceUpdate.Device.Info.rdd0.Id;
            }

            Close();
        }

        /// <summary>
        /// Writes null to the same place OK would write, so the caller sees no record after a
        /// cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Rdd3 = null;

            if (formDeviceAdd != null)
            {
                formDeviceAdd.Rdd3 = Rdd3;
            }
            else
            {
                formDeviceUpdate.Device.Info.rdd3 = Rdd3;
            }

            Close();
        }

        /// <summary>
        /// Replaces the designer's fixed texts with strings from the Language resources.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("FormDeviceModbusCode.Text");
            checkBoxReadProtect.Text = Language.getInstance().GetString("FormDeviceModbusCode.Label1.Text");
            labelReadPassword.Text = Language.getInstance().GetString("FormDeviceModbusCode.Label2.Text");
            checkBoxWriteProtect.Text = Language.getInstance().GetString("FormDeviceModbusCode.Label3.Text");
            labelWritePassword.Text = Language.getInstance().GetString("FormDeviceModbusCode.Label4.Text");
            buttonOk.Text = Language.getInstance().GetString("Common.Ok");
            buttonCancel.Text = Language.getInstance().GetString("Common.Cancel");
        }
    }
}
