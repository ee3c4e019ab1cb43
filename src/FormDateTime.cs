/*
 * A fixed tool window where the user picks a date and time and sends it to the main monitoring
 * form through its WriteDateTime call. It shows a message box for success or failure and then
 * closes. The picker limits the range to 2012 through 2099.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking {

    public class FormDateTime : Form {

        #region field

        private System.ComponentModel.IContainer components;
        private DateTimePicker dateTimePicker1;
        private Button buttonApply;

        /// <summary>
        /// The form whose WriteDateTime performs the write. The constructor sets it.
        /// </summary>
        private FormMonitoringMultiser02 _formMain;

        #endregion

        #region public method

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(12, 12);
            this.dateTimePicker1.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(155, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(92, 106);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // FormDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(176, 141);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.dateTimePicker1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDateTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thiết lập ngày giờ";
            this.ResumeLayout(false);

        }

        #endregion

        #region constructor

        public FormDateTime(FormMonitoringMultiser02 form02) {
            InitializeComponent();
            _formMain = form02;

            // Runs after InitializeComponent so that the localized text replaces the designer's
            // "Apply" caption.
            SetText();
        }

        #endregion

        #region private method

        private void buttonApply_Click(object sender, EventArgs e) {
            // The year is sent as an offset from 2000, so 2024 becomes 24. The picker's range
            // keeps this between 12 and 99. The other five fields are sent as they are.
            ushort[] dateTime = new ushort[]
            {
                (ushort)(dateTimePicker1.Value.Year - 2000),
                (ushort)(dateTimePicker1.Value.Month),
                (ushort)(dateTimePicker1.Value.Day),
                (ushort)(dateTimePicker1.Value.Hour),
                (ushort)(dateTimePicker1.Value.Minute),
                (ushort)(dateTimePicker1.Value.Second)
            };
            bool isSuccess = _formMain.WriteDateTime(dateTime);
            if (isSuccess) {
                MessageBox.Show("Thiết lập ngày giờ thành công", "Thông báo", MessageBoxButtons.OK);
            } else {
                MessageBox.Show("Thiết lập ngày giờ thất bại. \nVui lòng thử lại", "Lỗi", MessageBoxButtons.OK);
            }
            // The dialog closes whatever the outcome, so a retry means opening it again.
            Close();
        }

        private void SetText() {
            buttonApply.Text = Language.getInstance().GetString("luu");
        }

        #endregion
    }
}
