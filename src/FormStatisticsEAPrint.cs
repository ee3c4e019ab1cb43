/*
 * Shows a one-page electricity invoice for the statistics window that owns this dialog, in a print
 * preview with print and zoom buttons. The designer code binds the preview control to one
 * PrintDocument, whose PrintPage handler does the real work. That handler reads energy and
 * reactive values from the owner's Cost2 grid and WrapperEnergy, reads prices and fee rates from
 * the SettingAppearance singleton, computes the charges and then draws the table. The toolbar
 * buttons only send the same page to the printer or scale the preview.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Norvavan.Tracking
{
    /// <summary>
    /// A Form whose layout comes from InitializeComponent and whose page content comes entirely
    /// from printDocument1_PrintPage.
    /// </summary>
    public class FormStatisticsEAPrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Renders the pages of printDocument1 on screen. Its Zoom is changed by the two zoom
        /// buttons and reset by the page handler.
        /// </summary>
        private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
        /// <summary>
        /// Its PrintPage event feeds both the preview and the printer, so a printed copy is
        /// produced by the same drawing code as the preview.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomMinusToolStripButton;
        public int SatirSayisi;


        /// <summary>
        /// The designer container is disposed only on an explicit Dispose (d is true), not from a
        /// finalizer. The base Form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool d)
        {
            if (d && components != null)
            {
                components.Dispose();
            }
            base.Dispose(d);
        }

        /// <summary>
        /// The preview fills the area under the toolbar and grows with the window through its four
        /// anchors. AutoZoom is off, so Zoom stays at 0.75 until code changes it. Wiring PrintPage
        /// here is what makes the preview call the page handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatisticsEAPrint));
            this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomMinusToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.printPreviewControl1.AutoZoom = false;
            this.printPreviewControl1.Document = this.printDocument1;
            this.printPreviewControl1.Location = new System.Drawing.Point(12, 28);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Size = new System.Drawing.Size(759, 597);
            this.printPreviewControl1.TabIndex = 0;
            this.printPreviewControl1.Zoom = 0.75;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripButton,
            this.zoomToolStripButton,
            this.zoomMinusToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(783, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = global::Norvavan.Tracking.Properties.Resources.printer;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "Yazdır";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // zoomToolStripButton
            // 
            this.zoomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomToolStripButton.Image = global::Norvavan.Tracking.Properties.Resources.zoomin;
            this.zoomToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomToolStripButton.Name = "zoomToolStripButton";
            this.zoomToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomToolStripButton.Text = "Zoom+";
            this.zoomToolStripButton.Click += new System.EventHandler(this.zoomToolStripButton_Click);
            // 
            // zoomMinusToolStripButton
            // 
            this.zoomMinusToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomMinusToolStripButton.Image = global::Norvavan.Tracking.Properties.Resources.zoomout;
            this.zoomMinusToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomMinusToolStripButton.Name = "zoomMinusToolStripButton";
            this.zoomMinusToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomMinusToolStripButton.Text = "Zoom-";
            this.zoomMinusToolStripButton.Click += new System.EventHandler(this.zoomMinusToolStripButton_Click);
            // 
            // FormStatisticsEAPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 637);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.printPreviewControl1);
            this.Icon = global::Norvavan.Tracking.Properties.Resources.logo;
            this.Name = "FormStatisticsEAPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EA Ödeme Tablosu";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owner is not set here. The caller must assign a FormStatisticsEA_2 as Owner before the
        /// preview first renders.
        /// </summary>
        public FormStatisticsEAPrint()
        {
            // Controls and event wiring must exist before the form is shown.
            InitializeComponent();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "FormStatisticsEA_2")
                    break;
            }
        }

        /// <summary>
        /// This runs once for every preview render and again on every Print, so all amounts are
        /// recomputed from the current grid and settings each time. It needs the owning
        /// FormStatisticsEA_2 to be open.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The statistics window whose invoice button opened this dialog owns it. Every use of
            // frm below reads that window.
            FormStatisticsEA_2 frm = (FormStatisticsEA_2)this.Owner;
            // All results start at 0. Any branch not taken, and any step cut short by an
            // exception, is therefore printed as 0.
            double ea = 0;//Çarpansız Enerji (Çekilen Enerji)
            double Rdgm = 0;
            double Rd = 0;
            double SinusEaVal = 0;
            // Reactive energy as a percentage of active energy; these two values are tested
            // against the penalty limits further down.
            double Rdgmyuzde = 0;
            double Rdyuzde = 0;
            double sinusfiyat = 0;
            double tutarrdgm = 0;
            double tutarrd = 0;
            // Active-energy amount before penalties.
            double dagitim = 0;
            // Base for every percentage fee: the energy amount plus any reactive penalties.
            double TicaretHacmi = 0;
            double IsSisKullanilabilirlikBedeli = 0;
            double Toplam = 0;
            double EnerjiFonuPay = 0;
            double SisKullanilabilirlikBedeli = 0;
            double DagitimBedeli = 0;
            double TrtPayBedeli = 0;                           //TRT Payı
            double ElektrikVergisi = 0;                       //Elektrik Tüketim Vergisi

            // Per-period quantities and amounts; these are filled only for Tariff 1.
            double dkwh1 = 0;
            double dkwh1tut = 0;
            double dkwh2 = 0;
            double dkwh2tut = 0;
            double dkwh3 = 0;
            double dkwh3tut = 0;

            // Read from Cost2 columns 5 and 6 and only printed; they take no part in any total.
            double gucTrfsi = 0;
            double gucTrfsiAylikFiyat = 0;
            double kdv = 0;
            double NetToplam = 0;
            // A failed conversion or a null owner shows a message box. The page is still drawn
            // afterwards with whatever values were computed up to that point.
            try
            {

                // Single-time tariff: only row 0 of the grid is read.
                if (frm.WrapperEnergy.Tariff == 0)
                {
                    ea = Convert.ToDouble(frm.Cost2[1, 0].Value);
                    if (frm.WrapperEnergy.ReactiveCheck)
                    {
                        Rdgm = Convert.ToDouble(frm.Cost2[3, 0].Value);
                        Rd = Convert.ToDouble(frm.Cost2[4, 0].Value);
                        // When ea is 0 both percentages are set to 100 instead of dividing. Any
                        // reactive energy is then penalised whenever the limit is below 100.
                        if (ea != 0)
                        {
                            Rdgmyuzde = Rdgm / ea * 100;
                            Rdyuzde = Rd / ea * 100;
                        }
                        else
                        {
                            Rdgmyuzde = 100;
                            Rdyuzde = 100;
                        }
                    }
                    // The coefficient is scaled by 0.01. For example, ea 1000 with a coefficient
                    // of 50 gives 500.
                    dagitim = ea * SettingAppearance.getInstance().LastSingleDayCoefficient * 0.01;
                    // The base starts as the energy amount; penalties are added to it below.
                    TicaretHacmi = dagitim;
                    gucTrfsi = Convert.ToDouble(frm.Cost2[5, 0].Value);
                    gucTrfsiAylikFiyat = Convert.ToDouble(frm.Cost2[6, 0].Value);
                }
                else if (frm.WrapperEnergy.Tariff == 1)
                {
                    //Sum without last element of ea
                    double eaWithoutLastElement = Convert.ToDouble(frm.Cost2[1, 0].Value) + Convert.ToDouble(frm.Cost2[1, 1].Value) +
                             Convert.ToDouble(frm.Cost2[1, 2].Value);
                    //Last element of ea
                    if (Convert.ToDouble(frm.Cost2[1, 3].Value) >= eaWithoutLastElement)
                    {
                        // Row 3 holds a total that should be at least the sum of rows 0 to 2, and
                        // ea is the part outside the three periods. Rows of 100, 50 and 30 with a
                        // total of 200 give ea 20. If the total is smaller, ea and its price are
                        // set to 0, so no negative energy is billed.
                        ea = Convert.ToDouble(frm.Cost2[1, 3].Value) - eaWithoutLastElement;
                        //Average price of ea
                        SinusEaVal = SettingAppearance.getInstance().LastDayCoefficient * 11;
                        SinusEaVal += SettingAppearance.getInstance().LastPuantCoefficient * 5;
                        SinusEaVal += SettingAppearance.getInstance().LastNightCoefficient * 8;
                        SinusEaVal /= 24;
                    }
                    else
                    {
                        ea = 0;
                        SinusEaVal = 0;
                    }
                    // Each period quantity is billed at its own coefficient.
                    dkwh1 = Convert.ToDouble(frm.Cost2[1, 0].Value);
                    dkwh2 = Convert.ToDouble(frm.Cost2[1, 1].Value);
                    dkwh3 = Convert.ToDouble(frm.Cost2[1, 2].Value);

                    if (frm.WrapperEnergy.ReactiveCheck)
                    {
                        Rdgm = Convert.ToDouble(frm.Cost2[3, 3].Value);
                        Rd = Convert.ToDouble(frm.Cost2[4, 3].Value);
                        // The percentages are taken against the row-3 total, not against the
                        // remainder ea.
                        double eaTotal = Convert.ToDouble(frm.Cost2[1, 3].Value);
                        if (eaTotal != 0)
                        {
                            Rdgmyuzde = Rdgm / eaTotal * 100;
                            Rdyuzde = Rd / eaTotal * 100;
                        }
                        else
                        {
                            Rdgmyuzde = 100;
                            Rdyuzde = 100;
                        }
                    }

                    // The remainder is billed at the average rate and each period at its own rate,
                    // each scaled by 0.01. With the numbers above, 20 × 37.5 × 0.01 = 7.5 and 100
                    // × 40 × 0.01 = 40.
                    sinusfiyat = ea * SinusEaVal * 0.01;
                    dkwh1tut = dkwh1 * SettingAppearance.getInstance().LastDayCoefficient * 0.01;
                    dkwh2tut = dkwh2 * SettingAppearance.getInstance().LastPuantCoefficient * 0.01;
                    dkwh3tut = dkwh3 * SettingAppearance.getInstance().LastNightCoefficient * 0.01;
                    dagitim = sinusfiyat + dkwh1tut + dkwh2tut + dkwh3tut;
                    TicaretHacmi = dagitim;
                    gucTrfsi = Convert.ToDouble(frm.Cost2[5, 3].Value);
                    gucTrfsiAylikFiyat = Convert.ToDouble(frm.Cost2[6, 3].Value);
                }

                // A penalty applies only when the percentage is strictly above the limit, so a
                // value equal to the limit costs nothing. The price is applied to all of Rdgm, not
                // just the excess. When ReactiveCheck is off, Rdgm stays 0 and so does the
                // penalty.
                if (Rdgmyuzde > Convert.ToDouble(SettingAppearance.getInstance().DefaultInductivePenaltyLimit))
                {
                    tutarrdgm = Rdgm * SettingAppearance.getInstance().DefaultInductivePenaltyPrice * 0.01;
                    TicaretHacmi += tutarrdgm;
                }
                // Same rule for capacitive energy: strictly above the limit, with the price
                // applied to all of Rd.
                if (Rdyuzde > Convert.ToDouble(SettingAppearance.getInstance().DefaultCapacitivePenaltyLimit))
                {
                    tutarrd = Rd * SettingAppearance.getInstance().DefaultCapacitivePenaltyPrice * 0.01;
                    TicaretHacmi += tutarrd;
                }
                EnerjiFonuPay = TicaretHacmi * 0.01 * Convert.ToDouble(SettingAppearance.getInstance().DefaultEnergyFund);
                SisKullanilabilirlikBedeli = TicaretHacmi * 0.01 * SettingAppearance.getInstance().DefaultIleSisKuBd;
                DagitimBedeli = TicaretHacmi * 0.01 * SettingAppearance.getInstance().DefaultDagitimBed;
                TrtPayBedeli = TicaretHacmi * 0.01 * Convert.ToDouble(SettingAppearance.getInstance().DefaultTrtPayment);
                ElektrikVergisi = TicaretHacmi * 0.01 * Convert.ToDouble(SettingAppearance.getInstance().DefaultElectricityConsTax);
                // The fixed fees are added as they are, without the 0.01 scaling used for
                // the percentage fees.
                IsSisKullanilabilirlikBedeli = EnerjiFonuPay + SisKullanilabilirlikBedeli + DagitimBedeli + TrtPayBedeli + ElektrikVergisi + SettingAppearance.getInstance().DefaultPsgSayOkuBd + SettingAppearance.getInstance().DefaultPerSatHiz + SettingAppearance.getInstance().DefaultKkBed + SettingAppearance.getInstance().DefaultGucTutariBed;
                // Total before VAT. kdv is Toplam × VAT / 100, so Toplam 600 with VAT 18 gives kdv
                // 108 and NetToplam 708.
                Toplam = TicaretHacmi + IsSisKullanilabilirlikBedeli;
                kdv = Toplam * 0.01 * Convert.ToDouble(SettingAppearance.getInstance().DefaultVat);
                NetToplam = kdv + Toplam;

            }
            catch (Exception ex) { MessageBox.Show("Katsayilar sisteminde bir olusyor var lütfen Yöneticiniz ile görüşünüz! -> " + ex.Message); }
            // Drawing has its own try. A failure here never shows a message; the page just stops
            // at the point of failure.
            try
            {
                // The font is replaced for each section: 7 for the top line, 15 bold for the
                // title, and 10 bold for everything after.
                System.Drawing.Font printFont = new System.Drawing.Font("Microsoft Sans Serif", 7);
                System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                System.Drawing.Pen p1 = new System.Drawing.Pen(System.Drawing.Color.Black);

                e.Graphics.DrawLine(p1, 50, 45, 770, 45);
                // This is the first use of frm in this block. If the owner is null it throws here,
                // and the empty catch leaves the page holding only the line above.
                e.Graphics.DrawString("Import / Export:" + frm.ImportExport, printFont, myBrush, 50, 25);

                printFont = new Font("Microsoft Sans Serif", 15, FontStyle.Bold);
                e.Graphics.DrawString(frm.Text + " -> " + frm.WrapperEnergy.Title, printFont, myBrush, 350, 65);

                e.Graphics.DrawLine(p1, 50, 95, 770, 95);

                printFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                e.Graphics.DrawString("Tarife", printFont, myBrush, 50, 110);
                // Any Tariff other than 0 is labelled multi-time, although the calculation only
                // fills values for 0 and 1.
                e.Graphics.DrawString(frm.WrapperEnergy.Tariff == 0 ? "Tek Zaman" : "Çok Zaman", printFont, myBrush, 120, 110);

                e.Graphics.DrawString("Demand", printFont, myBrush, 280, 110);
                // The penalty limits are printed only when reactive billing is on.
                if (frm.WrapperEnergy.ReactiveCheck == false)
                {
                    e.Graphics.DrawString("Demand Pasif", printFont, myBrush, 355, 110);
                }
                else
                {
                    e.Graphics.DrawString("Demand Aktif", printFont, myBrush, 355, 110);
                    e.Graphics.DrawString("Endüktif Limit:", printFont, myBrush, 430, 110);
                    e.Graphics.DrawString("%"
                        + SettingAppearance.getInstance().DefaultInductivePenaltyLimit.ToString(), printFont, myBrush, 530, 110);
                    e.Graphics.DrawString("Kapasitif Limit:", printFont, myBrush, 580, 110);
                    e.Graphics.DrawString("%"
                        + SettingAppearance.getInstance().DefaultCapacitivePenaltyLimit.ToString(), printFont, myBrush, 680, 110);
                }
                e.Graphics.DrawString("Başlangıç Tarihi: ", printFont, myBrush, 50, 130);
                e.Graphics.DrawString(frm.WrapperEnergy.StartDateTime.ToString(), printFont, myBrush, 120, 130);
                e.Graphics.DrawString("Gün Sayısı: ", printFont, myBrush, 70, 150);
                // Prints the Cost2 column-5 value read earlier.
                e.Graphics.DrawString(gucTrfsi.ToString(), printFont, myBrush, 120, 150);

                e.Graphics.DrawString("Bitiş Tarihi :", printFont, myBrush, 280, 130);
                e.Graphics.DrawString(frm.WrapperEnergy.EndDateTime.ToString(), printFont, myBrush, 350, 130);
                e.Graphics.DrawString("Gün Sayısı: ", printFont, myBrush, 310, 150);
                // Prints the Cost2 column-6 value read earlier.
                e.Graphics.DrawString(gucTrfsiAylikFiyat.ToString(), printFont, myBrush, 350, 150);

                // The timestamp is taken at render time, so the preview and a later printed copy
                // show different times.
                e.Graphics.DrawString("Baskı tarih-saat: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(), printFont, myBrush, 500, 130);

                e.Graphics.DrawLine(p1, 50, 168, 770, 168);

                // Column headers sit at x = 50, 200, 400 and 600. The row bands below are 20 units
                // tall, from 170 down to 488, each separated by a full-width line.
                e.Graphics.DrawString("Açıklama", printFont, myBrush, 65, 170);
                e.Graphics.DrawString("Rakamsal Değer", printFont, myBrush, 200, 170);
                e.Graphics.DrawString("Birim Fiyat", printFont, myBrush, 400, 170);
                e.Graphics.DrawString("Toplam Tutar", printFont, myBrush, 600, 170);

                e.Graphics.DrawLine(p1, 50, 188, 770, 188);

                e.Graphics.DrawString("ELEKTRİK ÇEKİLEN", printFont, myBrush, 50, 190);

                e.Graphics.DrawLine(p1, 50, 208, 770, 208);

                e.Graphics.DrawString("Çekilen Enerji", printFont, myBrush, 50, 210);

                e.Graphics.DrawLine(p1, 50, 228, 770, 228);

                e.Graphics.DrawString("Gündüz (T1) Enerjisi", printFont, myBrush, 50, 230);

                e.Graphics.DrawLine(p1, 50, 248, 770, 248);
                e.Graphics.DrawString("Puant (T2) Enerjisi", printFont, myBrush, 50, 250);

                e.Graphics.DrawLine(p1, 50, 268, 770, 268);
                e.Graphics.DrawString("Gece (T3) Enerjisi", printFont, myBrush, 50, 270);

                e.Graphics.DrawLine(p1, 50, 288, 770, 288);
                e.Graphics.DrawString("Endüktif Enerji", printFont, myBrush, 50, 290);

                e.Graphics.DrawLine(p1, 50, 308, 770, 308);
                e.Graphics.DrawString("İş ve Sistem Kullanma Bedeli", printFont, myBrush, 50, 310);

                e.Graphics.DrawLine(p1, 50, 328, 770, 328);
                e.Graphics.DrawString("Enerji Fonu Payı", printFont, myBrush, 50, 330);

                e.Graphics.DrawLine(p1, 50, 348, 770, 348);
                e.Graphics.DrawString("Sistem Kullanılabilirlik Bedeli", printFont, myBrush, 50, 350);

                e.Graphics.DrawLine(p1, 50, 368, 770, 368);
                e.Graphics.DrawString("Dağıtım Bedeli", printFont, myBrush, 50, 370);

                e.Graphics.DrawLine(p1, 50, 388, 770, 388);
                e.Graphics.DrawString("TRT Payı", printFont, myBrush, 50, 390);

                e.Graphics.DrawLine(p1, 50, 408, 770, 408);
                e.Graphics.DrawString("Elektrik Tüketim Vergisi", printFont, myBrush, 50, 410);

                e.Graphics.DrawLine(p1, 50, 428, 770, 428);
                e.Graphics.DrawString("Perakende Satış Bedeli", printFont, myBrush, 50, 430);

                e.Graphics.DrawLine(p1, 50, 448, 770, 448);
                e.Graphics.DrawString("Sayaç Okuma Bedeli", printFont, myBrush, 50, 450);

                e.Graphics.DrawLine(p1, 50, 468, 770, 468);
                e.Graphics.DrawString("Güç Tutarı", printFont, myBrush, 50, 470);

                e.Graphics.DrawLine(p1, 50, 488, 770, 488);

                // Quantities go in the x = 200 column, starting at y 190 in 20-unit steps. The
                // reactive values carry their percentage rounded to 2 decimals.
                e.Graphics.DrawString(ea.ToString(), printFont, myBrush, 200, 190);
                e.Graphics.DrawString(dkwh1.ToString(), printFont, myBrush, 200, 210);
                e.Graphics.DrawString(dkwh2.ToString(), printFont, myBrush, 200, 230);
                e.Graphics.DrawString(dkwh3.ToString(), printFont, myBrush, 200, 250);
                e.Graphics.DrawString(Rdgm.ToString() + " (" + Math.Round(Rdgmyuzde, 2).ToString() + "%)", printFont, myBrush, 200, 270);
                e.Graphics.DrawString(Rd.ToString() + " (" + Math.Round(Rdyuzde, 2).ToString() + "%)", printFont, myBrush, 200, 290);

                // The unit-price column shows coefficients scaled by 0.01 and rounded to 6
                // decimals. The single-time tariff has no period prices, so those rows get dashes.
                if (frm.WrapperEnergy.Tariff == 0)
                {
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().LastSingleDayCoefficient * 0.01, 6).ToString(), printFont, myBrush, 400, 190);
                    e.Graphics.DrawString("-", printFont, myBrush, 400, 210);
                    e.Graphics.DrawString("-", printFont, myBrush, 400, 230);
                    e.Graphics.DrawString("-", printFont, myBrush, 400, 250);
                }
                else
                {
                    e.Graphics.DrawString(Math.Round(SinusEaVal * 0.01, 6).ToString(), printFont, myBrush, 400, 190);
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().LastDayCoefficient * 0.01, 6).ToString(), printFont, myBrush, 400, 210);
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().LastPuantCoefficient * 0.01, 6).ToString(), printFont, myBrush, 400, 230);
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().LastNightCoefficient * 0.01, 6).ToString(), printFont, myBrush, 400, 250);
                }
                // Penalty prices are printed whenever reactive billing is on, even when the
                // percentage stayed under the limit and no penalty was charged.
                if (frm.WrapperEnergy.ReactiveCheck)
                {
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().DefaultInductivePenaltyPrice * 0.01, 6).ToString(), printFont, myBrush, 400, 270);
                    e.Graphics.DrawString(Math.Round(SettingAppearance.getInstance().DefaultCapacitivePenaltyPrice * 0.01, 6).ToString(), printFont, myBrush, 400, 290);
                }
                else
                {
                    e.Graphics.DrawString("-", printFont, myBrush, 400, 270);
                    e.Graphics.DrawString("-", printFont, myBrush, 400, 290);
                }
                // Fee rows show the computed amounts rounded to 2 decimals; fixed fees are printed
                // as stored.
                e.Graphics.DrawString(Math.Round(SisKullanilabilirlikBedeli, 2).ToString(), printFont, myBrush, 400, 350);
                e.Graphics.DrawString(Math.Round(DagitimBedeli, 2).ToString(), printFont, myBrush, 400, 370);
                e.Graphics.DrawString(Math.Round(EnerjiFonuPay, 2).ToString(), printFont, myBrush, 400, 330);
                e.Graphics.DrawString(Math.Round(TrtPayBedeli, 2).ToString(), printFont, myBrush, 400, 390);
                e.Graphics.DrawString(Math.Round(ElektrikVergisi, 2).ToString(), printFont, myBrush, 400, 410);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultKkBed.ToString(), printFont, myBrush, 400, 310);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultPerSatHiz.ToString(), printFont, myBrush, 400, 430);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultPsgSayOkuBd.ToString(), printFont, myBrush, 400, 450);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultGucTutariBed.ToString(), printFont, myBrush, 400, 470);
                e.Graphics.DrawString(ea.ToString(), printFont, myBrush, 200, 190);
                e.Graphics.DrawString(dkwh1.ToString(), printFont, myBrush, 200, 210);
                e.Graphics.DrawString(dkwh2.ToString(), printFont, myBrush, 200, 230);
                e.Graphics.DrawString(dkwh3.ToString(), printFont, myBrush, 200, 250);
                e.Graphics.DrawString(Rdgm.ToString(), printFont, myBrush, 200, 270);
                e.Graphics.DrawString(Rd.ToString(), printFont, myBrush, 200, 290);
                // Amount column: the single-time tariff shows one energy amount, and the
                // multi-time tariff shows the remainder and each period separately.
                if (frm.WrapperEnergy.Tariff == 0)
                {
                    e.Graphics.DrawString(Math.Round(dagitim, 2).ToString(), printFont, myBrush, 600, 190);
                    e.Graphics.DrawString("-", printFont, myBrush, 600, 210);
                    e.Graphics.DrawString("-", printFont, myBrush, 600, 230);
                    e.Graphics.DrawString("-", printFont, myBrush, 600, 250);
                }
                else
                {
                    e.Graphics.DrawString(Math.Round(sinusfiyat, 2).ToString(), printFont, myBrush, 600, 190);
                    e.Graphics.DrawString(Math.Round(dkwh1tut, 2).ToString(), printFont, myBrush, 600, 210);
                    e.Graphics.DrawString(Math.Round(dkwh2tut, 2).ToString(), printFont, myBrush, 600, 230);
                    e.Graphics.DrawString(Math.Round(dkwh3tut, 2).ToString(), printFont, myBrush, 600, 250);
                }
                // Penalty amounts are printed unrounded and are 0 when the limit was not exceeded.
                if (frm.WrapperEnergy.ReactiveCheck)
                {
                    e.Graphics.DrawString(tutarrdgm.ToString(), printFont, myBrush, 600, 270);
                    e.Graphics.DrawString(tutarrd.ToString().ToString(), printFont, myBrush, 600, 290);
                }
                else
                {
                    e.Graphics.DrawString("-", printFont, myBrush, 600, 270);
                    e.Graphics.DrawString("-", printFont, myBrush, 600, 290);
                }
                e.Graphics.DrawString(Math.Round(SisKullanilabilirlikBedeli, 2).ToString(), printFont, myBrush, 600, 350);
                e.Graphics.DrawString(Math.Round(DagitimBedeli, 2).ToString(), printFont, myBrush, 600, 370);
                e.Graphics.DrawString(Math.Round(EnerjiFonuPay, 2).ToString(), printFont, myBrush, 600, 330);
                e.Graphics.DrawString(Math.Round(TrtPayBedeli, 2).ToString(), printFont, myBrush, 600, 390);
                e.Graphics.DrawString(Math.Round(ElektrikVergisi, 2).ToString(), printFont, myBrush, 600, 410);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultKkBed.ToString(), printFont, myBrush, 600, 310);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultPerSatHiz.ToString(), printFont, myBrush, 600, 430);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultPsgSayOkuBd.ToString(), printFont, myBrush, 600, 450);
                e.Graphics.DrawString(SettingAppearance.getInstance().DefaultGucTutariBed.ToString(), printFont, myBrush, 600, 470);
                // The summary block uses shorter lines running from x 400 to 770.
                e.Graphics.DrawString("KDV Hariç Toplam Tutar", printFont, myBrush, 400, 500);
                e.Graphics.DrawLine(p1, 400, 518, 770, 518);

                e.Graphics.DrawString("KDV Tutarı %", printFont, myBrush, 400, 520);
                e.Graphics.DrawLine(p1, 400, 538, 770, 538);

                e.Graphics.DrawString("KDV Dahil Toplam Tutar", printFont, myBrush, 400, 540);
                e.Graphics.DrawLine(p1, 400, 558, 770, 558);

                e.Graphics.DrawString("TEK Dağıtım Tahsilatı %1", printFont, myBrush, 400, 560);
                e.Graphics.DrawLine(p1, 400, 578, 770, 578);

                e.Graphics.DrawString("Fatura Tutarı", printFont, myBrush, 400, 580);
                e.Graphics.DrawLine(p1, 400, 598, 770, 598);

                e.Graphics.DrawString("Tahakkuk Edecek Yuvarlanmış Fatura Tutarı", printFont, myBrush, 400, 600);
                e.Graphics.DrawLine(p1, 400, 618, 770, 618);

                // Totals are rounded to 2 decimals. NetToplam is drawn on the 540, 580 and 600
                // rows.
                e.Graphics.DrawString(Math.Round(Toplam, 2).ToString(), printFont, myBrush, 600, 500);
                e.Graphics.DrawString(Math.Round(kdv, 2).ToString(), printFont, myBrush, 600, 520);
                e.Graphics.DrawString(Math.Round(NetToplam, 2).ToString(), printFont, myBrush, 600, 540);
                e.Graphics.DrawString(Math.Round(NetToplam, 2).ToString(), printFont, myBrush, 600, 580);
                e.Graphics.DrawString(Math.Round(NetToplam, 2).ToString(), printFont, myBrush, 600, 600);

                StringFormat stform = new StringFormat();
                stform.Alignment = StringAlignment.Far;
                // Every run of this handler, including one started by Print, sets the preview zoom
                // back to 1. This overrides the initial 0.75 and any zoom set by the buttons.
                printPreviewControl1.Zoom = 1;
            }
            catch { }
        }

        /// <summary>
        /// Print sends the page to the printer named in the document's printer settings, with no
        /// dialog. It raises PrintPage again, so the figures are recomputed from the owner's
        /// current state.
        /// </summary>
        private void printToolStripButton_Click(object sender, System.EventArgs e)
        {
            printDocument1.Print();
        }

        /// <summary>
        /// Each press enlarges the preview by 20 percent, for example from 0.75 to 0.9.
        /// </summary>
        private void zoomToolStripButton_Click(object sender, System.EventArgs e)
        {
            printPreviewControl1.Zoom = printPreviewControl1.Zoom * 1.2;
        }

        /// <summary>
        /// 0.8 does not undo 1.2: a zoom of 1 becomes 1.2 and then 0.96. Repeated presses keep
        /// shrinking the preview but never reach 0.
        /// </summary>
        private void zoomMinusToolStripButton_Click(object sender, System.EventArgs e)
        {
            printPreviewControl1.Zoom = printPreviewControl1.Zoom * 0.8;
        }
    }
}
