using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking {
    /// <summary>
    /// Window să afișeze diverse informații generale
    /// </summary>
    public class FormAbout : Form {
        /// <summary>
        /// Seconds left before the dialog closes itself. It starts at 10 and drops by one on each
        /// 1000 ms tick, so the dialog closes after about ten seconds.
        /// </summary>
        private int _count;

        /// <summary>
        /// Constructor Window
        /// </summary>
        public FormAbout() {
            InitializeComponent();
            InitTexts();
            _count = 10;
            // The label is built before the first tick so the count shows from the start. Each
            // tick rebuilds it the same way with the new count.
            buttonOk.Text = Language.getInstance().GetString("41|&Ok")+" ("+_count+")";

            timerCountDown.Start();

            // With KeyPreview set, the form's KeyPress handler sees Escape even when the OK button
            // has focus.
            KeyPreview = true; 
        }
        /// <summary>
        /// Funcție să inițializeze textele
        /// </summary>
        private void InitTexts() {
            labelProductName.Text = ProductInfo.NAME;
            labelVersion.Text = ProductInfo.VERSION;
            labelInfo.Text = ProductInfo.INFO;
            labelCopyRight.Text = ProductInfo.COPYRIGHT;
            Text = Language.getInstance().GetString("82|Despre Kweeper...");
        }
        /// <summary>
        /// Eveniment să fixeze tasta ESC
        /// </summary>
        private void FormAbout_KeyPress(Object sender, KeyPressEventArgs e) {
            // Compares the typed character with Escape's key code, 27, which is also the character
            // code Escape produces.
            if(e.KeyChar == (char)(int) Keys.Escape) {
                buttonOk_Click(null, null);
            }
        }
        /// <summary>
        /// Eveniment să închidă fereastra curentă
        /// </summary>
        private void buttonOk_Click(Object sender, EventArgs e) {
            // The timer is stopped first so no further tick runs after the window starts closing.
            timerCountDown.Stop();
            Close();
        }
        /// <summary>
        /// Eveniment să proceseze contorul
        /// </summary>
        private void timerCountDown_Tick(Object sender, EventArgs e) {
            _count--;
            buttonOk.Text = Language.getInstance().GetString("41|&Ok")+" (" + _count + ")";

            // At zero the dialog closes through the same path as the button. From 10, the tenth
            // tick reaches 0 and closes it.
            if (_count == 0) {
                buttonOk_Click(null, null);
            }
		}
        #region Disposing

        protected override void Dispose(Boolean disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Component variables
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyRight;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Timer timerCountDown;
        /// <summary>
        /// Metodă să inițializeze controalele formului
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            labelProductName = new System.Windows.Forms.Label();
            labelVersion = new System.Windows.Forms.Label();
            labelCopyRight = new System.Windows.Forms.Label();
            buttonOk = new System.Windows.Forms.Button();
            labelInfo = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            pictureBoxLogo = new System.Windows.Forms.PictureBox();
            timerCountDown = new System.Windows.Forms.Timer(components);
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxLogo)).BeginInit();
            SuspendLayout();
            //
            // labelProductName
            //
            labelProductName.AutoEllipsis = true;
            labelProductName.Location = new Point(11, 121);
            labelProductName.Name = "LabelName";
            labelProductName.Size = new Size(240, 13);
            labelProductName.TabIndex = 1;
            labelProductName.Text = "labelProductName";
            //
            // labelVersion
            //
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(11, 145);
            labelVersion.Name = "LabelVersion";
            labelVersion.Size = new Size(54, 13);
            labelVersion.TabIndex = 2;
            labelVersion.Text = "labelVersion";
            //
            // labelCopyRight
            //
            labelCopyRight.AutoSize = true;
            labelCopyRight.Location = new Point(11, 192);
            labelCopyRight.Name = "LabelCopyright";
            labelCopyRight.Size = new Size(123, 13);
            labelCopyRight.TabIndex = 3;
            labelCopyRight.Text = "labelCopyright";
            //
            // buttonOk
            //
            buttonOk.Location = new Point(173, 187);
            buttonOk.Name = "ButtonOK";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 4;
            buttonOk.Text = "&Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            //
            // labelInfo
            //
            labelInfo.AutoSize = true;
            labelInfo.Location = new Point(11, 168);
            labelInfo.Name = "LabelCompanyName";
            labelInfo.Size = new Size(161, 13);
            labelInfo.TabIndex = 5;
            labelInfo.Text = "labelInfo";
            //
            // panel1
            //
            panel1.BackColor = Color.White;
            panel1.Controls.Add(pictureBoxLogo);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(264, 118);
            panel1.TabIndex = 6;
            //
            // pictureBoxLogo
            //
            pictureBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pictureBoxLogo.Image = global::Norvavan.Tracking.Properties.Resources.logo1;
            pictureBoxLogo.Location = new Point(14, 10);
            pictureBoxLogo.Name = "pictif";
            pictureBoxLogo.Size = new Size(236, 95);
            pictureBoxLogo.TabIndex = 1;
            pictureBoxLogo.TabStop = false;
            //
            // timerCountDown
            //
            timerCountDown.Interval = 1000;
            timerCountDown.Tick += new EventHandler(this.timerCountDown_Tick);
            //
            // FormAbout
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(258, 222);
            Controls.Add(panel1);
            Controls.Add(labelInfo);
            Controls.Add(buttonOk);
            Controls.Add(labelCopyRight);
            Controls.Add(labelVersion);
            Controls.Add(labelProductName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormAbout";
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormAbout_KeyPress);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBoxLogo)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
