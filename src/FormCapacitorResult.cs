using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Last step of the capacitor detection: the single-phase capacitor needed on each phase and
    /// the three-phase capacitor, from the measured reactive powers (device units) times the
    /// current transformer factor, in kvar.
    /// </summary>
    public class FormCapacitorResult : Form
    {
        /// <summary>
        /// Per language (0 Turkish, 1 English, 2 Russian, 3 Arabic): title, single-phase caption,
        /// three-phase caption, OK.
        /// </summary>
        private static string[,] lbl = new string[4, 4]
        {
            { "Kondansatör Hesabı", "Tek faz kondansatör", "Üç faz kondansatör", "Tamam" },
            { "Capacitor Calculation", "Single-phase capacitor", "Three-phase capacitor", "OK" },
            { "Расчёт конденсаторов", "Однофазный конденсатор", "Трёхфазный конденсатор", "OK" },
            { "حساب المكثفات", "مكثف أحادي الطور", "مكثف ثلاثي الأطوار", "موافق" }
        };

        private Label labelResult;
        private Button buttonOk;

        public FormCapacitorResult(int phase1, int phase2, int phase3, int threePhase, int currentTransformer, int lng)
        {
            InitializeComponent();
            // Any language index outside 0 to 3 falls back to row 1, the English captions, so the
            // table lookups below never go out of range.
            if (lng < 0 || lng > 3)
                lng = 1;
            // The transformer factor is in thousandths. A factor of 50 gives f = 0.05, so a phase
            // value of 1234 shows as 61.7 kvar; a factor of 1000 leaves values unchanged.
            double f = currentTransformer * 0.001;
            Text = lbl[lng, 0];
            buttonOk.Text = lbl[lng, 3];
            // Each value is rounded to two decimals before display.
            labelResult.Text =
                lbl[lng, 1] + " L1: " + Math.Round(phase1 * f, 2) + " kvar\n" +
                lbl[lng, 1] + " L2: " + Math.Round(phase2 * f, 2) + " kvar\n" +
                lbl[lng, 1] + " L3: " + Math.Round(phase3 * f, 2) + " kvar\n" +
                lbl[lng, 2] + ": " + Math.Round(threePhase * f, 2) + " kvar";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelResult.Location = new System.Drawing.Point(12, 12);
            this.labelResult.Name = "labelResult";
            this.labelResult.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(257, 110);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormCapacitorResult
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 145);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCapacitorResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
