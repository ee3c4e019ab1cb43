/*
 * Dialog that lets the user pick one of two connection types and stores the choice through the
 * owning main form. The constructor builds the controls, reads the current value from the main
 * form to preselect a radio button, then sets the Apply caption. Apply turns the checked button
 * into 0 or 1, writes it back through the main form, reports the result and closes the dialog.
 */
#pragma warning disable 108,114

namespace Norvavan.Tracking
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class FormConnectionTypeM02 : Form
    {
        /// <summary>
        /// Set once in the constructor; both FillFields and the Apply handler read and write the
        /// connection type through it.
        /// </summary>
        private FormMonitoringMultiser02 _formMain;

        public FormConnectionTypeM02(FormMonitoringMultiser02 d)
        {
            // Must run first, because FillFields and SetText use the radio buttons and Apply
            // button that this call creates.
            InitializeComponent();
            _formMain = d;
            FillFields();
            SetText();
        }

        private void FillFields()
        {
            var t = _formMain.ReadConnectionType();

            // A value of -1 leaves both buttons unchecked; 0 checks the first, and any other
            // value, such as 2, checks the second.
            if (t != -1)
            {
                if (t == 0)
                {
                    radioButtonType1.Checked = true;
                }
                else
                {
                    radioButtonType2.Checked = true;
                }
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // If neither button is checked, 0 is written, the same as choosing the first button.
            int t = 0;

            if (radioButtonType2.Checked)
            {
                t = 1;
            }

            bool result = _formMain.WriteConnectionType(t);

            if (result)
            {
                MessageBox.Show("Connection Type has been Changed", "Connection Type", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Connection Type could not be Changed", "Connection Type", MessageBoxButtons.OK);
            }

            // Closes in both outcomes, so a failed write is reported only through the message box.
            this.Close();
        }

        private void SetText()
        {
            // Runs after InitializeComponent, so the caption set there is replaced by the string
            // this call returns.
            buttonApply.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(2466);
        }

        #region DISPOSED VARIABLES
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radioButtonType1 = new System.Windows.Forms.RadioButton();
            this.radioButtonType2 = new System.Windows.Forms.RadioButton();
            this.buttonApply = new System.Windows.Forms.Button();

            this.SuspendLayout();
            //
            // radioButtonType1
            //
            this.radioButtonType1.AutoSize = true;
            this.radioButtonType1.Location = new System.Drawing.Point(13, 13);
            this.radioButtonType1.Name = "radioButtonType1";
            this.radioButtonType1.Size = new System.Drawing.Size(58, 17);
            this.radioButtonType1.TabIndex = 0;
            this.radioButtonType1.TabStop = true;
            this.radioButtonType1.Text = "Direct";
            this.radioButtonType1.UseVisualStyleBackColor = true;
            //
            // radioButtonType2
            //
            this.radioButtonType2.AutoSize = true;
            this.radioButtonType2.Location = new System.Drawing.Point(104, 12);
            this.radioButtonType2.Name = "radioButtonType2";
            this.radioButtonType2.Size = new System.Drawing.Size(58, 17);
            this.radioButtonType2.TabIndex = 1;
            this.radioButtonType2.TabStop = true;
            this.radioButtonType2.Text = "Indirect";
            this.radioButtonType2.UseVisualStyleBackColor = true;
            //
            // buttonApply
            //
            this.buttonApply.Location = new System.Drawing.Point(126, 57);
            this.buttonApply.Name = "btnApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            //
            // Form4
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(213, 92);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.radioButtonType2);
            this.Controls.Add(this.radioButtonType1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form4";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonType1;
        private System.Windows.Forms.RadioButton radioButtonType2;
        private System.Windows.Forms.Button buttonApply;
    }
}
