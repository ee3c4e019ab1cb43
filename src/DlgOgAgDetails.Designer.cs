namespace Norvavan.Tracking
{
    partial class DlgOgAgDetails
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.btnOk = new System.Windows.Forms.Button();
            this.tbDynTrafoTipi = new System.Windows.Forms.TextBox();
            this.lblDynTrafoTipi = new System.Windows.Forms.Label();
            this.tbOgAgOlcumBaglantiTipi = new System.Windows.Forms.TextBox();
            this.lblOgAgOlcumBaglantiTipi = new System.Windows.Forms.Label();
            this.tbVoltajTrafoOrani = new System.Windows.Forms.TextBox();
            this.lblVoltajTrafoOrani = new System.Windows.Forms.Label();
            this.tbOgAgGerilimDonusumOrani = new System.Windows.Forms.TextBox();
            this.lblOgAgGerilimDonusumOrani = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(105, 223);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbDynTrafoTipi
            // 
            this.tbDynTrafoTipi.BackColor = System.Drawing.SystemColors.Control;
            this.tbDynTrafoTipi.Enabled = false;
            this.tbDynTrafoTipi.Location = new System.Drawing.Point(13, 186);
            this.tbDynTrafoTipi.Name = "tbDynTrafoTipi";
            this.tbDynTrafoTipi.Size = new System.Drawing.Size(259, 20);
            this.tbDynTrafoTipi.TabIndex = 16;
            // 
            // lblDynTrafoTipi
            // 
            this.lblDynTrafoTipi.AutoSize = true;
            this.lblDynTrafoTipi.Location = new System.Drawing.Point(13, 169);
            this.lblDynTrafoTipi.Name = "lblDynTrafoTipi";
            this.lblDynTrafoTipi.Size = new System.Drawing.Size(78, 13);
            this.lblDynTrafoTipi.TabIndex = 15;
            this.lblDynTrafoTipi.Text = "OG Trafo Tipi:";
            // 
            // tbOgAgOlcumBaglantiTipi
            // 
            this.tbOgAgOlcumBaglantiTipi.BackColor = System.Drawing.SystemColors.Control;
            this.tbOgAgOlcumBaglantiTipi.Enabled = false;
            this.tbOgAgOlcumBaglantiTipi.Location = new System.Drawing.Point(13, 140);
            this.tbOgAgOlcumBaglantiTipi.Name = "tbOgAgOlcumBaglantiTipi";
            this.tbOgAgOlcumBaglantiTipi.Size = new System.Drawing.Size(259, 20);
            this.tbOgAgOlcumBaglantiTipi.TabIndex = 14;
            // 
            // lblOgAgOlcumBaglantiTipi
            // 
            this.lblOgAgOlcumBaglantiTipi.AutoSize = true;
            this.lblOgAgOlcumBaglantiTipi.Location = new System.Drawing.Point(13, 123);
            this.lblOgAgOlcumBaglantiTipi.Name = "lblOgAgOlcumBaglantiTipi";
            this.lblOgAgOlcumBaglantiTipi.Size = new System.Drawing.Size(137, 13);
            this.lblOgAgOlcumBaglantiTipi.TabIndex = 13;
            this.lblOgAgOlcumBaglantiTipi.Text = "OG-AG Ölçüm Bağlantı Tipi:";
            // 
            // tbVoltajTrafoOrani
            // 
            this.tbVoltajTrafoOrani.BackColor = System.Drawing.SystemColors.Control;
            this.tbVoltajTrafoOrani.Enabled = false;
            this.tbVoltajTrafoOrani.Location = new System.Drawing.Point(13, 77);
            this.tbVoltajTrafoOrani.Name = "tbVoltajTrafoOrani";
            this.tbVoltajTrafoOrani.Size = new System.Drawing.Size(259, 20);
            this.tbVoltajTrafoOrani.TabIndex = 12;
            // 
            // lblVoltajTrafoOrani
            // 
            this.lblVoltajTrafoOrani.AutoSize = true;
            this.lblVoltajTrafoOrani.Location = new System.Drawing.Point(13, 60);
            this.lblVoltajTrafoOrani.Name = "lblVoltajTrafoOrani";
            this.lblVoltajTrafoOrani.Size = new System.Drawing.Size(89, 13);
            this.lblVoltajTrafoOrani.TabIndex = 11;
            this.lblVoltajTrafoOrani.Text = "Voltaj Trafo Oranı:";
            // 
            // tbOgAgGerilimDonusumOrani
            // 
            this.tbOgAgGerilimDonusumOrani.BackColor = System.Drawing.SystemColors.Control;
            this.tbOgAgGerilimDonusumOrani.Enabled = false;
            this.tbOgAgGerilimDonusumOrani.Location = new System.Drawing.Point(13, 31);
            this.tbOgAgGerilimDonusumOrani.Name = "tbOgAgGerilimDonusumOrani";
            this.tbOgAgGerilimDonusumOrani.Size = new System.Drawing.Size(259, 20);
            this.tbOgAgGerilimDonusumOrani.TabIndex = 10;
            // 
            // lblOgAgGerilimDonusumOrani
            // 
            this.lblOgAgGerilimDonusumOrani.AutoSize = true;
            this.lblOgAgGerilimDonusumOrani.Location = new System.Drawing.Point(13, 14);
            this.lblOgAgGerilimDonusumOrani.Name = "lblOgAgGerilimDonusumOrani";
            this.lblOgAgGerilimDonusumOrani.Size = new System.Drawing.Size(153, 13);
            this.lblOgAgGerilimDonusumOrani.TabIndex = 9;
            this.lblOgAgGerilimDonusumOrani.Text = "OG-AG Gerilim Dönüşüm Oranı:";
            // 
            // DlgOgAgDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbDynTrafoTipi);
            this.Controls.Add(this.lblDynTrafoTipi);
            this.Controls.Add(this.tbOgAgOlcumBaglantiTipi);
            this.Controls.Add(this.lblOgAgOlcumBaglantiTipi);
            this.Controls.Add(this.tbVoltajTrafoOrani);
            this.Controls.Add(this.lblVoltajTrafoOrani);
            this.Controls.Add(this.tbOgAgGerilimDonusumOrani);
            this.Controls.Add(this.lblOgAgGerilimDonusumOrani);
            this.Name = "DlgOgAgDetails";
            this.Text = "OG-AG Gerilim Detayları";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox tbDynTrafoTipi;
        private System.Windows.Forms.Label lblDynTrafoTipi;
        private System.Windows.Forms.TextBox tbOgAgOlcumBaglantiTipi;
        private System.Windows.Forms.Label lblOgAgOlcumBaglantiTipi;
        private System.Windows.Forms.TextBox tbVoltajTrafoOrani;
        private System.Windows.Forms.Label lblVoltajTrafoOrani;
        private System.Windows.Forms.TextBox tbOgAgGerilimDonusumOrani;
        private System.Windows.Forms.Label lblOgAgGerilimDonusumOrani;
    }
}
