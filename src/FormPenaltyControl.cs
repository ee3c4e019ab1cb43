using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Penalty control of a V18 device: the billing period (day of month, current and next period
    /// date, set manually or by the device), the inductive/capacitive limits kept in the device's
    /// supplies_controls table, and the ratios reached so far in the current period against them.
    /// The notification switch and the default limits are the SettingAppearance penalty settings.
    /// </summary>
    public class FormPenaltyControl : Form
    {
        private int _deviceId;
        private TablePenaltyControlV18 _tablePenaltyControl;
        private RecordPenaltyControlV18 _record;

        private GroupBox groupBoxPeriod;
        private Label labelDayOfMonth;
        private NumericUpDown numericUpDownDayOfMonth;
        private Label labelCurrentPeriod;
        private Label labelCurrentPeriodValue;
        private Label labelNextPeriod;
        private Label labelNextPeriodValue;
        private RadioButton radioButtonManual;
        private RadioButton radioButtonDevice;
        private GroupBox groupBoxLimits;
        private Label labelInductiveLimit;
        private NumericUpDown numericUpDownInductiveLimit;
        private Label labelCapacitiveLimit;
        private NumericUpDown numericUpDownCapacitiveLimit;
        private GroupBox groupBoxStatus;
        private Label labelActiveEnergy;
        private Label labelActiveEnergyValue;
        private Label labelInductiveRate;
        private Label labelInductiveRateValue;
        private Label labelCapacitiveRate;
        private Label labelCapacitiveRateValue;
        private CheckBox checkBoxNotification;
        private Button buttonSave;
        private Button buttonClose;

        /// <summary>
        /// manualOrDevice is the period mode shown when the device has no penalty record yet (1 set
        /// manually, 0 by the device).
        /// </summary>
        public FormPenaltyControl(int deviceId, int manualOrDevice)
        {
            _deviceId = deviceId;
            InitializeComponent();
            SetText();

            RecordPenaltyControlV18 record = null;
            // Only the current year's database file is looked up. Without one, the form falls back
            // to defaults and Save stays disabled.
            RecordDeviceDatabaseFile file = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, DateTime.Now.Year);
            if (file != null)
            {
                _tablePenaltyControl = new TablePenaltyControlV18(file.DatabaseName);
                try
                {
                    // The table is created on first open so GetLastRecord has something to read.
                    if (!_tablePenaltyControl.Exist()) _tablePenaltyControl.Create();
                    record = _tablePenaltyControl.GetLastRecord();
                }
                catch (Exception ex)
                {
                    // After a failure, record stays null and the defaults below are used.
                    // _tablePenaltyControl is still set, so Save remains enabled.
                    Logger.getInstance().Error(deviceId, "FormPenaltyControl", "FormPenaltyControl", ex.Message);
                }
            }
            if (record == null)
            {
                // No record: today's period from day 1 and the default limits.
                DateTime period = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Day of month 1, period from the first of this month to the first of the next,
                // with the stored mode or default limits.
                record = new RecordPenaltyControlV18(1, period, period.AddMonths(1), DateTime.Now,
                    (int)SettingAppearance.getInstance().DefaultInductivePenaltyLimit,
                    (int)SettingAppearance.getInstance().DefaultCapacitivePenaltyLimit, manualOrDevice, 0, 0);
            }
            // Save writes through _tablePenaltyControl, so it is only enabled when a table was
            // opened.
            buttonSave.Enabled = _tablePenaltyControl != null;

            // The value handlers do nothing until _record is set below.
            numericUpDownDayOfMonth.Value = Math.Max(1, Math.Min(28, record.DayOfMonth));
            numericUpDownInductiveLimit.Value = Math.Max(0, Math.Min(100, record.InductivePercentage));
            numericUpDownCapacitiveLimit.Value = Math.Max(0, Math.Min(100, record.CapacitivePercentage));
            // Any nonzero ManualOrDevice counts as manual.
            radioButtonManual.Checked = record.ManualOrDevice != 0;
            radioButtonDevice.Checked = record.ManualOrDevice == 0;
            checkBoxNotification.Checked = SettingAppearance.getInstance().PenaltyControlNotification;
            // _record is set only after the controls, so the handlers do not replace the stored
            // period with one computed from today.
            _record = record;
            // The stored period dates are shown as they are, not derived from the day of month.
            ShowPeriod(_record.CurrentPeriodDate, _record.NextPeriodDate);
            ShowStatus();
        }

        private void InitializeComponent()
        {
            this.groupBoxPeriod = new GroupBox();
            this.labelDayOfMonth = new Label();
            this.numericUpDownDayOfMonth = new NumericUpDown();
            this.labelCurrentPeriod = new Label();
            this.labelCurrentPeriodValue = new Label();
            this.labelNextPeriod = new Label();
            this.labelNextPeriodValue = new Label();
            this.radioButtonManual = new RadioButton();
            this.radioButtonDevice = new RadioButton();
            this.groupBoxLimits = new GroupBox();
            this.labelInductiveLimit = new Label();
            this.numericUpDownInductiveLimit = new NumericUpDown();
            this.labelCapacitiveLimit = new Label();
            this.numericUpDownCapacitiveLimit = new NumericUpDown();
            this.groupBoxStatus = new GroupBox();
            this.labelActiveEnergy = new Label();
            this.labelActiveEnergyValue = new Label();
            this.labelInductiveRate = new Label();
            this.labelInductiveRateValue = new Label();
            this.labelCapacitiveRate = new Label();
            this.labelCapacitiveRateValue = new Label();
            this.checkBoxNotification = new CheckBox();
            this.buttonSave = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();

            // groupBoxPeriod
            SetLabel(this.labelDayOfMonth, 10, 24);
            this.numericUpDownDayOfMonth.Location = new Point(190, 20);
            this.numericUpDownDayOfMonth.Size = new Size(60, 20);
            this.numericUpDownDayOfMonth.Minimum = 1;
            this.numericUpDownDayOfMonth.Maximum = 28;
            this.numericUpDownDayOfMonth.ValueChanged += new EventHandler(this.numericUpDownDayOfMonth_ValueChanged);
            SetLabel(this.labelCurrentPeriod, 10, 50);
            SetLabel(this.labelCurrentPeriodValue, 190, 50);
            SetLabel(this.labelNextPeriod, 10, 72);
            SetLabel(this.labelNextPeriodValue, 190, 72);
            this.radioButtonManual.AutoSize = true;
            this.radioButtonManual.Location = new Point(13, 96);
            this.radioButtonDevice.AutoSize = true;
            this.radioButtonDevice.Location = new Point(190, 96);
            this.groupBoxPeriod.Controls.AddRange(new Control[] { this.labelDayOfMonth, this.numericUpDownDayOfMonth,
                this.labelCurrentPeriod, this.labelCurrentPeriodValue, this.labelNextPeriod, this.labelNextPeriodValue,
                this.radioButtonManual, this.radioButtonDevice });
            this.groupBoxPeriod.Location = new Point(8, 8);
            this.groupBoxPeriod.Size = new Size(380, 125);

            // groupBoxLimits
            SetLabel(this.labelInductiveLimit, 10, 24);
            this.numericUpDownInductiveLimit.Location = new Point(190, 20);
            this.numericUpDownInductiveLimit.Size = new Size(60, 20);
            this.numericUpDownInductiveLimit.ValueChanged += new EventHandler(this.numericUpDownLimit_ValueChanged);
            SetLabel(this.labelCapacitiveLimit, 10, 50);
            this.numericUpDownCapacitiveLimit.Location = new Point(190, 46);
            this.numericUpDownCapacitiveLimit.Size = new Size(60, 20);
            this.numericUpDownCapacitiveLimit.ValueChanged += new EventHandler(this.numericUpDownLimit_ValueChanged);
            this.groupBoxLimits.Controls.AddRange(new Control[] { this.labelInductiveLimit, this.numericUpDownInductiveLimit,
                this.labelCapacitiveLimit, this.numericUpDownCapacitiveLimit });
            this.groupBoxLimits.Location = new Point(8, 139);
            this.groupBoxLimits.Size = new Size(380, 78);

            // groupBoxStatus
            SetLabel(this.labelActiveEnergy, 10, 24);
            SetLabel(this.labelActiveEnergyValue, 190, 24);
            SetLabel(this.labelInductiveRate, 10, 46);
            SetLabel(this.labelInductiveRateValue, 190, 46);
            SetLabel(this.labelCapacitiveRate, 10, 68);
            SetLabel(this.labelCapacitiveRateValue, 190, 68);
            this.groupBoxStatus.Controls.AddRange(new Control[] { this.labelActiveEnergy, this.labelActiveEnergyValue,
                this.labelInductiveRate, this.labelInductiveRateValue, this.labelCapacitiveRate, this.labelCapacitiveRateValue });
            this.groupBoxStatus.Location = new Point(8, 223);
            this.groupBoxStatus.Size = new Size(380, 95);

            this.checkBoxNotification.AutoSize = true;
            this.checkBoxNotification.Location = new Point(13, 326);

            this.buttonSave.Location = new Point(212, 352);
            this.buttonSave.Size = new Size(85, 23);
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonClose.Location = new Point(303, 352);
            this.buttonClose.Size = new Size(85, 23);
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(396, 384);
            this.Controls.AddRange(new Control[] { this.groupBoxPeriod, this.groupBoxLimits, this.groupBoxStatus,
                this.checkBoxNotification, this.buttonSave, this.buttonClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPenaltyControl";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void SetLabel(Label label, int x, int y)
        {
            label.AutoSize = true;
            label.Location = new Point(x, y);
        }

        /// <summary>
        /// The current period starts on the chosen day of this month, or of the last month when
        /// that day is still ahead; the next period one month later.
        /// </summary>
        private void numericUpDownDayOfMonth_ValueChanged(object sender, EventArgs e)
        {
            // Ignores the value set while the constructor fills the form.
            if (_record == null) return;
            int day = (int)numericUpDownDayOfMonth.Value;
            DateTime now = DateTime.Now;
            // The day is capped at 28, so this date exists in every month. For example, day 15 on
            // 10 March gives 15 Feb to 15 Mar, and day 10 on 10 March gives 10 Mar to 10 Apr. In
            // January the step back lands in December of the previous year.
            DateTime current = day <= now.Day ? new DateTime(now.Year, now.Month, day) : new DateTime(now.Year, now.Month, day).AddMonths(-1);
            ShowPeriod(current, current.AddMonths(1));
            ShowStatus();
        }

        private void numericUpDownLimit_ValueChanged(object sender, EventArgs e)
        {
            if (_record == null) return;
            ShowStatus();
        }

        private void ShowPeriod(DateTime current, DateTime next)
        {
            labelCurrentPeriodValue.Text = current.ToString("yyyy-MM-dd");
            // Tag keeps the DateTime that ShowStatus and Save read back, instead of parsing the
            // text.
            labelCurrentPeriodValue.Tag = current;
            labelNextPeriodValue.Text = next.ToString("yyyy-MM-dd");
            labelNextPeriodValue.Tag = next;
        }

        /// <summary>
        /// Energies of the current period: the V18 counter records nearest the period start and now,
        /// each × the factor (Values32[0]) of the measurement at its time; ratios above their limit
        /// are shown in red.
        /// </summary>
        private void ShowStatus()
        {
            // Values are reset first, so any early return or failure leaves "-" rather than stale
            // figures.
            labelActiveEnergyValue.Text = labelInductiveRateValue.Text = labelCapacitiveRateValue.Text = "-";
            labelInductiveRateValue.ForeColor = labelCapacitiveRateValue.ForeColor = SystemColors.ControlText;
            if (labelCurrentPeriodValue.Tag == null) return;
            DateTime start = (DateTime)labelCurrentPeriodValue.Tag;
            DateTime end = DateTime.Now;
            try
            {
                IDatabaseDevice dbStart = Builder.CreateDatabaseDeviceObject(_deviceId, start.Year);
                // A period that crosses New Year, such as 15 Dec to 10 Jan, takes its start
                // counters from the previous year's database.
                IDatabaseDevice dbEnd = start.Year == end.Year ? dbStart : Builder.CreateDatabaseDeviceObject(_deviceId, end.Year);
                // Only V18 databases are cast below, so any other kind leaves the status at "-".
                if (!(dbStart is DatabaseDeviceV18) || !(dbEnd is DatabaseDeviceV18)) return;
                RecordEnergiesV18 first = (RecordEnergiesV18)dbStart.tableEnergies.GetRecordX(start);
                RecordEnergiesV18 last = (RecordEnergiesV18)dbEnd.tableEnergies.GetRecordX(end);
                if (first == null || last == null) return;
                RecordMeasurementsV18 measurementFirst = ((DatabaseDeviceV18)dbStart).tableMeasuremnets.GetRecord(first.Time);
                RecordMeasurementsV18 measurementLast = ((DatabaseDeviceV18)dbEnd).tableMeasuremnets.GetRecord(last.Time);
                if (measurementFirst == null || measurementLast == null) return;

                // Values64[1..3] are the active, inductive and capacitive counters. Each is scaled
                // by the factor of its own time, so a factor change inside the period is honoured.
                // For example, 1000 × 2 rising to 1600 × 2 gives 1200.
                double active = last.Values64[1] * (double)measurementLast.Values32[0] - first.Values64[1] * (double)measurementFirst.Values32[0];
                double inductive = last.Values64[2] * (double)measurementLast.Values32[0] - first.Values64[2] * (double)measurementFirst.Values32[0];
                double capacitive = last.Values64[3] * (double)measurementLast.Values32[0] - first.Values64[3] * (double)measurementFirst.Values32[0];
                // Dividing by 1000 gives the kWh figure, so 150000 shows as 150 kWh.
                labelActiveEnergyValue.Text = Math.Round(active / 1000, 2) + " kWh";
                // This avoids dividing by zero; the ratios stay "-".
                if (active == 0) return;
                // For example, 30 kWh inductive against 150 kWh active gives 20 %.
                double inductiveRate = inductive / active * 100;
                double capacitiveRate = capacitive / active * 100;
                labelInductiveRateValue.Text = Math.Round(inductiveRate, 2) + " %";
                labelCapacitiveRateValue.Text = Math.Round(capacitiveRate, 2) + " %";
                // Only strictly above the limit turns red; a ratio equal to the limit does not.
                if (inductiveRate > (double)numericUpDownInductiveLimit.Value) labelInductiveRateValue.ForeColor = Color.Red;
                if (capacitiveRate > (double)numericUpDownCapacitiveLimit.Value) labelCapacitiveRateValue.ForeColor = Color.Red;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_deviceId, "FormPenaltyControl", "ShowStatus", ex.Message);
            }
        }

        /// <summary>
        /// Stores the period and limits as the device's penalty record (the table keeps only the
        /// last one) and the notification switch in the settings file.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The period is taken as displayed. DeviceReset and ResetValue are carried over
                // from the loaded or last saved record.
                RecordPenaltyControlV18 record = new RecordPenaltyControlV18((int)numericUpDownDayOfMonth.Value,
                    (DateTime)labelCurrentPeriodValue.Tag, (DateTime)labelNextPeriodValue.Tag, DateTime.Now,
                    (int)numericUpDownInductiveLimit.Value, (int)numericUpDownCapacitiveLimit.Value,
                    radioButtonManual.Checked ? 1 : 0, _record.DeviceReset, 0);
                record.ResetValue = _record.ResetValue;
                _tablePenaltyControl.AddRecord(record);
                // Later saves carry the reset values of this record.
                _record = record;

                // The notification switch lives in the shared settings, not in the device record.
                SettingAppearance.getInstance().PenaltyControlNotification = checkBoxNotification.Checked;
                SettingFile.Update();
                MessageBox.Show(Language.getInstance().GetString("Penalty control settings saved."), Language.getInstance().GetString("Penalty Control"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_deviceId, "FormPenaltyControl", "buttonSave_Click", ex.Message);
                // One message covers both writes. The record may already be stored when only the
                // settings file fails.
                MessageBox.Show(Language.getInstance().GetString("The file could not be saved."), Language.getInstance().GetString("Attention"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Penalty Control") + " - " + new Utility().FindFullDescriptionDevice(_deviceId);
            groupBoxPeriod.Text = Language.getInstance().GetString("Billing period");
            labelDayOfMonth.Text = Language.getInstance().GetString("Day of month");
            labelCurrentPeriod.Text = Language.getInstance().GetString("Current period date");
            labelNextPeriod.Text = Language.getInstance().GetString("Next period date");
            radioButtonManual.Text = Language.getInstance().GetString("Set manually");
            radioButtonDevice.Text = Language.getInstance().GetString("Set by device");
            groupBoxLimits.Text = Language.getInstance().GetString("Penalty limits");
            labelInductiveLimit.Text = Language.getInstance().GetString("Inductive") + " (%)";
            labelCapacitiveLimit.Text = Language.getInstance().GetString("Capacitive") + " (%)";
            groupBoxStatus.Text = Language.getInstance().GetString("Current period");
            labelActiveEnergy.Text = Language.getInstance().GetString("Active energy");
            labelInductiveRate.Text = Language.getInstance().GetString("Inductive") + " / " + Language.getInstance().GetString("Active");
            labelCapacitiveRate.Text = Language.getInstance().GetString("Capacitive") + " / " + Language.getInstance().GetString("Active");
            checkBoxNotification.Text = Language.getInstance().GetString("Notify when a penalty limit is exceeded");
            buttonSave.Text = Language.getInstance().GetString("Save");
            buttonClose.Text = Language.getInstance().GetString("Close");
        }
    }
}
