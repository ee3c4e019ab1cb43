using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Waiting window of the capacitor detection, shown while one capacitor is switched off: the
    /// caller sets Text, starts timer1 and shows it; the bar advances once a second and the window
    /// closes itself after a minute if the caller has not closed it before.
    /// </summary>
    public class FormDummy : Form
    {
        private System.ComponentModel.IContainer components;
        public Timer timer1;
        private ProgressBar progressBar1;
        private Label labelInfo;

        public FormDummy()
        {
            InitializeComponent();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Mirroring Text into the label puts the caller's message in the window body.
            labelInfo.Text = Text;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // With Maximum 60 and a 1000 ms interval, the bar is full after 60 ticks and the
            // window closes on the next tick.
            if (progressBar1.Value < progressBar1.Maximum)
            {
                progressBar1.Value++;
            }
            else
            {
                Close();
            }
        }

        private void FormDummy_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer stops and the bar empties, so a later show starts from zero; the caller
            // still has to start timer1 again.
            timer1.Stop();
            progressBar1.Value = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Maximum = 60;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(380, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.TabIndex = 0;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDummy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 90);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDummy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDummy_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
