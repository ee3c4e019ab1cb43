/*
 * Shows statistics for one device in four report views: compensation energy charts, daily
 * instantaneous measurements, harmonics and energy cost. Selection dialogs receive the form's
 * dictionaries, labels and wrapper objects and fill them in place. After each dialog closes, the
 * form calls the radio-button handlers so the charts rebind to the new contents. The measurement
 * and harmonic views can then be paged one day or one harmonic record at a time, by reloading the
 * same dictionaries straight from the device database. The cost view turns the slices and tariff
 * totals of _wrapperEnergy into priced grid rows, which can be saved as a semicolon-separated
 * file.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class FormStatisticsEA_2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Device whose database the paging buttons query and which every selection dialog
        /// receives; it is built from the record id only.
        /// </summary>
        private DeviceEA _deviceEA;
        /// <summary>
        /// Date window of the measurement report. FormStatisticsEAReportSelection2 sets Start, End
        /// and IsDailyReport, buttonBack_Click and buttonNext_Click shift it a day at a time, and
        /// the document report link opens the same window.
        /// </summary>
        private WrapperDateTime _wDateTime;
        /// <summary>
        /// Current harmonic record pair (part 1 and part 2), with their ids, time and the
        /// transformer factors read with them. FormStatisticsEAReportSelection4 sets it and the
        /// harmonic paging buttons move it.
        /// </summary>
        private WrapperHarmonicDateTime _wHDateTime;
        /// <summary>
        /// Filled by FormStatisticsEAReportSelection1. Its dailyReport flag decides whether the
        /// compensation chart uses the form's own ten collections or the per-meter collections held
        /// in this object.
        /// </summary>
        private EnergyDataEA _energyData;
        /// <summary>
        /// Source of the cost view: tariff mode, unit prices, slice lists and totals.
        /// FillTabPageCost and GetUnitPrice only read it.
        /// </summary>
        private WrapperEnergy _wrapperEnergy;
        /// <summary>
        /// Text of the chosen import/export radio button, which FillTabPageCost appends in brackets
        /// to the cost label. It stays empty until then.
        /// </summary>
        private string importExport;

        // compensation report (FormStatisticsEAReportSelection1)
        private Dictionary<string, float> dataImportInductiveRate;
        private Dictionary<string, float> dataImportCapacitiveRate;
        private Dictionary<string, float> dataImportActive;
        private Dictionary<string, float> dataImportInductive;
        private Dictionary<string, float> dataImportCapacitive;
        private Dictionary<string, float> dataExportInductiveRate;
        private Dictionary<string, float> dataExportCapacitiveRate;
        private Dictionary<string, float> dataExportActive;
        private Dictionary<string, float> dataExportInductive;
        private Dictionary<string, float> dataExportCapacitive;

        // measurements (FormStatisticsEAReportSelection2, day paging)
        private Dictionary<string, float> dataVoltagePhase1;
        private Dictionary<string, float> dataVoltagePhase2;
        private Dictionary<string, float> dataVoltagePhase3;
        private Dictionary<string, float> dataCurrentPhase1;
        private Dictionary<string, float> dataCurrentPhase2;
        private Dictionary<string, float> dataCurrentPhase3;
        private Dictionary<string, float> dataActivePhase1;
        private Dictionary<string, float> dataActivePhase2;
        private Dictionary<string, float> dataActivePhase3;
        private Dictionary<string, float> dataReactivePhase1;
        private Dictionary<string, float> dataReactivePhase2;
        private Dictionary<string, float> dataReactivePhase3;

        // harmonics (FormStatisticsEAReportSelection4, record paging)
        private Dictionary<string, float> dataHarmonicVoltagePhase1;
        private Dictionary<string, float> dataHarmonicVoltagePhase2;
        private Dictionary<string, float> dataHarmonicVoltagePhase3;
        private Dictionary<string, float> dataHarmonicCurrentPhase1;
        private Dictionary<string, float> dataHarmonicCurrentPhase2;
        private Dictionary<string, float> dataHarmonicCurrentPhase3;
        private Dictionary<string, float> dataHarmonicRateVoltagePhase1;
        private Dictionary<string, float> dataHarmonicRateVoltagePhase2;
        private Dictionary<string, float> dataHarmonicRateVoltagePhase3;
        private Dictionary<string, float> dataHarmonicRateCurrentPhase1;
        private Dictionary<string, float> dataHarmonicRateCurrentPhase2;
        private Dictionary<string, float> dataHarmonicRateCurrentPhase3;

        /// <summary>
        /// Statistics window of one EA device; the device (and its database for the current year)
        /// is loaded from the master database by the id of the given record.
        /// </summary>
        public FormStatisticsEA_2(RecordDeviceDetail0 recordDeviceDetail0, RecordDeviceDetail1 recordDeviceDetail1, int language)
        {
            InitializeComponent();
            init0();
            init1();

            // Only the id of the first record builds the device; the second record supplies the
            // window title below.
            _deviceEA = new DeviceEA(recordDeviceDetail0.Id);
            _wDateTime = new WrapperDateTime();
            _wHDateTime = new WrapperHarmonicDateTime();
            _energyData = new EnergyDataEA();
            _wrapperEnergy = new WrapperEnergy();
            importExport = "";

            // These instances are handed to the selection dialogs and refilled by the paging
            // buttons, which empty them with Clear instead of replacing them, so every holder
            // keeps the same objects.
            dataImportInductiveRate = new Dictionary<string, float>();
            dataImportCapacitiveRate = new Dictionary<string, float>();
            dataImportActive = new Dictionary<string, float>();
            dataImportInductive = new Dictionary<string, float>();
            dataImportCapacitive = new Dictionary<string, float>();
            dataExportInductiveRate = new Dictionary<string, float>();
            dataExportCapacitiveRate = new Dictionary<string, float>();
            dataExportActive = new Dictionary<string, float>();
            dataExportInductive = new Dictionary<string, float>();
            dataExportCapacitive = new Dictionary<string, float>();

            dataVoltagePhase1 = new Dictionary<string, float>();
            dataVoltagePhase2 = new Dictionary<string, float>();
            dataVoltagePhase3 = new Dictionary<string, float>();
            dataCurrentPhase1 = new Dictionary<string, float>();
            dataCurrentPhase2 = new Dictionary<string, float>();
            dataCurrentPhase3 = new Dictionary<string, float>();
            dataActivePhase1 = new Dictionary<string, float>();
            dataActivePhase2 = new Dictionary<string, float>();
            dataActivePhase3 = new Dictionary<string, float>();
            dataReactivePhase1 = new Dictionary<string, float>();
            dataReactivePhase2 = new Dictionary<string, float>();
            dataReactivePhase3 = new Dictionary<string, float>();

            dataHarmonicVoltagePhase1 = new Dictionary<string, float>();
            dataHarmonicVoltagePhase2 = new Dictionary<string, float>();
            dataHarmonicVoltagePhase3 = new Dictionary<string, float>();
            dataHarmonicCurrentPhase1 = new Dictionary<string, float>();
            dataHarmonicCurrentPhase2 = new Dictionary<string, float>();
            dataHarmonicCurrentPhase3 = new Dictionary<string, float>();
            dataHarmonicRateVoltagePhase1 = new Dictionary<string, float>();
            dataHarmonicRateVoltagePhase2 = new Dictionary<string, float>();
            dataHarmonicRateVoltagePhase3 = new Dictionary<string, float>();
            dataHarmonicRateCurrentPhase1 = new Dictionary<string, float>();
            dataHarmonicRateCurrentPhase2 = new Dictionary<string, float>();
            dataHarmonicRateCurrentPhase3 = new Dictionary<string, float>();

            SetText();
            // The device description names the window; FormStatisticsEAPrint prints this title.
            this.Text = recordDeviceDetail1.Description;
        }

        /// <summary>
        /// Loads the pair whose part 1 is already in _wHDateTime.RecordHarmonics1EA into the twelve
        /// harmonic collections. Part 2 and a measurement record must exist at exactly the same
        /// time; if any piece is missing it returns early, leaving the collections as the caller
        /// left them (empty after ClearHarmonicsData) and Rh1Id unchanged. The collections must be
        /// empty on entry, because Dictionary.Add throws on a key already present and nothing here
        /// catches that.
        /// </summary>
        private void FillHarmonicsData()
        {
            // A null part 1, for instance when GetPreviousRecord or GetNextRecord found nothing,
            // leaves the view empty.
            if (this._wHDateTime.RecordHarmonics1EA == null)
            {
                return;
            }

            // y proceeds base date time of event harmonics part 1
            // trying to get record of event harmonics part 2 for coresponding base date time
            // event harmonics part 1 and event harmonics part 2 must have same base date time

            this._wHDateTime.RecordHarmonics2EA = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics2.GetRecordByTime(this._wHDateTime.RecordHarmonics1EA.Time);

            // Part 2 is looked up by the time of part 1; a null result leaves the view empty.
            if (this._wHDateTime.RecordHarmonics2EA == null)
            {
                return;
            }

            // checking do we have same base date time for both parts of event harmonics part 1 and 2
            // if we have

            if (DateTime.Compare(this._wHDateTime.RecordHarmonics1EA.Time, this._wHDateTime.RecordHarmonics2EA.Time) == 0)
            {
                // The measurement record at the same time supplies the transformer factors;
                // without it nothing is filled, since the current amplitudes need CTRF.
                RecordMeasurementsEA rma = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(this._wHDateTime.RecordHarmonics1EA.Time);

                if (rma == null)
                {
                    return;
                }

                // The factors come from the same two slots, with the same scaling, as in the day
                // paging loops: slot 0 times 0.1, and slot 1 unscaled.
                this._wHDateTime.VTRF = rma.Values32[0] * 0.1f;
                this._wHDateTime.CTRF = rma.Values32[1];

                // Time, Rh1Id and Rh2Id change only here, after a complete pair was found, so the
                // next paging click starts from the last pair that loaded.
                this._wHDateTime.Time = this._wHDateTime.RecordHarmonics1EA.Time;
                this._wHDateTime.Rh1Id = this._wHDateTime.RecordHarmonics1EA.RecordId;
                this._wHDateTime.Rh2Id = this._wHDateTime.RecordHarmonics2EA.RecordId;


                // The translated template gets (CIRCUIT) replaced by the record time.
                this.labelReportInfo4.Text = Language.getInstance().GetString("Table of harmonics in circuit: (CIRCUIT)").Replace("(CIRCUIT)", this._wHDateTime.Time.ToString("dd.MM.yyyy HH:mm:ss"));

                // Slots 0 to 95 of part 1 form six blocks of 16: voltage phases 1 to 3, then
                // current phases 1 to 3. The first slot of each block is not shown; its A0 entry
                // comes from slots 96 to 101, one per block. Example: i = 48 starts current phase
                // 1, so A0 = Values32[99] × CTRF × 0.001, and i = 53 gives key A5 from
                // Values32[53]. Indexes from 96 up match no block and add nothing.
                for (int i = 0; i < this._wHDateTime.RecordHarmonics1EA.Values32.Length; i++)
                {
                    if (i <= 15)
                    {
                        if (i == 0)
                        {
                            // Voltage amplitudes are scaled by 0.1 alone: a raw 2305 becomes
                            // 230.5.
                            this.dataHarmonicVoltagePhase1.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[96] * 0.1f);
                        }
                        else
                        {
                            this.dataHarmonicVoltagePhase1.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f);
                        }
                    }

                    if (i >= 16 && i <= 31)
                    {
                        if (i == 16)
                        {
                            this.dataHarmonicVoltagePhase2.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[97] * 0.1f);
                        }
                        else
                        {
                            this.dataHarmonicVoltagePhase2.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f);
                        }
                    }

                    if (i >= 32 && i <= 47)
                    {
                        if (i == 32)
                        {
                            this.dataHarmonicVoltagePhase3.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[98] * 0.1f);
                        }
                        else
                        {
                            this.dataHarmonicVoltagePhase3.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f);
                        }
                    }

                    if (i >= 48 && i <= 63)
                    {
                        if (i == 48)
                        {
                            // Current amplitudes also take CTRF: a raw 1500 with CTRF 40 gives
                            // 1500 × 40 × 0.001 = 60.
                            this.dataHarmonicCurrentPhase1.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[99] * this._wHDateTime.CTRF * 0.001f);
                        }
                        else
                        {
                            this.dataHarmonicCurrentPhase1.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * this._wHDateTime.CTRF * 0.001f);
                        }
                    }

                    if (i >= 64 && i <= 79)
                    {
                        if (i == 64)
                        {
                            this.dataHarmonicCurrentPhase2.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[100] * this._wHDateTime.CTRF * 0.001f);
                        }
                        else
                        {
                            this.dataHarmonicCurrentPhase2.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * this._wHDateTime.CTRF * 0.001f);
                        }
                    }

                    if (i >= 80 && i <= 95)
                    {
                        if (i == 80)
                        {
                            this.dataHarmonicCurrentPhase3.Add("A0", this._wHDateTime.RecordHarmonics1EA.Values32[101] * this._wHDateTime.CTRF * 0.001f);
                        }
                        else
                        {
                            this.dataHarmonicCurrentPhase3.Add(this.GetKey(i), this._wHDateTime.RecordHarmonics1EA.Values32[i] * this._wHDateTime.CTRF * 0.001f);
                        }
                    }
                }

                // Part 2 uses the same six blocks but keeps slot 0 of each block as its A0 entry.
                // Every value, voltage or current, is scaled by 0.1 alone into the rate
                // collections.
                for (int j = 0; j < this._wHDateTime.RecordHarmonics2EA.Values32.Length; j++)
                {
                    if (j <= 15)
                    {
                        this.dataHarmonicRateVoltagePhase1.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }

                    if (j >= 16 && j <= 31)
                    {
                        this.dataHarmonicRateVoltagePhase2.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }

                    if (j >= 32 && j <= 47)
                    {
                        this.dataHarmonicRateVoltagePhase3.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }

                    if (j >= 48 && j <= 63)
                    {
                        this.dataHarmonicRateCurrentPhase1.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }

                    if (j >= 64 && j <= 79)
                    {
                        this.dataHarmonicRateCurrentPhase2.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }

                    if (j >= 80 && j <= 95)
                    {
                        this.dataHarmonicRateCurrentPhase3.Add(this.GetKey(j), this._wHDateTime.RecordHarmonics2EA.Values32[j] * 0.1f);
                    }
                }
            }
        }

        /// <summary>
        /// Empties all twelve harmonic collections. It must come before FillHarmonicsData or the
        /// harmonic dialog, which add keys that would otherwise collide.
        /// </summary>
        private void ClearHarmonicsData ()
        {
            this.dataHarmonicVoltagePhase1.Clear();
            this.dataHarmonicVoltagePhase2.Clear();
            this.dataHarmonicVoltagePhase3.Clear();
            this.dataHarmonicCurrentPhase1.Clear();
            this.dataHarmonicCurrentPhase2.Clear();
            this.dataHarmonicCurrentPhase3.Clear();
            this.dataHarmonicRateVoltagePhase1.Clear();
            this.dataHarmonicRateVoltagePhase2.Clear();
            this.dataHarmonicRateVoltagePhase3.Clear();
            this.dataHarmonicRateCurrentPhase1.Clear();
            this.dataHarmonicRateCurrentPhase2.Clear();
            this.dataHarmonicRateCurrentPhase3.Clear();
        }

        /// <summary>
        /// Maps a slot index to its key by its place within a 16-slot block: 37 % 16 = 5 gives
        /// "A5". A negative index gives a negative remainder in C#, matches no case and returns the
        /// empty string.
        /// </summary>
        private string GetKey(int d)
        {
            string e;

            e = "";

            int i = d % 16;

            switch (i)
            {
                case 0:
                    e = "A0";
                    break;
                case 1:
                    e = "A1";
                    break;
                case 2:
                    e = "A2";
                    break;
                case 3:
                    e = "A3";
                    break;
                case 4:
                    e = "A4";
                    break;
                case 5:
                    e = "A5";
                    break;
                case 6:
                    e = "A6";
                    break;
                case 7:
                    e = "A7";
                    break;
                case 8:
                    e = "A8";
                    break;
                case 9:
                    e = "A9";
                    break;
                case 10:
                    e = "A10";
                    break;
                case 11:
                    e = "A11";
                    break;
                case 12:
                    e = "A12";
                    break;
                case 13:
                    e = "A13";
                    break;
                case 14:
                    e = "A14";
                    break;
                case 15:
                    e = "A15";
                    break;
            }

            return e;
        }

        /// <summary>
        /// Steps to the part 1 record before Rh1Id and redraws. The collections are emptied before
        /// the lookup. If the lookup fails (no earlier record, no matching part 2 or measurement),
        /// the views stay empty while Rh1Id still names the last complete pair.
        /// </summary>
        private void buttonHBack_Click (object d, System.EventArgs e)
        {
            // Without a current record id there is nothing to step from.
            if (this._wHDateTime.Rh1Id < 0)
            {
                return;
            }

            // FillHarmonicsData replaces this with the translated, time-stamped text only when a
            // complete pair loads.
            this.labelReportInfo4.Text = "Table of harmonics in circuit: ";

            this.ClearHarmonicsData();

            this._wHDateTime.RecordHarmonics1EA =
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics1.GetPreviousRecord(this._wHDateTime.Rh1Id);

            this.FillHarmonicsData();
            // All four handlers are called because each redraws only when its own button is
            // checked. With one button checked in each group, ShowHarmonics runs twice.
            this.radioButtonHarmonicRate_CheckedChanged(null, null);
            this.radioButtonHarmonicAmp_CheckedChanged(null, null);
            this.radioButtonHarmonicVoltage_CheckedChanged(null, null);
            this.radioButtonHarmonicAmper_CheckedChanged(null, null);
        }

        /// <summary>
        /// Mirrors buttonHBack_Click, stepping to the record after Rh1Id, and leaves the views
        /// empty in the same way when the lookup fails.
        /// </summary>
        private void buttonHNext_Click (object d, System.EventArgs e)
        {
            if (this._wHDateTime.Rh1Id < 0)
            {
                return;
            }

            this.labelReportInfo4.Text = "Table of harmonics in circuit: ";

            this.ClearHarmonicsData();

            this._wHDateTime.RecordHarmonics1EA =
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics1.GetNextRecord(this._wHDateTime.Rh1Id);

            this.FillHarmonicsData();
            this.radioButtonHarmonicRate_CheckedChanged(null, null);
            this.radioButtonHarmonicAmp_CheckedChanged(null, null);
            this.radioButtonHarmonicVoltage_CheckedChanged(null, null);
            this.radioButtonHarmonicAmper_CheckedChanged(null, null);
        }

        /// <summary>
        /// Binds chartVoltages to the phase voltages and chartCurrents to the phase currents;
        /// series 0, 1 and 2 of each chart are phases A, B and C. It acts only in the checked
        /// state, so the uncheck half of the uncheck/recheck toggle used elsewhere does nothing.
        /// </summary>
        private void radioButtonVoltageCurrent_CheckedChanged (object d, System.EventArgs e)
        {
            if (this.radioButtonVoltageCurrent.Checked)
            {
                this.chartArea3.AxisY.Title = Language.getInstance().GetString("Voltage") + " [V]";
                this.chartArea2.AxisY.Title = Language.getInstance().GetString("Current") + " [A]";

                this.series3.LegendText = "A";
                this.series4.LegendText = "B";
                this.series5.LegendText = "C";
                this.series6.LegendText = "A";
                this.series7.LegendText = "B";
                this.series8.LegendText = "C";

                this.chartVoltages.Series[0].Points.DataBindXY(this.dataVoltagePhase1.Keys, this.dataVoltagePhase1.Values);
                this.chartVoltages.Series[1].Points.DataBindXY(this.dataVoltagePhase2.Keys, this.dataVoltagePhase2.Values);
                this.chartVoltages.Series[2].Points.DataBindXY(this.dataVoltagePhase3.Keys, this.dataVoltagePhase3.Values);

                this.chartCurrents.Series[0].Points.DataBindXY(this.dataCurrentPhase1.Keys, this.dataCurrentPhase1.Values);
                this.chartCurrents.Series[1].Points.DataBindXY(this.dataCurrentPhase2.Keys, this.dataCurrentPhase2.Values);
                this.chartCurrents.Series[2].Points.DataBindXY(this.dataCurrentPhase3.Keys, this.dataCurrentPhase3.Values);
            }
        }

        /// <summary>
        /// Uses the same two charts and series for per-phase active and reactive power; only the
        /// axis titles and the bound collections differ from the voltage/current view.
        /// </summary>
        private void radioButtonActiveReactive_CheckedChanged(object d, System.EventArgs e)
        {
            if (this.radioButtonActivePowerReactivePower.Checked)
            {
                this.chartArea3.AxisY.Title = Language.getInstance().GetString("Active power") + " [kW]";
                this.chartArea2.AxisY.Title = Language.getInstance().GetString("Reactive power") + " [kvar]";

                this.series3.LegendText = "A";
                this.series4.LegendText = "B";
                this.series5.LegendText = "C";
                this.series6.LegendText = "A";
                this.series7.LegendText = "B";
                this.series8.LegendText = "C";

                this.chartVoltages.Series[0].Points.DataBindXY(this.dataActivePhase1.Keys, this.dataActivePhase1.Values);
                this.chartVoltages.Series[1].Points.DataBindXY(this.dataActivePhase2.Keys, this.dataActivePhase2.Values);
                this.chartVoltages.Series[2].Points.DataBindXY(this.dataActivePhase3.Keys, this.dataActivePhase3.Values);
                this.chartCurrents.Series[0].Points.DataBindXY(this.dataReactivePhase1.Keys, this.dataReactivePhase1.Values);
                this.chartCurrents.Series[1].Points.DataBindXY(this.dataReactivePhase2.Keys, this.dataReactivePhase2.Values);
                this.chartCurrents.Series[2].Points.DataBindXY(this.dataReactivePhase3.Keys, this.dataReactivePhase3.Values);
            }
        }

        /// <summary>
        /// Moves the daily measurement window one day back, reloads the twelve measurement
        /// collections from that year's device database file, then rebinds through the
        /// voltage/current view. Only a daily report can be paged.
        /// </summary>
        private void buttonBack_Click(object d, System.EventArgs e)
        {
            if (!this._wDateTime.IsDailyReport)
            {
                return;
            }

            // The collections are emptied before any lookup. If the file record or the list is
            // missing, they stay empty and the dates stay shifted, but the charts keep their old
            // points because the rebinding at the end is not reached.
            this.dataVoltagePhase1.Clear();
            this.dataVoltagePhase2.Clear();
            this.dataVoltagePhase3.Clear();
            this.dataCurrentPhase1.Clear();
            this.dataCurrentPhase2.Clear();
            this.dataCurrentPhase3.Clear();
            this.dataActivePhase1.Clear();
            this.dataActivePhase2.Clear();
            this.dataActivePhase3.Clear();
            this.dataReactivePhase1.Clear();
            this.dataReactivePhase2.Clear();
            this.dataReactivePhase3.Clear();

            // Start and End move together, keeping the window length; the label shows the new
            // Start date.
            this._wDateTime.Start = this._wDateTime.Start.AddDays(-1);
            this._wDateTime.End = this._wDateTime.End.AddDays(-1);

            this.labelReportInfo2.Text =
                Language.getInstance().GetString("Table of daily instantaneous measurements for PCC: (PCC)")
                .Replace("(PCC)", this._wDateTime.Start.ToString("dd.MM.yyyy"));

            // The file is picked by the year of the new Start, so stepping back from the first day
            // of a year needs the previous year's file record.
            RecordDeviceDatabaseFile recordDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(
                this._deviceEA.Info.rdd0.Id, this._wDateTime.Start.Year);

            if (recordDatabaseFile == null)
            {
                MessageBox.Show(
                    Language.getInstance().GetString("Record for device database file is not found!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(recordDatabaseFile);
            // SetDatabase, just above, points the device object at that file before GetRecords
            // reads the window. The harmonic paging queries through this same device object.
            List<RecordMeasurementsEA> recordMeasuremetsEAList =
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecords(
                    this._wDateTime.Start, this._wDateTime.End);

            if (recordMeasuremetsEAList == null)
            {
                return;
            }

            // The factors are read again from each record, so records of one day with different
            // transformer settings are each scaled by their own.
            float vtrf, ctrf;

            foreach (RecordMeasurementsEA recordMeasurementsEA in recordMeasuremetsEAList)
            {
                // Example: Values32[0] = 10 gives vtrf 1.0, and voltage slot 3 = 2300 gives 2300 ×
                // 1.0 × 0.1 = 230. Current slot 6 = 1500 with ctrf 40 gives 60, and power slot 9 =
                // 5000 gives 5000 × 40 × 1.0 × 0.001 = 200. An exception, such as a repeated
                // minute key from Add or a short Values32, is logged with code 160 and skips only
                // the rest of that record; any adds already done for it stay.
                try
                {
                    vtrf = recordMeasurementsEA.Values32[0] * 0.1f;
                    ctrf = recordMeasurementsEA.Values32[1];
                    this.dataVoltagePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[3] * vtrf * 0.1f);
                    this.dataVoltagePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[4] * vtrf * 0.1f);
                    this.dataVoltagePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[5] * vtrf * 0.1f);
                    this.dataCurrentPhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[6] * ctrf * 0.001f);
                    this.dataCurrentPhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[7] * ctrf * 0.001f);
                    this.dataCurrentPhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[8] * ctrf * 0.001f);
                    this.dataActivePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[9] * ctrf * vtrf * 0.001f);
                    this.dataActivePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[10] * ctrf * vtrf * 0.001f);
                    this.dataActivePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[11] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[12] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[13] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[14] * ctrf * vtrf * 0.001f);
                }
                catch (Exception exc)
                {
                    Logger.getInstance().Error(this._deviceEA.Info.rdd0.Id,
                        "160",
                        "Formula - execution error!", exc.Message);
                }
            }

            // Unchecking and rechecking makes the CheckedChanged handler rebind, always to the
            // voltage/current view, even if active/reactive was showing.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        /// <summary>
        /// Same as buttonBack_Click, one day forward; formula errors are logged with code 161.
        /// </summary>
        private void buttonNext_Click (object d, System.EventArgs e)
        {
            if (!this._wDateTime.IsDailyReport)
            {
                return;
            }

            this.dataVoltagePhase1.Clear();
            this.dataVoltagePhase2.Clear();
            this.dataVoltagePhase3.Clear();
            this.dataCurrentPhase1.Clear();
            this.dataCurrentPhase2.Clear();
            this.dataCurrentPhase3.Clear();
            this.dataActivePhase1.Clear();
            this.dataActivePhase2.Clear();
            this.dataActivePhase3.Clear();
            this.dataReactivePhase1.Clear();
            this.dataReactivePhase2.Clear();
            this.dataReactivePhase3.Clear();

            this._wDateTime.Start = this._wDateTime.Start.AddDays(1);
            this._wDateTime.End = this._wDateTime.End.AddDays(1);

            this.labelReportInfo2.Text =
                Language.getInstance().GetString("Table of daily instantaneous measurements for PCC: (PCC)")
                .Replace("(PCC)", this._wDateTime.Start.ToString("dd.MM.yyyy"));

            RecordDeviceDatabaseFile recordDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(
                this._deviceEA.Info.rdd0.Id, this._wDateTime.Start.Year);

            if (recordDatabaseFile == null)
            {
                MessageBox.Show(
                    Language.getInstance().GetString("Record for device database file is not found!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(recordDatabaseFile);
            List<RecordMeasurementsEA> recordMeasuremetsEAList = 
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecords(
                    this._wDateTime.Start, this._wDateTime.End);

            if (recordMeasuremetsEAList == null)
            {
                return;
            }

            float vtrf, ctrf;

            foreach (RecordMeasurementsEA recordMeasurementsEA in recordMeasuremetsEAList)
            {
                try
                {
                    vtrf = recordMeasurementsEA.Values32[0] * 0.1f;
                    ctrf = recordMeasurementsEA.Values32[1];
                    this.dataVoltagePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[3] * vtrf * 0.1f);
                    this.dataVoltagePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[4] * vtrf * 0.1f);
                    this.dataVoltagePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[5] * vtrf * 0.1f);
                    this.dataCurrentPhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[6] * ctrf * 0.001f);
                    this.dataCurrentPhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[7] * ctrf * 0.001f);
                    this.dataCurrentPhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[8] * ctrf * 0.001f);
                    this.dataActivePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[9] * ctrf * vtrf * 0.001f);
                    this.dataActivePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[10] * ctrf * vtrf * 0.001f);
                    this.dataActivePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[11] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase1.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[12] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase2.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[13] * ctrf * vtrf * 0.001f);
                    this.dataReactivePhase3.Add(recordMeasurementsEA.Time.ToString("dd.MM.yyyy HH:mm"), recordMeasurementsEA.Values32[14] * ctrf * vtrf * 0.001f);
                }
                catch (Exception exc)
                {
                    Logger.getInstance().Error(this._deviceEA.Info.rdd0.Id,
                        "161",
                        "Formula - execution error!", exc.Message);
                }
            }

            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        private void linkLabelDocumentReport_LinkClicked (object d, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The document report opens only for a window with Start strictly before End, as set
            // by the measurement dialog or the day paging.
            if (this._wDateTime.Start >= this._wDateTime.End)
            {
                return;
            }

            FormReportEA fr = new FormReportEA(this._wDateTime.Start, this._wDateTime.End, this._deviceEA);

            fr.ShowDialog();
        }

        /// <summary>
        /// In any state other than minimized the cost view is laid out again, so a minimized form
        /// does no layout work.
        /// </summary>
        private void FormStatisticsEA_2_Resize (object d, System.EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            if (this.WindowState == FormWindowState.Maximized)
            {
                this.ResizeTabPagePrice();
            }
            else
            {
                this.ResizeTabPagePrice();
            }
        }

        /// <summary>
        /// Runs the compensation selection dialog, then rebuilds the compensation chart from what
        /// it filled.
        /// </summary>
        private void linkLabelCreateReport1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog fills the grid, the label, _energyData and the ten collections in place.
            FormStatisticsEAReportSelection1 formSelection = new FormStatisticsEAReportSelection1(this._deviceEA, this.labelReportInfo1,
                this.dataGridViewCompensation, this._energyData,
                this.dataImportInductiveRate, this.dataImportCapacitiveRate, this.dataImportActive, this.dataImportInductive, this.dataImportCapacitive,
                this.dataExportInductiveRate, this.dataExportCapacitiveRate, this.dataExportActive, this.dataExportInductive, this.dataExportCapacitive);
            // ShowDialog blocks until the dialog closes, so the code below sees the filled data.
            formSelection.ShowDialog();

            // Meter selection and day paging belong to the daily report only.
            this.panelCounterSelection.Visible = this._energyData.dailyReport;
            // Each new report resets the compensation chart to the 3D style.
            this.radioButton3D.Checked = true;
            // Setting Checked to the value it already has raises no CheckedChanged. So when the
            // wanted button is already checked, its handler is called directly; otherwise checking
            // it fires the handler. Daily reports start on the consumed view, others on import
            // active/inductive/capacitive.
            if (this._energyData.dailyReport)
            {
                if (this.radioButtonConsumed.Checked)
                    this.radioButtonConsumed_CheckedChanged(null, null);
                else
                    this.radioButtonConsumed.Checked = true;
            }
            else if (this.radioButtonImportActiveInductiveCapacitive.Checked)
            {
                this.radioButtonActiveInductiveCapacitive_CheckedChanged(null, null);
            }
            else
            {
                this.radioButtonImportActiveInductiveCapacitive.Checked = true;
            }
        }

        /// <summary>
        /// The ten collections shown by the compensation chart, in the order import active,
        /// inductive, capacitive, inductive rate, capacitive rate, then the same five for export.
        /// A daily report shows the day collections of the selected meter.
        /// </summary>
        private Dictionary<string, float>[] GetCompensationData()
        {
            // The tests run in this order: computer meter relative, computer meter, device meter
            // relative, device meter, else consumed; checkBoxRelative does not matter for the
            // consumed view. Example: with the device meter checked and relative unchecked, the
            // first three tests fail and the device meter arrays are returned.
            EnergyDataEA d = this._energyData;
            // For a non-daily report the form's own collections are used, whatever meter button is
            // set.
            if (!d.dailyReport)
                return new Dictionary<string, float>[] { dataImportActive, dataImportInductive, dataImportCapacitive, dataImportInductiveRate, dataImportCapacitiveRate,
                    dataExportActive, dataExportInductive, dataExportCapacitive, dataExportInductiveRate, dataExportCapacitiveRate };
            if (this.radioButtonComputerMeter.Checked && this.checkBoxRelative.Checked)
                return new Dictionary<string, float>[] { d.dataComputerMeterRelativeImportActive, d.dataComputerMeterRelativeImportInductive, d.dataComputerMeterRelativeImportCapacitive, d.dataComputerMeterRelativeImportInductiveRate, d.dataComputerMeterRelativeImportCapacitiveRate,
                    d.dataComputerMeterRelativeExportActive, d.dataComputerMeterRelativeExportInductive, d.dataComputerMeterRelativeExportCapacitive, d.dataComputerMeterRelativeExportInductiveRate, d.dataComputerMeterRelativeExportCapacitiveRate };
            if (this.radioButtonComputerMeter.Checked)
                return new Dictionary<string, float>[] { d.dataComputerMeterImportActive, d.dataComputerMeterImportInductive, d.dataComputerMeterImportCapacitive, d.dataComputerMeterImportInductiveRate, d.dataComputerMeterImportCapacitiveRate,
                    d.dataComputerMeterExportActive, d.dataComputerMeterExportInductive, d.dataComputerMeterExportCapacitive, d.dataComputerMeterExportInductiveRate, d.dataComputerMeterExportCapacitiveRate };
            if (this.radioButtonDeviceMeter.Checked && this.checkBoxRelative.Checked)
                return new Dictionary<string, float>[] { d.dataDeviceMeterRelativeImportActive, d.dataDeviceMeterRelativeImportInductive, d.dataDeviceMeterRelativeImportCapacitive, d.dataDeviceMeterRelativeImportInductiveRate, d.dataDeviceMeterRelativeImportCapacitiveRate,
                    d.dataDeviceMeterRelativeExportActive, d.dataDeviceMeterRelativeExportInductive, d.dataDeviceMeterRelativeExportCapacitive, d.dataDeviceMeterRelativeExportInductiveRate, d.dataDeviceMeterRelativeExportCapacitiveRate };
            if (this.radioButtonDeviceMeter.Checked)
                return new Dictionary<string, float>[] { d.dataDeviceMeterImportActive, d.dataDeviceMeterImportInductive, d.dataDeviceMeterImportCapacitive, d.dataDeviceMeterImportInductiveRate, d.dataDeviceMeterImportCapacitiveRate,
                    d.dataDeviceMeterExportActive, d.dataDeviceMeterExportInductive, d.dataDeviceMeterExportCapacitive, d.dataDeviceMeterExportInductiveRate, d.dataDeviceMeterExportCapacitiveRate };
            return new Dictionary<string, float>[] { d.dataConsumedImportActive, d.dataConsumedImportInductive, d.dataConsumedImportCapacitive, d.dataConsumedImportInductiveRate, d.dataConsumedImportCapacitiveRate,
                d.dataConsumedExportActive, d.dataConsumedExportInductive, d.dataConsumedExportCapacitive, d.dataConsumedExportInductiveRate, d.dataConsumedExportCapacitiveRate };
        }

        /// <summary>
        /// Rebinds chart1 to the import (offset 0) or export (offset 5) collections: three column
        /// series for active/inductive/capacitive, or two for the inductive/capacitive rates.
        /// </summary>
        private void ShowCompensationChart(int offset, bool rate)
        {
            // The offset relies on the index layout of GetCompensationData: 0 to 4 import, 5 to 9
            // export.
            Dictionary<string, float>[] data = this.GetCompensationData();
            string direction = Language.getInstance().GetString(offset == 0 ? "Import" : "Export");

            // Series are removed from the chart but kept as fields, so each view adds back only
            // those it needs; series0 stays out of the rate view.
            this.chart1.Series.Clear();
            this.series0.Points.Clear();
            this.series1.Points.Clear();
            this.series2.Points.Clear();
            this.series0.ChartType = SeriesChartType.Column;
            this.series1.ChartType = SeriesChartType.Column;
            this.series2.ChartType = SeriesChartType.Column;
            // The rate view plots percentages with series1 and series2 only; the energy view uses
            // all three with a kWh axis.
            if (rate)
            {
                this.chartArea1.AxisY.Title = "%";
                this.series1.LegendText = direction + ": " + Language.getInstance().GetString("InductiveRate");
                this.series2.LegendText = direction + ": " + Language.getInstance().GetString("CapacitiveRate");
                this.chart1.Series.Add(this.series1);
                this.chart1.Series.Add(this.series2);
                // Example: offset 5 with rate binds series1 to data[8] (export inductive rate) and
                // series2 to data[9] (export capacitive rate).
                this.series1.Points.DataBindXY(data[offset + 3].Keys, data[offset + 3].Values);
                this.series2.Points.DataBindXY(data[offset + 4].Keys, data[offset + 4].Values);
            }
            else
            {
                this.chartArea1.AxisY.Title = "[kWh]";
                this.series0.LegendText = direction + ": " + Language.getInstance().GetString("Active");
                this.series1.LegendText = direction + ": " + Language.getInstance().GetString("Inductive");
                this.series2.LegendText = direction + ": " + Language.getInstance().GetString("Capacitive");
                this.chart1.Series.Add(this.series0);
                this.chart1.Series.Add(this.series1);
                this.chart1.Series.Add(this.series2);
                this.series0.Points.DataBindXY(data[offset].Keys, data[offset].Values);
                this.series1.Points.DataBindXY(data[offset + 1].Keys, data[offset + 1].Values);
                this.series2.Points.DataBindXY(data[offset + 2].Keys, data[offset + 2].Values);
            }
        }

        /// <summary>
        /// Each of these four handlers redraws only in its checked state, so the uncheck event of
        /// the button selected before does nothing.
        /// </summary>
        private void radioButtonActiveInductiveCapacitive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonImportActiveInductiveCapacitive.Checked)
                this.ShowCompensationChart(0, false);
        }

        private void radioButtonInductiveCapacitiveRate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonImportInductiveCapacitiveRate.Checked)
                this.ShowCompensationChart(0, true);
        }

        private void radioButtonExportActiveInductiveCapacitive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonExportActiveInductiveCapacitive.Checked)
                this.ShowCompensationChart(5, false);
        }

        private void radioButtonExportInductiveCapacitiveRate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonExportInductiveCapacitiveRate.Checked)
                this.ShowCompensationChart(5, true);
        }

        /// <summary>
        /// Import active against export active energy, two column series.
        /// </summary>
        private void radioButtonImportExportActive_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonImportExportActive.Checked)
                return;

            // Pairs data[0] with data[5], so import and export active energy stand side by side;
            // series2 is left out.
            Dictionary<string, float>[] data = this.GetCompensationData();
            this.chartArea1.AxisY.Title = "[kWh]";
            this.chart1.Series.Clear();
            this.series0.Points.Clear();
            this.series1.Points.Clear();
            this.series0.ChartType = SeriesChartType.Column;
            this.series1.ChartType = SeriesChartType.Column;
            this.series0.LegendText = Language.getInstance().GetString("Import") + ": " + Language.getInstance().GetString("Active");
            this.series1.LegendText = Language.getInstance().GetString("Export") + ": " + Language.getInstance().GetString("Active");
            this.chart1.Series.Add(this.series0);
            this.chart1.Series.Add(this.series1);
            this.series0.Points.DataBindXY(data[0].Keys, data[0].Values);
            this.series1.Points.DataBindXY(data[5].Keys, data[5].Values);
        }

        /// <summary>
        /// The 2D and 3D buttons only switch Enable3D of the compensation chart area; the bound
        /// data is untouched.
        /// </summary>
        private void radioButton2D_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton2D.Checked)
                this.chartArea1.Area3DStyle.Enable3D = false;
        }

        private void radioButton3D_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton3D.Checked)
                this.chartArea1.Area3DStyle.Enable3D = true;
        }

        private void linkLabelCreateReport2_Click(object sender, EventArgs e)
        {
            FormStatisticsEAReportSelection2 formSelection = new FormStatisticsEAReportSelection2(this._deviceEA, this.labelReportInfo2,
                this.dataVoltagePhase1, this.dataVoltagePhase2, this.dataVoltagePhase3,
                this.dataCurrentPhase1, this.dataCurrentPhase2, this.dataCurrentPhase3,
                this.dataActivePhase1, this.dataActivePhase2, this.dataActivePhase3,
                this.dataReactivePhase1, this.dataReactivePhase2, this.dataReactivePhase3, this._wDateTime);
            // The dialog fills the twelve measurement collections and _wDateTime in place before
            // this returns.
            formSelection.ShowDialog();

            // Unchecking and checking again rebinds both charts even when voltage/current was
            // already selected.
            this.radioButtonVoltageCurrent.Checked = false;
            this.radioButtonVoltageCurrent.Checked = true;
            // Day paging is offered only for a daily report, matching the guard in
            // buttonBack_Click and buttonNext_Click.
            this.panelDayIterator.Visible = this._wDateTime.IsDailyReport;
        }

        /// <summary>
        /// Tooltip with series name, date and value for the voltage chart, as chartCurrents_MouseMove.
        /// </summary>
        private void chartVoltages_MouseMove(object sender, MouseEventArgs e)
        {
            // RemoveAll drops the previous tooltip, so only the point under the cursor is
            // described. The tooltip appears 15 pixels above the cursor for 1000 ms.
            ToolTip tooltip = this.chartToolTip;
            tooltip.RemoveAll();
            // Only data points are hit-tested. The format gives two decimals with group
            // separators, for example 12345.678 shows as 12,345.68 under a culture that groups
            // with commas.
            foreach (HitTestResult result in this.chartVoltages.HitTest(e.X, e.Y, false, new ChartElementType[] { ChartElementType.DataPoint }))
            {
                DataPoint point = result.Object as DataPoint;
                if (result.ChartElementType == ChartElementType.DataPoint && point != null)
                {
                    tooltip.Show(point.LegendText + "\nTarih: " + point.AxisLabel + "\nDeger: " + String.Format("{0:###,###,###,##0.00}", point.YValues[0]), this.chartVoltages, e.X, e.Y - 15, 1000);
                }
            }
        }

        private void linkLabelCreateReport4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog adds to the twelve collections, so they are emptied first.
            this.ClearHarmonicsData();
            FormStatisticsEAReportSelection4 formSelection = new FormStatisticsEAReportSelection4(this._deviceEA, this.labelReportInfo4,
                this.dataHarmonicVoltagePhase1, this.dataHarmonicVoltagePhase2, this.dataHarmonicVoltagePhase3,
                this.dataHarmonicCurrentPhase1, this.dataHarmonicCurrentPhase2, this.dataHarmonicCurrentPhase3,
                this.dataHarmonicRateVoltagePhase1, this.dataHarmonicRateVoltagePhase2, this.dataHarmonicRateVoltagePhase3,
                this.dataHarmonicRateCurrentPhase1, this.dataHarmonicRateCurrentPhase2, this.dataHarmonicRateCurrentPhase3, this._wHDateTime);
            formSelection.ShowDialog();

            // The same four-handler redraw as in the harmonic paging buttons.
            this.radioButtonHarmonicRate_CheckedChanged(null, null);
            this.radioButtonHarmonicAmp_CheckedChanged(null, null);
            this.radioButtonHarmonicVoltage_CheckedChanged(null, null);
            this.radioButtonHarmonicAmper_CheckedChanged(null, null);
        }

        /// <summary>
        /// Each harmonic handler redraws only in its checked state, so the two groups can be
        /// switched independently.
        /// </summary>
        private void radioButtonHarmonicRate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonHarmonicRate.Checked)
                this.ShowHarmonics();
        }

        private void radioButtonHarmonicAmp_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonHarmonicAmp.Checked)
                this.ShowHarmonics();
        }

        private void radioButtonHarmonicVoltage_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonHarmonicVoltage.Checked)
                this.ShowHarmonics();
        }

        private void radioButtonHarmonicAmper_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonHarmonicAmper.Checked)
                this.ShowHarmonics();
        }

        /// <summary>
        /// Rate or amplitude (groupBox4) selects what the text boxes and the chart show; voltage or
        /// current (groupBox8) selects which of the two the chart shows, one series per phase.
        /// </summary>
        private void ShowHarmonics()
        {
            // The text boxes show rates or amplitudes according to this button, but the THD figure
            // is always computed from the amplitudes.
            bool rate = this.radioButtonHarmonicRate.Checked;
            Dictionary<string, float>[] voltage = { dataHarmonicVoltagePhase1, dataHarmonicVoltagePhase2, dataHarmonicVoltagePhase3 };
            Dictionary<string, float>[] current = { dataHarmonicCurrentPhase1, dataHarmonicCurrentPhase2, dataHarmonicCurrentPhase3 };
            Dictionary<string, float>[] rateVoltage = { dataHarmonicRateVoltagePhase1, dataHarmonicRateVoltagePhase2, dataHarmonicRateVoltagePhase3 };
            Dictionary<string, float>[] rateCurrent = { dataHarmonicRateCurrentPhase1, dataHarmonicRateCurrentPhase2, dataHarmonicRateCurrentPhase3 };

            this.FillHarmonicTextBoxes(this.voltageGroupBox, "hdv", "Thdv", rate ? rateVoltage : voltage, voltage);
            this.FillHarmonicTextBoxes(this.currentGroupBox, "hdc", "Thdc", rate ? rateCurrent : current, current);

            // Example: current with rate gives the rate current collections and a % axis; voltage
            // with amplitude gives the voltage amplitudes and a [V] axis.
            Dictionary<string, float>[] shown = this.radioButtonHarmonicVoltage.Checked ? (rate ? rateVoltage : voltage) : (rate ? rateCurrent : current);
            this.chartHarmonics.ChartAreas[0].AxisY.Title = rate ? "%" : (this.radioButtonHarmonicVoltage.Checked ? "[V]" : "[A]");
            // Series are bound by position, series 0 to 2 being phases 1 to 3, so chartHarmonics
            // needs at least three series.
            for (int phase = 0; phase < 3; phase++)
            {
                this.chartHarmonics.Series[phase].Points.DataBindXY(shown[phase].Keys, shown[phase].Values);
            }
        }

        /// <summary>
        /// The n-th value of a phase collection is the harmonic of order 2n+1 (box prefix + "01",
        /// "03" ... "31" + "P" + phase). THD is the root sum square of orders 3 to 31 over the
        /// fundamental, in percent, taken from the amplitudes.
        /// </summary>
        private void FillHarmonicTextBoxes(GroupBox box, string prefix, string thdPrefix, Dictionary<string, float>[] shown, Dictionary<string, float>[] amplitudes)
        {
            // The sixteen order boxes and the THD box of a phase are blanked first, so a phase
            // with fewer values, or none, shows blanks instead of stale numbers.
            for (int phase = 0; phase < 3; phase++)
            {
                string suffix = "P" + (phase + 1).ToString();
                for (int order = 1; order <= 31; order += 2)
                    box.Controls[prefix + order.ToString("00") + suffix].Text = "";
                box.Controls[thdPrefix + suffix].Text = "";

                int n = 0;
                // Relies on the values coming back in insertion order: the A0 entry lands in box
                // 01, A1 in 03 and A15 in 31. FillHarmonicsData adds at most 16 values per
                // collection, matching orders 01 to 31.
                foreach (float value in shown[phase].Values)
                {
                    box.Controls[prefix + (2 * n + 1).ToString("00") + suffix].Text = value.ToString("0.##");
                    n++;
                }

                // THD stays blank for an empty phase or a zero fundamental, which avoids dividing
                // by zero. Example: amplitudes 230, 6 and 4, the rest zero, give √(36 + 16) =
                // 7.21, and 7.21 / 230 × 100 shows as 3.14.
                List<float> a = new List<float>(amplitudes[phase].Values);
                if (a.Count > 0 && a[0] != 0f)
                {
                    double sum = 0;
                    for (int j = 1; j < a.Count; j++)
                        sum += a[j] * a[j];
                    box.Controls[thdPrefix + suffix].Text = (Math.Sqrt(sum) / a[0] * 100.0).ToString("0.##");
                }
            }
        }

        /// <summary>
        /// Called by FormStatisticsEAReportSelection5 once a cost report exists.
        /// </summary>
        public void enableradiobuttons()
        {
            // These are the buttons whose text FillTabPageCost shows for index 0, 3 and 6.
            this.radioButtonImport.Enabled = true;
            this.radioButtonExport.Enabled = true;
            this.radioButtonImportExport.Enabled = true;
        }

        private void ClearTabPageCost()
        {
            // Empties both grids and the one chart series. FillTabPageCost only appends, so this
            // must run before each refill.
            this.dataGridViewCost1.Rows.Clear();
            this.dataGridViewCost2.Rows.Clear();
            this.chartEnergy.Series[0].Points.Clear();
        }

        /// <summary>
        /// Unit price of a tariff period (0 day, 1 peak, 2 night) or of the single tariff; the
        /// prices are entered scaled by 100, as FormStatisticsEAPrint reads them.
        /// </summary>
        private double GetUnitPrice(int timeFrame)
        {
            // Tariff 0 ignores the time frame. Example: DayPrice 150 gives 1.50 per unit; any time
            // frame other than 0 or 1 takes the night price.
            if (this._wrapperEnergy.Tariff == 0)
                return this._wrapperEnergy.OneTimePrice * 0.01;
            if (timeFrame == 0)
                return this._wrapperEnergy.DayPrice * 0.01;
            if (timeFrame == 1)
                return this._wrapperEnergy.PuantPrice * 0.01;
            return this._wrapperEnergy.NightPrice * 0.01;
        }

        /// <summary>
        /// First start counter and last end counter of the slices that had records (timeFrame -1:
        /// all slices).
        /// </summary>
        private double[] GetCounters(List<EnergyInfo> list, int timeFrame)
        {
            // Slices with RecordInfo 0 are skipped. Of the rest, the start counter of the first
            // and the end counter of the last in list order are kept; with no matching slice both
            // stay 0.
            double[] counters = new double[2];
            bool first = true;
            foreach (EnergyInfo info in list)
            {
                if (info.RecordInfo == 0 || (timeFrame >= 0 && info.TimeFrame != timeFrame))
                    continue;
                if (first)
                    counters[0] = info.StartEnergyCounter;
                counters[1] = info.EndEnergyCounter;
                first = false;
            }
            return counters;
        }

        /// <summary>
        /// Fills the cost tab from _wrapperEnergy. index selects the energies: 0 import, 3 export,
        /// 6 import + export (the columns of TotalEnergiesFor1Tariff/For3Tariff: active, inductive,
        /// capacitive). dataGridViewCost1 lists the slices, dataGridViewCost2 the totals: one row
        /// for the single tariff, or day, peak, night and total rows, as FormStatisticsEAPrint
        /// reads them.
        /// </summary>
        private void FillTabPageCost(int index)
        {
            List<EnergyInfo> list;
            // Only 0 and 3 are tested; any other index, 6 included, uses the import + export list.
            if (index == 0)
            {
                list = this._wrapperEnergy.EnergyImportList;
                this.importExport = this.radioButtonImport.Text;
            }
            else if (index == 3)
            {
                list = this._wrapperEnergy.EnergyExportList;
                this.importExport = this.radioButtonExport.Text;
            }
            else
            {
                list = this._wrapperEnergy.EnergyImportExportList;
                this.importExport = this.radioButtonImportExport.Text;
            }

            // buttonSave_Click writes this label into the first line of the CSV.
            this.labelReportInfo5.Text = this._wrapperEnergy.Title + " " + this._wrapperEnergy.StartDateTime.ToString("dd.MM.yyyy HH:mm") + " - " + this._wrapperEnergy.EndDateTime.ToString("dd.MM.yyyy HH:mm") + " (" + this.importExport + ")";

            // One row per slice, with cost = value × unit price of the slice's own time frame,
            // rounded to 2 places; for example 120.4 at 1.50 gives 180.60. The chart gets the same
            // values as points.
            foreach (EnergyInfo info in list)
            {
                this.dataGridViewCost1.Rows.Add(info.TimeInfo, info.Value, Math.Round(info.Value * this.GetUnitPrice(info.TimeFrame), 2),
                    info.Value2, info.Value3, info.StartEnergyCounter, info.EndEnergyCounter);
                this.chartEnergy.Series[0].Points.AddXY(info.TimeInfo, info.Value);
            }

            double[] counters;
            if (this._wrapperEnergy.Tariff == 0)
            {
                // Single tariff: one row for the whole report, whose columns index, index+1 and
                // index+2 of the totals are active, inductive and capacitive.
                double[] totals = this._wrapperEnergy.TotalEnergiesFor1Tariff;
                counters = this.GetCounters(list, -1);
                this.dataGridViewCost2.Rows.Add(this._wrapperEnergy.StartDateTime.ToString("dd/MM/yyyy") + " - " + this._wrapperEnergy.EndDateTime.ToString("dd/MM/yyyy"),
                    totals[index], Math.Round(totals[index] * this.GetUnitPrice(0), 2), totals[index + 1], totals[index + 2], counters[0], counters[1]);
            }
            else
            {
                double[,] totals = this._wrapperEnergy.TotalEnergiesFor3Tariff;
                // Three tariffs: rows for day, peak and night (t = 0, 1, 2), labelled by the
                // FormStatisticsEAReportSelection55_1 to _3 strings, each with the counters of its
                // own slices. The total row reads row 3 of the totals for energy but sums the
                // period costs already rounded, so its cost matches the rows above; for example
                // 180.60 + 45.25 + 30.10 = 255.95.
                double totalCost = 0;
                for (int t = 0; t < 3; t++)
                {
                    double cost = Math.Round(totals[t, index] * this.GetUnitPrice(t), 2);
                    totalCost += cost;
                    counters = this.GetCounters(list, t);
                    this.dataGridViewCost2.Rows.Add(Language.getInstance().GetString("FormStatisticsEAReportSelection55_" + (t + 1).ToString()),
                        totals[t, index], cost, totals[t, index + 1], totals[t, index + 2], counters[0], counters[1]);
                }
                counters = this.GetCounters(list, -1);
                this.dataGridViewCost2.Rows.Add(Language.getInstance().GetString("Total"),
                    totals[3, index], Math.Round(totalCost, 2), totals[3, index + 1], totals[3, index + 2], counters[0], counters[1]);
            }
            // Layout is refreshed once the grids hold their rows.
            this.ResizeTabPagePrice();
        }

        /// <summary>
        /// Writes both cost grids to a ;-separated CSV file chosen by the user.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The file holds a title line with the window text and cost label, then for each grid
            // a header line of quoted column names, one quoted line per row and a blank line.
            // Every field ends in a semicolon, and a null cell value adds nothing between its
            // quotes.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = Language.getInstance().GetString("saveas");
            // A cancelled dialog or an empty name writes nothing; the dialog is disposed on this
            // path and after the write.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK || saveFileDialog1.FileName == "")
            {
                saveFileDialog1.Dispose();
                return;
            }

            try
            {
                // false overwrites an existing file. The using block closes the writer even when a
                // write throws; the error is then logged and shown.
                using (System.IO.StreamWriter tw = new System.IO.StreamWriter(saveFileDialog1.FileName, false))
                {
                    tw.Write(this.Text + "; " + this.labelReportInfo5.Text + ";\n");
                    foreach (DataGridView grid in new DataGridView[] { this.dataGridViewCost1, this.dataGridViewCost2 })
                    {
                        for (int headerindex = 0; headerindex < grid.Columns.Count; headerindex++)
                            tw.Write("\"" + grid.Columns[headerindex].HeaderText + "\";");
                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            // Each row starts with a newline, so the header line stays open until
                            // the first row or the closing blank lines.
                            string buffer = "\n";
                            for (int cellindex = 0; cellindex < row.Cells.Count; cellindex++)
                                buffer += "\"" + row.Cells[cellindex].Value + "\";";
                            tw.Write(buffer);
                        }
                        tw.Write("\n\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(this._deviceEA.Info.rdd0.Id, "FormStatisticsEA_2", "buttonSave_Click()", ex.Message);
                MessageBox.Show(Language.getInstance().GetString("error5"), Language.getInstance().GetString("attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            saveFileDialog1.Dispose();
        }
    }
}
