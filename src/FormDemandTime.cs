/*
 * Dialog for editing two minute values, demand time and demand interval, each limited to 1–59,
 * that are read from and written to DCUs through the main form. Construction loads the current
 * values, and the two spinners' change handlers keep the interval from exceeding the time. Apply
 * sends both values, reports the outcome, then reads them back again so the form shows what the
 * DCUs now hold. If a read returns null, an error is shown and the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Norvavan.Tracking;

namespace Norvavan.Tracking
{
    public partial class FormDemandTime : Form
    {
        /// <summary>
        /// Main form that does all DCU reading and writing; this dialog only calls into it.
        /// </summary>
        private FormMonitoringMultiser02 _formMain;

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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelDemandZamani = new System.Windows.Forms.Label();
            this.labelDemandAraligi = new System.Windows.Forms.Label();
            this.numericUpDownDemandZamani = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDemandAraligi = new System.Windows.Forms.NumericUpDown();
            this.buttonApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDemandZamani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDemandAraligi)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Norvavan.Tracking.Properties.Resources.demand_Zamanı_TR;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(325, 207);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelDemandZamani
            // 
            this.labelDemandZamani.AutoSize = true;
            this.labelDemandZamani.Location = new System.Drawing.Point(12, 238);
            this.labelDemandZamani.Name = "labelDemandZamani";
            this.labelDemandZamani.Size = new System.Drawing.Size(148, 15);
            this.labelDemandZamani.TabIndex = 1;
            this.labelDemandZamani.Text = "Demand Zamanı(dk.) ( 1 - 59 ):";
            // 
            // labelDemandAraligi
            // 
            this.labelDemandAraligi.AutoSize = true;
            this.labelDemandAraligi.Location = new System.Drawing.Point(12, 266);
            this.labelDemandAraligi.Name = "labelDemandAraligi";
            this.labelDemandAraligi.Size = new System.Drawing.Size(140, 15);
            this.labelDemandAraligi.TabIndex = 2;
            this.labelDemandAraligi.Text = "Demand Aralığı(dk.) ( 1 - 59 ):";
            // 
            // numericUpDownDemandZamani
            // 
            this.numericUpDownDemandZamani.Location = new System.Drawing.Point(158, 236);
            this.numericUpDownDemandZamani.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownDemandZamani.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDemandZamani.Name = "numericUpDownDemandZamani";
            this.numericUpDownDemandZamani.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownDemandZamani.TabIndex = 3;
            this.numericUpDownDemandZamani.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownDemandZamani.ValueChanged += new System.EventHandler(this.numericUpDownDemandZamani_ValueChanged);
            // 
            // numericUpDownDemandAraligi
            // 
            this.numericUpDownDemandAraligi.Location = new System.Drawing.Point(158, 264);
            this.numericUpDownDemandAraligi.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownDemandAraligi.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDemandAraligi.Name = "numericUpDownDemandAraligi";
            this.numericUpDownDemandAraligi.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownDemandAraligi.TabIndex = 4;
            this.numericUpDownDemandAraligi.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownDemandAraligi.ValueChanged += new System.EventHandler(this.numericUpDownDemandAraligi_ValueChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(262, 282);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 5;
            this.buttonApply.Text = "Uygula";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // FormDemandTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(348, 317);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.numericUpDownDemandAraligi);
            this.Controls.Add(this.numericUpDownDemandZamani);
            this.Controls.Add(this.labelDemandAraligi);
            this.Controls.Add(this.labelDemandZamani);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDemandTime";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demand Zaman Ayarı";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDemandZamani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDemandAraligi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelDemandZamani;
        private System.Windows.Forms.Label labelDemandAraligi;
        private System.Windows.Forms.NumericUpDown numericUpDownDemandZamani;
        private System.Windows.Forms.NumericUpDown numericUpDownDemandAraligi;
        private System.Windows.Forms.Button buttonApply;

        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// InitializeComponent must run first because FillFields and SetText use the controls it
        /// creates; SetText then replaces the designer label texts with localized ones.
        /// </summary>
        public FormDemandTime(FormMonitoringMultiser02 _formMain)
        {
            InitializeComponent();
            this._formMain = _formMain;
            this.FillFields();
            this.SetText();
        }

        private void FillFields()
        {
            //  DEMAND value'ları form açılırken DCU'lara
            //  sorularak bu formda gösterilir.
            int[] demandSettingsArray = this._formMain.ReadDemandSettings();

            // A null array means the read failed; otherwise index 0 is the demand time and index 1
            // the interval.
            if( demandSettingsArray != null )
            {
                // Drops the interval to its minimum first so the time handler cannot raise the
                // incoming time. Example: shown values 20/20, read 10/5; without this step, time =
                // 10 would be pushed back up to 20.
                numericUpDownDemandAraligi.Value = numericUpDownDemandAraligi.Minimum;
                numericUpDownDemandZamani.Value = demandSettingsArray[0];
                numericUpDownDemandAraligi.Value = demandSettingsArray[1];
            }

            else
            {
                MessageBox.Show("Ayarlar DCU üzerinden okunamadı." + Environment.NewLine + "Araç DCU ile haberleşebildiğinden emin olunuz." + Environment.NewLine + "Ayarları kontrol etmek için araç DCU'larıyla olan" + Environment.NewLine + "iletişim ekranını yeniden başlatınız.", "HATA", MessageBoxButtons.OK);
                Close();
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Casting to int is exact because both spinners hold whole numbers between 1 and 59.
            bool result = this._formMain.WriteDemandSettings((int)numericUpDownDemandZamani.Value, (int)numericUpDownDemandAraligi.Value);

            if (result)
            {
                MessageBox.Show("Ayarlar, gönderilen DCU'lara başarı" + Environment.NewLine + "ile aktarıldı" + Environment.NewLine + "[ Demand Zamanı & Demand Aralığı ]" + Environment.NewLine + "Ayarlar otomatik kaydedilmiştir.", "BİLGİ", MessageBoxButtons.OK);
            }

            else
            {
                MessageBox.Show("Ayarlar, gönderilen DCU'ların bir veya" + Environment.NewLine + "birkaçına iletilemedi." + Environment.NewLine + "Lütfen"+ Environment.NewLine + "[ 1. Gönderilmek istenen araçlar değerlendirilmelidir" + Environment.NewLine + "[ 2. Gönderilecek değerlerin kaydı yapılmalıdır" + Environment.NewLine + "[ 3. Gönderilmeyen veya yetersiz kalan DCU'ların varlığı incelenmelidir" + Environment.NewLine + "Ayarlar, gönderilen DCU'lardan okundu." + Environment.NewLine + "[ Demand Zamanı & Demand Aralığı ]", "HATA", MessageBoxButtons.OK);
            }

            // Runs on success and on failure, so the form shows what the DCUs report rather than
            // what was typed; a failed read here closes the form.
            this.FillFields();  //  Formda gösterilen değerleri DCU'lardan okuduktan sonra doldurur.
        }

        /// <summary>
        /// Keeps interval ≤ time, e.g. time 5 and interval raised to 6 gives interval 5. Re-setting
        /// the same value does not raise ValueChanged again, so the handler stops.
        /// </summary>
        private void numericUpDownDemandAraligi_ValueChanged(object sender, EventArgs e)
        {
            if( numericUpDownDemandAraligi.Value >= numericUpDownDemandZamani.Value )
            {
                numericUpDownDemandAraligi.Value = numericUpDownDemandZamani.Value;
            }
        }

        /// <summary>
        /// Mirror of the interval rule: with interval 8, lowering the time to 7 pulls it back up to
        /// 8.
        /// </summary>
        private void numericUpDownDemandZamani_ValueChanged(object sender, EventArgs e)
        {
            if( numericUpDownDemandZamani.Value <= numericUpDownDemandAraligi.Value )
            {
                numericUpDownDemandZamani.Value = numericUpDownDemandAraligi.Value;
            }
        }

        private void SetText() {
           this.labelDemandZamani.Text = Language.getInstance().GetString("DemandTime") + "(" + Language.getInstance().GetString("Minute") + ") ( 1 - 59 ): ";
           this.labelDemandAraligi.Text = Language.getInstance().GetString("DemandInterval") + "(" + Language.getInstance().GetString("Minute") + ") ( 1 - 59 ): ";
           this.buttonApply.Text = Language.getInstance().GetString("Apply");
        }
    }
}
