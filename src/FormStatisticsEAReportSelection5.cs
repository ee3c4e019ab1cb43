/*
 * Builds an energy consumption report for one device over a date range chosen in a small dialog,
 * filling the WrapperEnergy object that the caller passes in. The constructor clears the wrapper's
 * totals and lists, and it marks the wrapper as cancelled. buttonCreate_Click checks the dates and
 * prices, then opens the yearly database record for the start year. It then runs one of two walks.
 * CalculateEnergy2 cuts the range into calendar days for a single price. CalculateEnergy cuts it
 * into day, peak and night periods for three prices. Each window goes to CalculateTotal1Time or
 * CalculateTotal3Times, which add rounded energy deltas, coverage minutes and one EnergyInfo row
 * per list to the wrapper. Only after that does the wrapper get its report and no-cancel flags,
 * and the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class FormStatisticsEAReportSelection5 : Form
    {
        /// <summary>
        /// Holds designer components released in Dispose; the designer code here never assigns it,
        /// so it can stay null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label labelHarmonicReportSelectionInfo5;
        private Label labelStartDate;
        private Label labelEndDate;
        private DateTimePicker dateTimePickerStartDate;
        private DateTimePicker dateTimePickerEndDate;
        private Label labeTariff;
        private ComboBox comboBoxTariff;
        private Label labelDay;
        private Label labelPuant;
        private Label labelNight;
        private TextBox textBoxDay;
        private TextBox textBoxPuant;
        private TextBox textBoxNight;
        /// <summary>
        /// Shares its location with groupBox1Tariff; comboBoxTariff_SelectedIndexChanged shows
        /// exactly one of the two, so they never overlap on screen.
        /// </summary>
        private GroupBox groupBox3Tariff;
        private GroupBox groupBoxSelection;
        /// <summary>
        /// Single-price group, visible when comboBoxTariff index 0 is selected, which the
        /// constructor forces on open.
        /// </summary>
        private GroupBox groupBox1Tariff;
        private TextBox textBox1Time;
        private Label labelUnitPrice;
        private Button buttonCreate;
        private Label labelUnit3;
        private Label labelUnit2;
        private Label labelUnit1;
        private Label labelUnit0;
        private TextBox textBoxTitle;
        private Label labelTitle;
        /// <summary>
        /// Fills the price boxes of the visible tariff with the stored default coefficients
        /// (button1_Click).
        /// </summary>
        private Button Default;
        /// <summary>
        /// Its state is copied to _wrapperEnergy.ReactiveCheck on Create; the calculations in this
        /// form do not read it.
        /// </summary>
        private CheckBox reactiveCheckBox;

        // ***************************************************************************
        private DeviceEA _deviceEA;
        /// <summary>
        /// Owned by the caller and written in place; after the dialog closes the caller reads the
        /// totals, lists, counters and the Cancel flag from it.
        /// </summary>
        private WrapperEnergy _wrapperEnergy;
        /// <summary>
        /// Notified through enableradiobuttons only after a report has been computed.
        /// </summary>
        private FormStatisticsEA_2 parentform = null;

        /// <summary>
        /// The report is computed into the caller's wrapper; Cancel stays true unless Create
        /// finishes. The price boxes start with the last prices used.
        /// </summary>
        public FormStatisticsEAReportSelection5(DeviceEA deviceEA, WrapperEnergy wrapperEnergy, FormStatisticsEA_2 parent)
        {
            // Controls must exist before SetText fills their texts and the tariff combo items.
            InitializeComponent();
            _deviceEA = deviceEA;
            _wrapperEnergy = wrapperEnergy;
            parentform = parent;

            // Rows 0 to 2 are the day, peak and night periods and row 3 is their sum, which
            // CalculateEnergy fills at the end; columns 0 to 8 are the import, export and combined
            // values. Fresh arrays mean each dialog starts its sums from zero, because the
            // calculations only ever add to them.
            _wrapperEnergy.TotalEnergiesFor3Tariff = new double[4, 9];
            _wrapperEnergy.TotalEnergiesFor1Tariff = new double[9];
            // Per period, column 0 collects minutes covered by records, column 1 the uncovered
            // minutes and column 2 the full window minutes; the single-price array uses the same
            // three slots.
            _wrapperEnergy.TotalTimesFor3Tariff = new double[3, 3];
            _wrapperEnergy.TotalTimesFor1Tariff = new double[3];
            // Every calculated window appends one entry to each of these three lists, so they stay
            // the same length and in time order.
            _wrapperEnergy.EnergyImportList = new System.Collections.Generic.List<EnergyInfo>();
            _wrapperEnergy.EnergyExportList = new System.Collections.Generic.List<EnergyInfo>();
            _wrapperEnergy.EnergyImportExportList = new System.Collections.Generic.List<EnergyInfo>();
            // Stays true if the user closes the dialog or any check in buttonCreate_Click fails;
            // only a completed Create sets it to false.
            _wrapperEnergy.Cancel = true;

            // SetText adds the two tariff items, so it must run before SelectedIndex is set below,
            // or index 0 would be out of range.
            SetText();
            // The price boxes reopen with the prices saved by the last successful Create.
            textBox1Time.Text = SettingAppearance.getInstance().LastSingleDayCoefficient.ToString();
            textBoxDay.Text = SettingAppearance.getInstance().LastDayCoefficient.ToString();
            textBoxPuant.Text = SettingAppearance.getInstance().LastPuantCoefficient.ToString();
            textBoxNight.Text = SettingAppearance.getInstance().LastNightCoefficient.ToString();
            // Setting the index raises SelectedIndexChanged, which shows the single-price group
            // and hides the three-price group.
            comboBoxTariff.SelectedIndex = 0;
        }

        // ***************************************************************************
        protected override void Dispose(bool d)
        {
            // Disposes owned components only on an explicit Dispose call and not from a finalizer;
            // the base class then releases the form's controls.
            if (d && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(d);
        }

        // ***************************************************************************
        private void InitializeComponent()
        {
            this.labelHarmonicReportSelectionInfo5 = new System.Windows.Forms.Label();
            this.labelStartDate = new System.Windows.Forms.Label();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.labeTariff = new System.Windows.Forms.Label();
            this.comboBoxTariff = new System.Windows.Forms.ComboBox();
            this.labelDay = new System.Windows.Forms.Label();
            this.labelPuant = new System.Windows.Forms.Label();
            this.labelNight = new System.Windows.Forms.Label();
            this.textBoxDay = new System.Windows.Forms.TextBox();
            this.textBoxPuant = new System.Windows.Forms.TextBox();
            this.textBoxNight = new System.Windows.Forms.TextBox();
            this.groupBox3Tariff = new System.Windows.Forms.GroupBox();
            this.labelUnit3 = new System.Windows.Forms.Label();
            this.labelUnit2 = new System.Windows.Forms.Label();
            this.labelUnit1 = new System.Windows.Forms.Label();
            this.groupBoxSelection = new System.Windows.Forms.GroupBox();
            this.reactiveCheckBox = new System.Windows.Forms.CheckBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.groupBox1Tariff = new System.Windows.Forms.GroupBox();
            this.labelUnit0 = new System.Windows.Forms.Label();
            this.textBox1Time = new System.Windows.Forms.TextBox();
            this.labelUnitPrice = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.Default = new System.Windows.Forms.Button();
            this.groupBox3Tariff.SuspendLayout();
            this.groupBoxSelection.SuspendLayout();
            this.groupBox1Tariff.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHarmonicReportSelectionInfo5
            // 
            this.labelHarmonicReportSelectionInfo5.AutoSize = true;
            this.labelHarmonicReportSelectionInfo5.Location = new System.Drawing.Point(-1, 9);
            this.labelHarmonicReportSelectionInfo5.Name = "labelHarmonicReportSelectionInfo5";
            this.labelHarmonicReportSelectionInfo5.Size = new System.Drawing.Size(263, 13);
            this.labelHarmonicReportSelectionInfo5.TabIndex = 2;
            this.labelHarmonicReportSelectionInfo5.Text = "Select date range to create the consumption report.";
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(13, 52);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(82, 13);
            this.labelStartDate.TabIndex = 3;
            this.labelStartDate.Text = "Analyse Start Date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(13, 78);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(55, 13);
            this.labelEndDate.TabIndex = 4;
            this.labelEndDate.Text = "End Date";
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.CustomFormat = "dd/MM/yyyy";
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(140, 49);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(133, 20);
            this.dateTimePickerStartDate.TabIndex = 5;
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.CustomFormat = "dd/MM/yyyy";
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(140, 75);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(133, 20);
            this.dateTimePickerEndDate.TabIndex = 6;
            // 
            // labeTariff
            // 
            this.labeTariff.AutoSize = true;
            this.labeTariff.Location = new System.Drawing.Point(13, 104);
            this.labeTariff.Name = "labeTariff";
            this.labeTariff.Size = new System.Drawing.Size(34, 13);
            this.labeTariff.TabIndex = 7;
            this.labeTariff.Text = "Tariff";
            // 
            // comboBoxTariff
            // 
            this.comboBoxTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTariff.FormattingEnabled = true;
            this.comboBoxTariff.Location = new System.Drawing.Point(140, 101);
            this.comboBoxTariff.Name = "comboBoxTariff";
            this.comboBoxTariff.Size = new System.Drawing.Size(133, 21);
            this.comboBoxTariff.TabIndex = 8;
            this.comboBoxTariff.SelectedIndexChanged += new System.EventHandler(this.comboBoxTariff_SelectedIndexChanged);
            // 
            // labelDay
            // 
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new System.Drawing.Point(13, 26);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new System.Drawing.Size(44, 13);
            this.labelDay.TabIndex = 9;
            this.labelDay.Text = "Gündüz";
            // 
            // labelPuant
            // 
            this.labelPuant.AutoSize = true;
            this.labelPuant.Location = new System.Drawing.Point(13, 54);
            this.labelPuant.Name = "labelPuant";
            this.labelPuant.Size = new System.Drawing.Size(35, 13);
            this.labelPuant.TabIndex = 10;
            this.labelPuant.Text = "Puant";
            // 
            // labelNight
            // 
            this.labelNight.AutoSize = true;
            this.labelNight.Location = new System.Drawing.Point(13, 82);
            this.labelNight.Name = "labelNight";
            this.labelNight.Size = new System.Drawing.Size(33, 13);
            this.labelNight.TabIndex = 11;
            this.labelNight.Text = "Gece";
            // 
            // textBoxDay
            // 
            this.textBoxDay.Location = new System.Drawing.Point(137, 23);
            this.textBoxDay.Name = "textBoxDay";
            this.textBoxDay.Size = new System.Drawing.Size(133, 20);
            this.textBoxDay.TabIndex = 13;
            this.textBoxDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDay.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDay_Validating);
            // 
            // textBoxPuant
            // 
            this.textBoxPuant.Location = new System.Drawing.Point(137, 51);
            this.textBoxPuant.Name = "textBoxPuant";
            this.textBoxPuant.Size = new System.Drawing.Size(133, 20);
            this.textBoxPuant.TabIndex = 14;
            this.textBoxPuant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPuant.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPuant_Validating);
            // 
            // textBoxNight
            // 
            this.textBoxNight.Location = new System.Drawing.Point(137, 79);
            this.textBoxNight.Name = "textBoxNight";
            this.textBoxNight.Size = new System.Drawing.Size(133, 20);
            this.textBoxNight.TabIndex = 15;
            this.textBoxNight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNight.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNight_Validating);
            // 
            // groupBox3Tariff
            // 
            this.groupBox3Tariff.Controls.Add(this.labelUnit3);
            this.groupBox3Tariff.Controls.Add(this.labelUnit2);
            this.groupBox3Tariff.Controls.Add(this.labelUnit1);
            this.groupBox3Tariff.Controls.Add(this.labelDay);
            this.groupBox3Tariff.Controls.Add(this.textBoxNight);
            this.groupBox3Tariff.Controls.Add(this.labelPuant);
            this.groupBox3Tariff.Controls.Add(this.textBoxPuant);
            this.groupBox3Tariff.Controls.Add(this.labelNight);
            this.groupBox3Tariff.Controls.Add(this.textBoxDay);
            this.groupBox3Tariff.Location = new System.Drawing.Point(15, 189);
            this.groupBox3Tariff.Name = "groupBox3Tariff";
            this.groupBox3Tariff.Size = new System.Drawing.Size(303, 119);
            this.groupBox3Tariff.TabIndex = 16;
            this.groupBox3Tariff.TabStop = false;
            // 
            // labelUnit3
            // 
            this.labelUnit3.AutoSize = true;
            this.labelUnit3.Location = new System.Drawing.Point(277, 82);
            this.labelUnit3.Name = "labelUnit3";
            this.labelUnit3.Size = new System.Drawing.Size(19, 13);
            this.labelUnit3.TabIndex = 18;
            this.labelUnit3.Text = "kW";
            // 
            // labelUnit2
            // 
            this.labelUnit2.AutoSize = true;
            this.labelUnit2.Location = new System.Drawing.Point(277, 54);
            this.labelUnit2.Name = "labelUnit2";
            this.labelUnit2.Size = new System.Drawing.Size(19, 13);
            this.labelUnit2.TabIndex = 17;
            this.labelUnit2.Text = "kW";
            // 
            // labelUnit1
            // 
            this.labelUnit1.AutoSize = true;
            this.labelUnit1.Location = new System.Drawing.Point(277, 26);
            this.labelUnit1.Name = "labelUnit1";
            this.labelUnit1.Size = new System.Drawing.Size(19, 13);
            this.labelUnit1.TabIndex = 16;
            this.labelUnit1.Text = "kW";
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Controls.Add(this.reactiveCheckBox);
            this.groupBoxSelection.Controls.Add(this.textBoxTitle);
            this.groupBoxSelection.Controls.Add(this.labelTitle);
            this.groupBoxSelection.Controls.Add(this.labelStartDate);
            this.groupBoxSelection.Controls.Add(this.labelEndDate);
            this.groupBoxSelection.Controls.Add(this.comboBoxTariff);
            this.groupBoxSelection.Controls.Add(this.dateTimePickerStartDate);
            this.groupBoxSelection.Controls.Add(this.labeTariff);
            this.groupBoxSelection.Controls.Add(this.dateTimePickerEndDate);
            this.groupBoxSelection.Location = new System.Drawing.Point(15, 37);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Size = new System.Drawing.Size(303, 151);
            this.groupBoxSelection.TabIndex = 17;
            this.groupBoxSelection.TabStop = false;
            // 
            // reactiveCheckBox
            // 
            this.reactiveCheckBox.AutoSize = true;
            this.reactiveCheckBox.Location = new System.Drawing.Point(140, 128);
            this.reactiveCheckBox.Name = "reactiveCheckBox";
            this.reactiveCheckBox.Size = new System.Drawing.Size(60, 17);
            this.reactiveCheckBox.TabIndex = 13;
            this.reactiveCheckBox.Text = "Reactive";
            this.reactiveCheckBox.UseVisualStyleBackColor = true;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(140, 23);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(133, 20);
            this.textBoxTitle.TabIndex = 12;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(13, 26);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(35, 13);
            this.labelTitle.TabIndex = 11;
            this.labelTitle.Text = "Title";
            // 
            // groupBox1Tariff
            // 
            this.groupBox1Tariff.Controls.Add(this.labelUnit0);
            this.groupBox1Tariff.Controls.Add(this.textBox1Time);
            this.groupBox1Tariff.Controls.Add(this.labelUnitPrice);
            this.groupBox1Tariff.Location = new System.Drawing.Point(15, 189);
            this.groupBox1Tariff.Name = "groupBox1Tariff";
            this.groupBox1Tariff.Size = new System.Drawing.Size(303, 69);
            this.groupBox1Tariff.TabIndex = 18;
            this.groupBox1Tariff.TabStop = false;
            // 
            // labelUnit0
            // 
            this.labelUnit0.AutoSize = true;
            this.labelUnit0.Location = new System.Drawing.Point(277, 26);
            this.labelUnit0.Name = "labelUnit0";
            this.labelUnit0.Size = new System.Drawing.Size(19, 13);
            this.labelUnit0.TabIndex = 2;
            this.labelUnit0.Text = "kW";
            // 
            // textBox1Time
            // 
            this.textBox1Time.Location = new System.Drawing.Point(137, 23);
            this.textBox1Time.Name = "textBox1Time";
            this.textBox1Time.Size = new System.Drawing.Size(133, 20);
            this.textBox1Time.TabIndex = 1;
            this.textBox1Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox1Time.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1Time_Validating);
            // 
            // labelUnitPrice
            // 
            this.labelUnitPrice.AutoSize = true;
            this.labelUnitPrice.Location = new System.Drawing.Point(13, 26);
            this.labelUnitPrice.Name = "labelUnitPrice";
            this.labelUnitPrice.Size = new System.Drawing.Size(54, 13);
            this.labelUnitPrice.TabIndex = 0;
            this.labelUnitPrice.Text = "Unit price";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(215, 314);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(103, 23);
            this.buttonCreate.TabIndex = 18;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // Default
            // 
            this.Default.Location = new System.Drawing.Point(15, 314);
            this.Default.Name = "Default";
            this.Default.Size = new System.Drawing.Size(75, 23);
            this.Default.TabIndex = 19;
            this.Default.Text = "Default";
            this.Default.UseVisualStyleBackColor = true;
            this.Default.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormStatisticsEAReportSelection5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 348);
            this.Controls.Add(this.Default);
            this.Controls.Add(this.groupBox1Tariff);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBoxSelection);
            this.Controls.Add(this.groupBox3Tariff);
            this.Controls.Add(this.labelHarmonicReportSelectionInfo5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormStatisticsEAReportSelection5";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create";
            this.groupBox3Tariff.ResumeLayout(false);
            this.groupBox3Tariff.PerformLayout();
            this.groupBoxSelection.ResumeLayout(false);
            this.groupBoxSelection.PerformLayout();
            this.groupBox1Tariff.ResumeLayout(false);
            this.groupBox1Tariff.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        // ***************************************************************************
        private void SetText()
        {
            // The window title and the Create button share the same language key.
            this.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_1");

            labelHarmonicReportSelectionInfo5.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_3");
            labelTitle.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_5");
            labelStartDate.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_2");
            labelEndDate.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_4");
            labeTariff.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_6");
            // Item order matters: index 0 selects the single price and index 1 the three-period
            // tariff throughout this form.
            comboBoxTariff.Items.Add(Language.getInstance().GetString("FormStatisticsEAReportSelection5_17"));
            comboBoxTariff.Items.Add(Language.getInstance().GetString("FormStatisticsEAReportSelection5_18"));

            labelUnitPrice.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_7");
            labelDay.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_12");
            labelPuant.Text = Language.getInstance().GetString("Puant");
            labelNight.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_14");

            Default.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_23");
            buttonCreate.Text = Language.getInstance().GetString("FormStatisticsEAReportSelection5_1");
        }

        // ***************************************************************************
        private void comboBoxTariff_SelectedIndexChanged(object d, EventArgs e)
        {
            // Both groups sit at the same spot, so switching the tariff swaps which price boxes
            // the user sees and which ones Create checks.
            if (comboBoxTariff.SelectedIndex == 0)
            {
                groupBox1Tariff.Visible = true;
                groupBox3Tariff.Visible = false;
            }
            else
            {
                groupBox1Tariff.Visible = false;
                groupBox3Tariff.Visible = true;
            }
        }

        // ***************************************************************************
        private void textBox1Time_Validating(object d, System.ComponentModel.CancelEventArgs e)
        {
            // Swaps a comma for a dot before parsing, so the box keeps the dot form. On failure it
            // only shows a warning; e.Cancel is left unset, so focus still moves on, and
            // buttonCreate_Click checks again before any value is used.
            textBox1Time.Text = textBox1Time.Text.Replace(",", ".");
            float i = 0;
            if (!float.TryParse(textBox1Time.Text, out i))
            {
                MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // ***************************************************************************
        private void textBoxDay_Validating(object d, System.ComponentModel.CancelEventArgs e)
        {
            // Same comma-to-dot change and warn-only check as textBox1Time_Validating, for the day
            // price.
            textBoxDay.Text = textBoxDay.Text.Replace(",", ".");
            float i = 0;
            if (!float.TryParse(textBoxDay.Text, out i))
            {
                MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // ***************************************************************************
        private void textBoxPuant_Validating(object d, System.ComponentModel.CancelEventArgs e)
        {
            // Same comma-to-dot change and warn-only check, for the peak price.
            textBoxPuant.Text = textBoxPuant.Text.Replace(",", ".");
            float i = 0;
            if (!float.TryParse(textBoxPuant.Text, out i))
            {
                MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // ***************************************************************************
        private void textBoxNight_Validating(object d, System.ComponentModel.CancelEventArgs e)
        {
            // Same comma-to-dot change and warn-only check, for the night price.
            textBoxNight.Text = textBoxNight.Text.Replace(",", ".");
            float i = 0;
            if (!float.TryParse(textBoxNight.Text, out i))
            {
                MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // ***************************************************************************
        private void buttonCreate_Click(object d, System.EventArgs e)
        {
            // Prices stay 0 for the tariff that is not chosen; only the chosen tariff's values are
            // written to the wrapper and the settings.
            float oneTimePrice = 0;
            float dayPrice = 0, puantPrice = 0, nightPrice = 0;

            DateTime start = dateTimePickerStartDate.Value;
            // Start and end must fall in the same year because only the start year's database
            // record is opened below, so one record must cover the whole range.
            if (start.Year != dateTimePickerEndDate.Value.Year)
            {
                MessageBox.Show(Language.getInstance().GetString("4003"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dateTimePickerEndDate.Focus();
                return;
            }

            // Equal start and end are rejected too, so every window the calculations build has a
            // positive span.
            if (DateTime.Compare(dateTimePickerStartDate.Value, dateTimePickerEndDate.Value) >= 0)
            {
                MessageBox.Show("Start time should be less than finish time.", Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dateTimePickerEndDate.Focus();
                return;
            }

            if (comboBoxTariff.SelectedIndex == 0)
            {
                // Trimming first lets an all-space entry get the "empty" message instead of the
                // parse-failure message.
                textBox1Time.Text = textBox1Time.Text.Trim();
                if (textBox1Time.Text == "")
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection54_1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBox1Time.Focus();
                    return;
                }

                // Repeats the comma swap so the parse here does not depend on whether the
                // Validating handler has already run.
                textBox1Time.Text = textBox1Time.Text.Replace(",", ".");
                if (!float.TryParse(textBox1Time.Text, out oneTimePrice))
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBox1Time.Focus();
                    return;
                }
            }
            else
            {
                // Each of the three prices goes through the same trim, empty and parse steps. The
                // first bad box gets focus and stops the handler, so later boxes are not checked
                // until it is fixed.
                textBoxDay.Text = textBoxDay.Text.Trim();
                if (textBoxDay.Text == "")
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection54_1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxDay.Focus();
                    return;
                }
                textBoxDay.Text = textBoxDay.Text.Replace(",", ".");
                if (!float.TryParse(textBoxDay.Text, out dayPrice))
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxDay.Focus();
                    return;
                }

                textBoxPuant.Text = textBoxPuant.Text.Trim();
                if (textBoxPuant.Text == "")
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection54_1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxPuant.Focus();
                    return;
                }
                textBoxPuant.Text = textBoxPuant.Text.Replace(",", ".");
                if (!float.TryParse(textBoxPuant.Text, out puantPrice))
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxPuant.Focus();
                    return;
                }

                textBoxNight.Text = textBoxNight.Text.Trim();
                if (textBoxNight.Text == "")
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection54_1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxNight.Focus();
                    return;
                }
                textBoxNight.Text = textBoxNight.Text.Replace(",", ".");
                if (!float.TryParse(textBoxNight.Text, out nightPrice))
                {
                    MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__1"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxNight.Focus();
                    return;
                }
            }

            // Looks up the yearly database record by the device id and the start year. When no
            // record exists nothing is computed and Cancel stays true.
            RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, dateTimePickerStartDate.Value.Year);
            if (record == null)
            {
                MessageBox.Show(Language.getInstance().GetString("FormStatisticsEAReportSelection52__2"), Language.getInstance().GetString("FormStatisticsEAReportSelection52_2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dateTimePickerStartDate.Focus();
                return;
            }
            (this._deviceEA.DbDevice as DatabaseDeviceEA).SetDatabase(record);

            // Title, dates and reactive flag are stored for the caller; the calculation methods
            // read the dates from the pickers, not from these fields.
            _wrapperEnergy.Title = textBoxTitle.Text;
            _wrapperEnergy.StartDateTime = dateTimePickerStartDate.Value;
            _wrapperEnergy.EndDateTime = dateTimePickerEndDate.Value;
            _wrapperEnergy.ReactiveCheck = reactiveCheckBox.Checked;
            // Tariff 0 runs the daily single-price walk and fills TotalEnergiesFor1Tariff. Tariff
            // 1 runs the day, peak and night walk and fills TotalEnergiesFor3Tariff.
            if (comboBoxTariff.SelectedIndex == 0)
            {
                _wrapperEnergy.Tariff = 0;
                _wrapperEnergy.OneTimePrice = oneTimePrice;
                CalculateEnergy2();
            }
            else
            {
                _wrapperEnergy.Tariff = 1;
                _wrapperEnergy.DayPrice = dayPrice;
                _wrapperEnergy.PuantPrice = puantPrice;
                _wrapperEnergy.NightPrice = nightPrice;
                CalculateEnergy();
            }

            // These flags are set only after the calculation returns, so a caller that sees Cancel
            // false always has a filled wrapper.
            _wrapperEnergy.RaporOlustur = true;
            _wrapperEnergy.Cancel = false;

            // Only the price boxes of the chosen tariff, checked above, are stored here.
            if (comboBoxTariff.SelectedIndex == 0)
            {
                SettingAppearance.getInstance().LastSingleDayCoefficient = oneTimePrice;
            }
            else
            {
                SettingAppearance.getInstance().LastDayCoefficient = dayPrice;
                SettingAppearance.getInstance().LastPuantCoefficient = puantPrice;
                SettingAppearance.getInstance().LastNightCoefficient = nightPrice;
            }
            // Called after the coefficients are assigned, so it sees the new prices.
            SettingFile.Update();

            // The parent is notified before Close, while this form still holds the finished
            // wrapper.
            parentform.enableradiobuttons();

            this.Close();
        }

        // ***************************************************************************
        private void FillFor3Times()
        {
            int year;
            for (year = dateTimePickerStartDate.Value.Year; year <= dateTimePickerEndDate.Value.Year; year++)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, year);
                if (record == null)
                    continue;
                (this._deviceEA.DbDevice as DatabaseDeviceEA).SetDatabase(record);

                int month;
                int startMonth = 0, endMonth = 0;
                if (year == dateTimePickerStartDate.Value.Year)
                    startMonth = dateTimePickerStartDate.Value.Month;
                else
                    startMonth = 1;
                if (year == dateTimePickerEndDate.Value.Year)
                    endMonth = dateTimePickerEndDate.Value.Month;
                else
                    endMonth = 12;
                for (month = startMonth; month <= endMonth; month++)
                {
                    int day;
                    int startDay = 0, endDay = 0;
                    bool isStartDay = false, isEndDay = false;
                    if (month == dateTimePickerStartDate.Value.Month)
                    {
                        if (year == dateTimePickerStartDate.Value.Year)
                        {
                            startDay = dateTimePickerStartDate.Value.Day;
                            isStartDay = true;
                        }
                        else
                        {
                            startDay = 1;
                            isStartDay = false;
                        }
                    }
                    else
                    {
                        startDay = 1;
                        isStartDay = false;
                    }
                    if (month == dateTimePickerEndDate.Value.Month)
                    {
                        if (year == dateTimePickerEndDate.Value.Year)
                        {
                            endDay = dateTimePickerEndDate.Value.Day;
                            isEndDay = true;
                        }
                        else
                        {
                            endDay = Utility.GetDayCountInMonth(year, month);
                            isEndDay = false;
                        }
                    }
                    else
                    {
                        endDay = Utility.GetDayCountInMonth(year, month);
                        isEndDay = false;
                    }
                    for (day = startDay; day <= endDay; day++)
                    {
                        DateTime dt;
                        try
                        {
                            dt = new DateTime(year, month, day);
                        }
                        catch
                        {
                            dt = new DateTime(year, month, Utility.GetDayCountInMonth(year, month));
                        }

                        int i;
                        for (i = 0; i < 3; i++)
                        {
                            int startHour = 0, endHour = 0;
                            string str = "";
                            RecordEnergiesEA[] records = null;
                            if (i == 0)
                            {
                                if (isStartDay)
                                {
                                    continue;
                                }
                                startHour = 6;
                                endHour = 17;
                                str = Language.getInstance().GetString("FormStatisticsEAReportSelection55_1");
                                records = ((TableEnergiesEA)(this._deviceEA.DbDevice as DatabaseDeviceEA).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, startHour, 0, 0), new DateTime(year, month, day, endHour, 0, 0));
                                DateTime d = dt;
                                string s = d.ToString("dd/MM/yyyy") + " " + str;
                            }
                            else if (i == 1)
                            {
                                if (isStartDay)
                                {
                                    isStartDay = false;
                                    continue;
                                }
                                startHour = 17;
                                endHour = 22;
                                str = Language.getInstance().GetString("FormStatisticsEAReportSelection55_2");
                                records = ((TableEnergiesEA)(this._deviceEA.DbDevice as DatabaseDeviceEA).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, startHour, 0, 0), new DateTime(year, month, day, endHour, 0, 0));
                                DateTime d = dt;
                                string s = d.ToString("dd/MM/yyyy") + " " + str;
                            }
                            else
                            {
                                if (day == endDay)
                                {
                                    if (isEndDay)
                                    {
                                        continue;
                                    }
                                }
                                startHour = 22;
                                endHour = 6;
                                str = Language.getInstance().GetString("FormStatisticsEAReportSelection55_3");
                                records = ((TableEnergiesEA)(this._deviceEA.DbDevice as DatabaseDeviceEA).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, startHour, 0, 0), new DateTime(year, month, day, endHour, 0, 0).AddDays(1.0));
                                DateTime d = dt;
                                string s = d.ToString("dd/MM/yyyy") + " - " + dt.AddDays(1.0).ToString("dd/MM/yyyy") + " " + str;
                            }
                            if (records == null)
                                continue;

                            RecordMeasurementsEA measurement = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[0].Time);
                            RecordMeasurementsEA measurement2 = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[1].Time);
                            if ((measurement != null) && (measurement2 != null))
                            {
                                double num9 = measurement.Values32[0] * 0.1;
                                double num10 = measurement.Values32[1];
                                double num11 = measurement2.Values32[0] * 0.1;
                                double num12 = measurement2.Values32[1];

                                double num1 = (records[1].Values64[1] * num11) * num12 - (records[0].Values64[1] * num9) * num10;
                                double num2 = (records[1].Values64[2] * num11) * num12 - (records[0].Values64[2] * num9) * num10;
                                double num3 = (records[1].Values64[3] * num11) * num12 - (records[0].Values64[3] * num9) * num10;

                                double num4 = (records[1].Values64[20] * num11) * num12 - (records[0].Values64[20] * num9) * num10;
                                double num5 = (records[1].Values64[21] * num11) * num12 - (records[0].Values64[21] * num9) * num10;
                                double num6 = (records[1].Values64[22] * num11) * num12 - (records[0].Values64[22] * num9) * num10;
                                
                                if (num1 != 0f)
                                    Math.Round((num2 / num1) * 100f, 2);
                                if (num1 != 0f)
                                    Math.Round((num3 / num1) * 100f, 2);

                                if (num4 != 0f)
                                    Math.Round((num5 / num4) * 100f, 2);
                                if (num4 != 0f)
                                    Math.Round((num6 / num4) * 100f, 2);

                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 0] += Math.Round(num1 / 3600000.0, 2);
                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 1] += Math.Round(num2 / 3600000.0, 2);
                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 2] += Math.Round(num3 / 3600000.0, 2);
                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 3] += Math.Round(num4 / 3600000.0, 2);
                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 4] += Math.Round(num5 / 3600000.0, 2);
                                _wrapperEnergy.TotalEnergiesFor3Tariff[i, 5] += Math.Round(num6 / 3600000.0, 2);
                            }
                        }
                    }
                }
            }

            int j;
            for (j = 0; j < 6; j++)
            {
                _wrapperEnergy.TotalEnergiesFor3Tariff[3, j] += _wrapperEnergy.TotalEnergiesFor3Tariff[0, j] + _wrapperEnergy.TotalEnergiesFor3Tariff[1, j] + _wrapperEnergy.TotalEnergiesFor3Tariff[2, j];
            }
        }

        // ***************************************************************************
        private void CalculateEnergy()
        {
            // startHours[k] is the length of period k (day 11 h, peak 5 h, night 8 h) and is used
            // to move a window's start past the period just done. endHours[k] is the length of the
            // period that follows k (after day comes 5 h of peak, after peak 8 h of night, after
            // night 11 h of day) and is used to move the window's end.
            int[] startHours = new int[] { 11, 5, 8 };
            int[] endHours = new int[] { 5, 8, 11 };

            int tariff = 0;
            DateTime dateTime7 = dateTimePickerStartDate.Value;
            DateTime dateTime;
            DateTime dateTime2 = dateTimePickerStartDate.Value;
            // Midnight of the start day is the base from which the first period boundary is found.
            dateTime = new DateTime(dateTime2.Year, dateTimePickerStartDate.Value.Month, dateTimePickerStartDate.Value.Day, 0, 0, 0);
            int hour = dateTimePickerStartDate.Value.Hour;
            // The start hour picks the first period and the end of that first window. For example,
            // a start at 14:30 gives tariff 0 with its end at 17:00 the same day, and a start at
            // 19:00 gives tariff 1 ending at 22:00.
            if ((hour >= 6) && (hour < 17))
            {
                tariff = 0;
                dateTime = dateTime.AddHours(17.0);
            }
            else if ((hour >= 17) && (hour < 22))
            {
                tariff = 1;
                dateTime = dateTime.AddHours(22.0);
            }
            else
            {
                tariff = 2;
                // In the night period the boundary depends on which side of midnight the start
                // lies. At 03:00 the window ends at 06:00 the same day; at 23:00 it ends 30 hours
                // after midnight, which is 06:00 the next day.
                if ((hour >= 0) && (hour < 6))
                {
                    dateTime = dateTime.AddHours(6.0);
                }
                else if ((hour >= 22) && (hour < 24))
                {
                    dateTime = dateTime.AddHours(30.0);
                }
            }
            // flag records whether the range goes past the first boundary. If the end date comes
            // first, the single clamped window is the whole report.
            bool flag = true;
            if (dateTime > dateTimePickerEndDate.Value)
            {
                dateTime = dateTimePickerEndDate.Value;
                flag = false;
            }

            // The first window runs from the exact picked start time, so it can be shorter than a
            // full period, for example 14:30 to 17:00.
            CalculateTotal3Times(dateTime7, dateTime, tariff % 3);

            if (flag)
            {
                dateTime7 = dateTime;
                // The second window starts where the first ended, and its end moves by the length
                // of the next period. For example, from 17:00 after a day window, endHours[0] = 5
                // gives 22:00, and tariff becomes 1 (peak).
                dateTime = dateTime.AddHours((double)endHours[tariff % 3]);
                tariff++;
                bool eodFlag = false;
                // Each pass advances both ends by one period. From peak 17:00 to 22:00 (tariff 1),
                // startHours[1] = 5 moves the start to 22:00 and endHours[1] = 8 moves the end to
                // 06:00, and the next call books night (tariff 2). The next pass gives 06:00 to
                // 17:00 as day. tariff keeps counting, and % 3 maps it back to a row.
                while (true)
                {
                    // The last window is cut off at the picked end time, and eodFlag ends the loop
                    // right after that window is booked.
                    if (dateTime > dateTimePickerEndDate.Value)
                    {
                        dateTime = dateTimePickerEndDate.Value;
                        eodFlag = true;
                    }

                    CalculateTotal3Times(dateTime7, dateTime, tariff % 3);
    
                    if (eodFlag)
                        break;
                    dateTime7 = dateTime7.AddHours((double)startHours[tariff % 3]);
                    dateTime = dateTime.AddHours((double)endHours[tariff % 3]);
                    tariff++;
                }
            }

            int j;
            // Row 3 gets the sum of the three period rows for all nine columns, after every window
            // has been added. It is added to a row that starts at zero, so it equals the grand
            // total for this run.
            for (j = 0; j < 9; j++)
            {
                _wrapperEnergy.TotalEnergiesFor3Tariff[3, j] += _wrapperEnergy.TotalEnergiesFor3Tariff[0, j] + _wrapperEnergy.TotalEnergiesFor3Tariff[1, j] + _wrapperEnergy.TotalEnergiesFor3Tariff[2, j];
            }
        }

        // ***************************************************************************
        private void CalculateEnergy2()
        {
            // dateTime7 is the current window start and dateTime its end. The first window runs
            // from the picked start to the next midnight.
            DateTime dateTime7 = dateTimePickerStartDate.Value;
            DateTime dateTime;
            DateTime dateTime2 = dateTimePickerStartDate.Value;
            dateTime = new DateTime(dateTime2.Year, dateTimePickerStartDate.Value.Month, dateTimePickerStartDate.Value.Day, 0, 0, 0);
            dateTime = dateTime.AddDays(1.0);

            // When the end falls before the first midnight, the range is a single window from
            // start to end. For example, 14:30 to 20:00 on the same day gives one call and no
            // loop.
            bool flag = true;
            if (dateTime > dateTimePickerEndDate.Value)
            {
                dateTime = dateTimePickerEndDate.Value;
                flag = false;
            }

            CalculateTotal1Time(dateTime7, dateTime);

            if (flag)
            {
                dateTime7 = dateTime;
                dateTime = dateTime.AddDays(1.0);
                bool eodFlag = false;
                // Windows then step one whole day at a time, and the last is cut off at the end
                // time. For example, a range from 14:30 on one day to 09:00 two days later gives
                // 14:30 to midnight, one full day, and then midnight to 09:00.
                while (true)
                {
                    if (dateTime > dateTimePickerEndDate.Value)
                    {
                        dateTime = dateTimePickerEndDate.Value;
                        eodFlag = true;
                    }

                    CalculateTotal1Time(dateTime7, dateTime);

                    if (eodFlag)
                        break;
                    dateTime7 = dateTime7.AddDays(1.0);
                    dateTime = dateTime.AddDays(1.0);
                }
            }
        }

        // ***************************************************************************
        private void CalculateTotal3Times(DateTime start, DateTime end, int tariff)
        {
            // records[0] and records[1] are used as the first and last energy records found
            // between start and end. null means the table returned nothing for the window.
            RecordEnergiesEA[] records = ((TableEnergiesEA)(this._deviceEA.DbDevice as DatabaseDeviceEA).tableEnergies).GetFirstLastRecords2(start, end);
            if (records == null)
            {
                // With no records the window still adds one zero-valued row (RecordInfo 0) to each
                // list, so the lists stay aligned in time. The same object goes into all three
                // lists.
                EnergyInfo energyInfo = new EnergyInfo();
                energyInfo.TimeFrame = tariff;
                energyInfo.RecordInfo = 0;
                energyInfo.TimeInfo = GetTimeInfo(start, end, tariff);
                energyInfo.Value = 0;
                energyInfo.StartEnergyCounter = 0;
                energyInfo.EndEnergyCounter = 0;
                _wrapperEnergy.EnergyImportList.Add(energyInfo);
                _wrapperEnergy.EnergyExportList.Add(energyInfo);
                _wrapperEnergy.EnergyImportExportList.Add(energyInfo);

                // The whole window counts as uncovered (column 1) and as window time (column 2);
                // covered minutes get nothing.
                TimeSpan ts = end - start;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 0] += 0;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 1] += ts.TotalMinutes;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 2] += ts.TotalMinutes;
                return;
            }

            // Scale values are read from the measurement rows stamped at the same times as the
            // first and last energy records.
            RecordMeasurementsEA measurement = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[0].Time);
            RecordMeasurementsEA measurement2 = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[1].Time);
            // If either measurement row is missing, the window is treated exactly like the
            // no-records case, because the counters cannot be scaled.
            if ((measurement == null) || (measurement2 == null))
            {
                EnergyInfo energyInfo = new EnergyInfo();
                energyInfo.TimeFrame = tariff;
                energyInfo.RecordInfo = 0;
                energyInfo.TimeInfo = GetTimeInfo(start, end, tariff);
                energyInfo.Value = 0;
                energyInfo.StartEnergyCounter = 0;
                energyInfo.EndEnergyCounter = 0;
                _wrapperEnergy.EnergyImportList.Add(energyInfo);
                _wrapperEnergy.EnergyExportList.Add(energyInfo);
                _wrapperEnergy.EnergyImportExportList.Add(energyInfo);

                TimeSpan ts = end - start;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 0] += 0;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 1] += ts.TotalMinutes;
                _wrapperEnergy.TotalTimesFor3Tariff[tariff, 2] += ts.TotalMinutes;
                return;
            }

            double multiplier1 = measurement.Values32[0] * 0.1;
            double divider1 = measurement.Values32[1];
            double multiplier2 = measurement2.Values32[0] * 0.1;
            double divider2 = measurement2.Values32[1];

            double energyImport1 = (records[0].Values64[1] * multiplier2) * divider2;
            double energyImport2 = (records[1].Values64[1] * multiplier2) * divider2;
            double energyExport1 = (records[0].Values64[20] * multiplier2) * divider2;
            double energyExport2 = (records[1].Values64[20] * multiplier2) * divider2;

            double CounterImport1 = energyImport1 + energyExport1;
            double CounterImport2 = energyImport2 + energyExport2;

            // Each delta is the last counter reading times its own scale minus the first reading
            // times its scale, so a scale change inside the window is taken into account. Values64
            // indices 1, 2 and 3 feed the import group.
            double num1 = (records[1].Values64[1] * multiplier2) * divider2 - (records[0].Values64[1] * multiplier1) * divider1;
            double num2 = (records[1].Values64[2] * multiplier2) * divider2 - (records[0].Values64[2] * multiplier1) * divider1;
            double num3 = (records[1].Values64[3] * multiplier2) * divider2 - (records[0].Values64[3] * multiplier1) * divider1;

            // Values64 indices 20, 21 and 22 feed the export group, in the same order as 1, 2 and
            // 3 for import.
            double num4 = (records[1].Values64[20] * multiplier2) * divider2 - (records[0].Values64[20] * multiplier1) * divider1;
            double num5 = (records[1].Values64[21] * multiplier2) * divider2 - (records[0].Values64[21] * multiplier1) * divider1;
            double num6 = (records[1].Values64[22] * multiplier2) * divider2 - (records[0].Values64[22] * multiplier1) * divider1;

            // Deltas are divided by 3,600,000 and rounded to two decimals. For example, a delta of
            // 12,345,678 gives 3.43, and 7,200,000 gives 2.00.
            double hourDivider = 1.0 / 3600000.0;
            // Each window's value is rounded before it is added, so the totals are sums of rounded
            // window values rather than one rounded sum.
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 0] += Math.Round(num1 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 1] += Math.Round(num2 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 2] += Math.Round(num3 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 3] += Math.Round(num4 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 4] += Math.Round(num5 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 5] += Math.Round(num6 * hourDivider, 2);

            // Columns 6 to 8 hold import plus export for each pair, so column 6 equals the sum of
            // columns 0 and 3 before rounding.
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 6] += Math.Round((num1 + num4) * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 7] += Math.Round((num2 + num5) * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor3Tariff[tariff, 8] += Math.Round((num3 + num6) * hourDivider, 2);

            // These counter fields are overwritten on every call, so after the walk they describe
            // the last window that had both records and measurements.
            _wrapperEnergy.StartImportEnergyCounter = Math.Round(energyImport1 * hourDivider, 2);
            _wrapperEnergy.EndImportEnergyCounter = Math.Round(energyImport2 * hourDivider, 2);
            _wrapperEnergy.StartExportEnergyCounter = Math.Round(energyExport1 * hourDivider, 2);
            _wrapperEnergy.EndExportEnergyCounter = Math.Round(energyExport2 * hourDivider, 2);
            _wrapperEnergy.StartImpExpEnergyCounter = Math.Round(CounterImport1 * hourDivider, 2);
            _wrapperEnergy.EndImpExpEnergyCounter = Math.Round(CounterImport2 * hourDivider, 2);
            
            // Import
            EnergyInfo energyInfoImport = new EnergyInfo();
            energyInfoImport.TimeFrame = tariff;

            // ts1 is the requested window length and ts2 the span actually covered between the
            // first and last records.
            TimeSpan ts1 = end - start;
            TimeSpan ts2 = records[1].Time - records[0].Time;
            // The minute gap is truncated to an int before the test. For example, a 60-minute
            // window with records spanning 52 minutes gives 8, so RecordInfo is 2. A span of 45
            // minutes gives 15, so RecordInfo is 1, and a gap of 9.9 minutes becomes 9.
            int deltaMin1 = (int)Math.Abs((ts1 - ts2).TotalMinutes);
            if (deltaMin1 < (10f /*min*/))
            {
                energyInfoImport.RecordInfo = 2;
            }
            else
            {
                energyInfoImport.RecordInfo = 1;
            }

            // The row's time label uses the record times, not the window ends, so it shows what
            // the data actually covers.
            energyInfoImport.TimeInfo = GetTimeInfo(records[0].Time, records[1].Time, tariff);
            energyInfoImport.Value = Math.Round(num1 * hourDivider, 2);
            energyInfoImport.Value2 = Math.Round(num2 * hourDivider, 2);
            energyInfoImport.Value3 = Math.Round(num3 * hourDivider, 2);
            energyInfoImport.StartEnergyCounter = _wrapperEnergy.StartImportEnergyCounter;
            energyInfoImport.EndEnergyCounter = _wrapperEnergy.EndImportEnergyCounter;
            _wrapperEnergy.EnergyImportList.Add(energyInfoImport);

            // Export
            EnergyInfo energyInfoExport = new EnergyInfo(energyInfoImport);
            // The export row is built from the import row with the EnergyInfo(EnergyInfo)
            // constructor and then given its own three values and counters.
            energyInfoExport.Value = Math.Round(num4 * hourDivider, 2);
            energyInfoExport.Value2 = Math.Round(num5 * hourDivider, 2);
            energyInfoExport.Value3 = Math.Round(num6 * hourDivider, 2);
            energyInfoExport.StartEnergyCounter = _wrapperEnergy.StartExportEnergyCounter;
            energyInfoExport.EndEnergyCounter = _wrapperEnergy.EndExportEnergyCounter;
            _wrapperEnergy.EnergyExportList.Add(energyInfoExport);

            // Import Export
            EnergyInfo energyInfoImportExport = new EnergyInfo(energyInfoImport);
            // The combined row takes the same rounded sums as columns 6 to 8 of the totals,
            // together with the summed counters.
            energyInfoImportExport.Value = Math.Round((num1 + num4) * hourDivider, 2);
            energyInfoImportExport.Value2 = Math.Round((num2 + num5) * hourDivider, 2);
            energyInfoImportExport.Value3 = Math.Round((num3 + num6) * hourDivider, 2);
            energyInfoImportExport.StartEnergyCounter = _wrapperEnergy.StartImpExpEnergyCounter;
            energyInfoImportExport.EndEnergyCounter = _wrapperEnergy.EndImpExpEnergyCounter;
            _wrapperEnergy.EnergyImportExportList.Add(energyInfoImportExport);

            // Over a whole report, column 0 plus column 1 equals column 2 for each period whenever
            // the records span no more than the window.
            _wrapperEnergy.TotalTimesFor3Tariff[tariff, 0] += ts2.TotalMinutes;
            _wrapperEnergy.TotalTimesFor3Tariff[tariff, 1] += Math.Abs(ts1.TotalMinutes - ts2.TotalMinutes);
            _wrapperEnergy.TotalTimesFor3Tariff[tariff, 2] += ts1.TotalMinutes;
        }

        // ***************************************************************************
        private void CalculateTotal1Time(DateTime start, DateTime end)
        {
            // Same steps as CalculateTotal3Times, but it writes to the one-dimensional
            // single-price totals and labels rows by date only.
            RecordEnergiesEA[] records = ((TableEnergiesEA)(this._deviceEA.DbDevice as DatabaseDeviceEA).tableEnergies).GetFirstLastRecords2(start, end);
            if (records == null)
            {
                EnergyInfo energyInfo = new EnergyInfo();
                // TimeFrame is always 0 here, because the single-price report has only one period.
                energyInfo.TimeFrame = 0;
                energyInfo.RecordInfo = 0;
                // The date-only label is used here; the three-period report uses the label with
                // hours and period name.
                energyInfo.TimeInfo = GetTimeInfo(start, end);
                energyInfo.Value = 0;
                energyInfo.StartEnergyCounter = 0;
                energyInfo.EndEnergyCounter = 0;
                _wrapperEnergy.EnergyImportList.Add(energyInfo);
                _wrapperEnergy.EnergyExportList.Add(energyInfo);
                _wrapperEnergy.EnergyImportExportList.Add(energyInfo);

                TimeSpan ts = end - start;
                // Same time split as the three-period case: the whole window counts as uncovered
                // and as window time.
                _wrapperEnergy.TotalTimesFor1Tariff[0] += 0;
                _wrapperEnergy.TotalTimesFor1Tariff[1] += ts.TotalMinutes;
                _wrapperEnergy.TotalTimesFor1Tariff[2] += ts.TotalMinutes;

                return;
            }

            RecordMeasurementsEA measurement = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[0].Time);
            RecordMeasurementsEA measurement2 = (this._deviceEA.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetRecord(records[1].Time);
            // A missing measurement at either record time again gives a zero row and uncovered
            // time, like the no-records case above.
            if ((measurement == null) || (measurement2 == null))
            {
                EnergyInfo energyInfo = new EnergyInfo();
                energyInfo.TimeFrame = 0;
                energyInfo.RecordInfo = 0;
                energyInfo.TimeInfo = GetTimeInfo(start, end);
                energyInfo.Value = 0;
                energyInfo.StartEnergyCounter = 0;
                energyInfo.EndEnergyCounter = 0;
                _wrapperEnergy.EnergyImportList.Add(energyInfo);
                _wrapperEnergy.EnergyExportList.Add(energyInfo);
                _wrapperEnergy.EnergyImportExportList.Add(energyInfo);

                TimeSpan ts = end - start;
                _wrapperEnergy.TotalTimesFor1Tariff[0] += 0;
                _wrapperEnergy.TotalTimesFor1Tariff[1] += ts.TotalMinutes;
                _wrapperEnergy.TotalTimesFor1Tariff[2] += ts.TotalMinutes;
                return;
            }

            double multiplier1 = measurement.Values32[0] * 0.1;
            double divider1 = measurement.Values32[1];
            double multiplier2 = measurement2.Values32[0] * 0.1;
            double divider2 = measurement2.Values32[1];

            double energyImport1 = (records[0].Values64[1] * multiplier2) * divider2;
            double energyImport2 = (records[1].Values64[1] * multiplier2) * divider2;
            double energyExport1 = (records[0].Values64[20] * multiplier2) * divider2;
            double energyExport2 = (records[1].Values64[20] * multiplier2) * divider2;

            double CounterImport1 = energyImport1 + energyExport1;
            double CounterImport2 = energyImport2 + energyExport2;

            double num1 = (records[1].Values64[1] * multiplier2) * divider2 - (records[0].Values64[1] * multiplier1) * divider1;
            double num2 = (records[1].Values64[2] * multiplier2) * divider2 - (records[0].Values64[2] * multiplier1) * divider1;
            double num3 = (records[1].Values64[3] * multiplier2) * divider2 - (records[0].Values64[3] * multiplier1) * divider1;

            double num4 = (records[1].Values64[20] * multiplier2) * divider2 - (records[0].Values64[20] * multiplier1) * divider1;
            double num5 = (records[1].Values64[21] * multiplier2) * divider2 - (records[0].Values64[21] * multiplier1) * divider1;
            double num6 = (records[1].Values64[22] * multiplier2) * divider2 - (records[0].Values64[22] * multiplier1) * divider1;

            double hourDivider = 1.0 / 3600000.0;
            // Index layout matches the columns of TotalEnergiesFor3Tariff: 0 to 2 import, 3 to 5
            // export, 6 to 8 combined.
            _wrapperEnergy.TotalEnergiesFor1Tariff[0] += Math.Round(num1 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[1] += Math.Round(num2 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[2] += Math.Round(num3 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[3] += Math.Round(num4 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[4] += Math.Round(num5 * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[5] += Math.Round(num6 * hourDivider, 2);

            _wrapperEnergy.TotalEnergiesFor1Tariff[6] += Math.Round((num1 + num4) * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[7] += Math.Round((num2 + num5) * hourDivider, 2);
            _wrapperEnergy.TotalEnergiesFor1Tariff[8] += Math.Round((num3 + num6) * hourDivider, 2);

            _wrapperEnergy.StartImportEnergyCounter = Math.Round(energyImport1 * hourDivider, 2);
            _wrapperEnergy.EndImportEnergyCounter = Math.Round(energyImport2 * hourDivider, 2);
            _wrapperEnergy.StartExportEnergyCounter = Math.Round(energyExport1 * hourDivider, 2);
            _wrapperEnergy.EndExportEnergyCounter = Math.Round(energyExport2 * hourDivider, 2);
            _wrapperEnergy.StartImpExpEnergyCounter = Math.Round(CounterImport1 * hourDivider, 2);
            _wrapperEnergy.EndImpExpEnergyCounter = Math.Round(CounterImport2 * hourDivider, 2);

            // Import
            EnergyInfo energyInfoImport = new EnergyInfo();
            energyInfoImport.TimeFrame = 0;

            TimeSpan ts1 = end - start;
            TimeSpan ts2 = records[1].Time - records[0].Time;
            // The same 10-minute, truncated test as the three-period case. A full day of 1,440
            // minutes covered by records spanning 1,435 minutes gives RecordInfo 2.
            int deltaMin1 = (int)Math.Abs((ts1 - ts2).TotalMinutes);
            if (deltaMin1 < (10f /*min*/))
            {
                energyInfoImport.RecordInfo = 2;
            }
            else
            {
                energyInfoImport.RecordInfo = 1;
            }

            // The label uses the record times, which can be inside the day even when the window
            // covers the whole day.
            energyInfoImport.TimeInfo = GetTimeInfo(records[0].Time, records[1].Time);
            energyInfoImport.Value = Math.Round(num1 * hourDivider, 2);
            energyInfoImport.Value2 = Math.Round(num2 * hourDivider, 2);
            energyInfoImport.Value3 = Math.Round(num3 * hourDivider, 2);
            energyInfoImport.StartEnergyCounter = _wrapperEnergy.StartImportEnergyCounter;
            energyInfoImport.EndEnergyCounter = _wrapperEnergy.EndImportEnergyCounter;
            _wrapperEnergy.EnergyImportList.Add(energyInfoImport);

            // Export
            EnergyInfo energyInfoExport = new EnergyInfo(energyInfoImport);
            energyInfoExport.Value = Math.Round(num4 * hourDivider, 2);
            energyInfoExport.Value2 = Math.Round(num5 * hourDivider, 2);
            energyInfoExport.Value3 = Math.Round(num6 * hourDivider, 2);
            energyInfoExport.StartEnergyCounter = _wrapperEnergy.StartExportEnergyCounter;
            energyInfoExport.EndEnergyCounter = _wrapperEnergy.EndExportEnergyCounter;
            _wrapperEnergy.EnergyExportList.Add(energyInfoExport);

            // Import Export
            EnergyInfo energyInfoImportExport = new EnergyInfo(energyInfoImport);
            energyInfoImportExport.Value = Math.Round((num1 + num4) * hourDivider, 2);
            energyInfoImportExport.Value2 = Math.Round((num2 + num5) * hourDivider, 2);
            energyInfoImportExport.Value3 = Math.Round((num3 + num6) * hourDivider, 2);
            energyInfoImportExport.StartEnergyCounter = _wrapperEnergy.StartImpExpEnergyCounter;
            energyInfoImportExport.EndEnergyCounter = _wrapperEnergy.EndImpExpEnergyCounter;
            _wrapperEnergy.EnergyImportExportList.Add(energyInfoImportExport);

            // Adds covered, uncovered and window minutes to the three slots of
            // TotalTimesFor1Tariff.
            _wrapperEnergy.TotalTimesFor1Tariff[0] += ts2.TotalMinutes;
            _wrapperEnergy.TotalTimesFor1Tariff[1] += Math.Abs(ts1.TotalMinutes - ts2.TotalMinutes);
            _wrapperEnergy.TotalTimesFor1Tariff[2] += ts1.TotalMinutes;
        }

        // ***************************************************************************
        private string GetTimeInfo(DateTime start, DateTime end)
        {
            string str = "";
            // Only the dates are shown. A window from 14:30 to the next midnight therefore shows
            // the start day and the following day, because the end lies at 00:00 of that next day.
            str = start.ToString("dd/MM/yyyy") + " - " + end.ToString("dd/MM/yyyy");
            return str;
        }

        /// <summary>
        /// The date range followed by the name of the tariff period (0 day, 1 peak, 2 night).
        /// </summary>
        private string GetTimeInfo(DateTime start, DateTime end, int tariff)
        {
            // The period name comes from the language key whose suffix is tariff + 1, so tariff 2
            // reads key suffix _3.
            return start.ToString("dd/MM/yyyy HH:mm") + " - " + end.ToString("dd/MM/yyyy HH:mm") + " " + Language.getInstance().GetString("FormStatisticsEAReportSelection55_" + (tariff + 1).ToString());
        }

        /// <summary>
        /// Fills only the price boxes of the selected tariff with the stored defaults. The other
        /// group's boxes and the saved Last values stay unchanged until Create succeeds.
        /// </summary>
        private void button1_Click(object d, EventArgs e)
        {
            if (comboBoxTariff.SelectedIndex == 0)
                textBox1Time.Text = SettingAppearance.getInstance().DefaultSingleDayCoefficient.ToString();
            else
            {
                textBoxDay.Text = SettingAppearance.getInstance().DefaultDayCoefficient.ToString();
                textBoxPuant.Text = SettingAppearance.getInstance().DefaultPuantCoefficient.ToString();
                textBoxNight.Text = SettingAppearance.getInstance().DefaultNightCoefficient.ToString();
            }
        }
    }
}
