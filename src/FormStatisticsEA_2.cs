namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class FormStatisticsEA_2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// This fills the twelve harmonic collections from the current part 1 record and its
        /// matching part 2 record. It returns without touching the collections or the Rh1Id/Rh2Id
        /// state when either record is missing, when their times differ, or when no measurement
        /// record exists at that time. In those cases the tables stay empty after a clear.
        /// </summary>
        private void FillHarmonicsData()
        {
            if (this._wHDateTime.RecordHarmonics1EA == null)
            {
                return;
            }

            // y proceeds base date time of event harmonics part 1
            // trying to get record of event harmonics part 2 for coresponding base date time
            // event harmonics part 1 and event harmonics part 2 must have same base date time

            this._wHDateTime.RecordHarmonics2EA = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics2.GetRecordByTime(this._wHDateTime.RecordHarmonics1EA.Time);

            // Part 2 has to exist for the same base time, because both tables are filled together.
            if (this._wHDateTime.RecordHarmonics2EA == null)
            {
                return;
            }

            // checking do we have same base date time for both parts of event harmonics part 1 and 2
            // if we have

            if (DateTime.Compare(this._wHDateTime.RecordHarmonics1EA.Time, this._wHDateTime.RecordHarmonics2EA.Time) == 0)
            {
                RecordMeasurementsEA rma = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(this._wHDateTime.RecordHarmonics1EA.Time);

                if (rma == null)
                {
                    return;
                }

                // The scale factors come from the measurement record with the same time stamp, not
                // from the harmonics record. A raw value of 150 in slot 0 gives VTRF = 15.
                this._wHDateTime.VTRF = rma.Values32[0] * 0.1f;
                this._wHDateTime.CTRF = rma.Values32[1];

                this._wHDateTime.Time = this._wHDateTime.RecordHarmonics1EA.Time;
                this._wHDateTime.Rh1Id = this._wHDateTime.RecordHarmonics1EA.RecordId;
                this._wHDateTime.Rh2Id = this._wHDateTime.RecordHarmonics2EA.RecordId;


                // Only "(PCC)" is replaced here, although the lookup key names "(CIRCUIT)". If the
                // translated text has no "(PCC)", the time is not shown.
                this.labelReportInfo4.Text = Language.getInstance().GetString("Table of harmonics in circuit: (CIRCUIT)").Replace("(PCC)", this._wHDateTime.Time.ToString("dd.MM.yyyy HH:mm:ss"));

                // Values32 is split into six 16-slot blocks: voltage phases at 0-15, 16-31 and
                // 32-47, current phases at 48-63, 64-79 and 80-95. GetKey folds each index to
                // A0..A15 with i % 16, so for example i = 37 goes to phase 3 under key "A5".
                for (int i = 0; i < this._wHDateTime.RecordHarmonics1EA.Values32.Length; i++)
                {
                    if (i <= 15)
                    {
                        // The first slot of each block is not read as A0. A0 for the six blocks
                        // comes from slots 96 to 101 in order, so this record needs at least 102
                        // values even though the loop stops using i after 95.
                        if (i == 0)
                        {
                            // Dictionary.Add throws if the key already exists. The collections
                            // must be emptied first, which the page buttons do through
                            // ClearHarmonicsData.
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
                            // Current harmonics are scaled by CTRF and 0.001f, while voltages use
                            // only 0.1f and leave VTRF out. For example, a raw 2500 with CTRF 40
                            // gives 2500 * 40 * 0.001 = 100.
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

                // Part 2 uses the same six-block layout, but every slot, including the first of
                // each block, maps directly through GetKey with no A0 taken from slots 96 and up.
                // All values are scaled by 0.1f, currents included.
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
        /// This maps an index to its harmonic key by taking it modulo 16, so 0..15, 16..31 and so
        /// on all give "A0".."A15". A negative d gives a negative remainder, which no case matches,
        /// so the result is an empty string.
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

        private void buttonHBack_Click (object d, System.EventArgs e)
        {
            // A negative Rh1Id means no harmonics record has been loaded yet, so there is nothing
            // to step back from.
            if (this._wHDateTime.Rh1Id < 0)
            {
                return;
            }

            this.labelReportInfo4.Text = "Table of harmonics in circuit: ";

            // This clear has to run before FillHarmonicsData, because Add throws on duplicate
            // keys.
            this.ClearHarmonicsData();

            // If there is no earlier record, RecordHarmonics1EA becomes null. Fill then returns at
            // once and Rh1Id keeps its old value, so the tables stay empty until the user pages
            // the other way.
            this._wHDateTime.RecordHarmonics1EA =
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics1.GetPreviousRecord(this._wHDateTime.Rh1Id);

            this.FillHarmonicsData();
            // The four radio handlers are called directly with null arguments so the grids and
            // charts rebind to the refreshed collections. Each handler must therefore accept null
            // for both arguments.
            this.radioButtonHarmonicRate_CheckedChanged(null, null);
            this.radioButtonHarmonicAmp_CheckedChanged(null, null);
            this.radioButtonHarmonicVoltage_CheckedChanged(null, null);
            this.radioButtonHarmonicAmper_CheckedChanged(null, null);
        }

        private void buttonHNext_Click (object d, System.EventArgs e)
        {
            if (this._wHDateTime.Rh1Id < 0)
            {
                return;
            }

            this.labelReportInfo4.Text = "Table of harmonics in circuit: ";

            this.ClearHarmonicsData();

            // The paging rules here match buttonHBack_Click, but in the other direction.
            this._wHDateTime.RecordHarmonics1EA =
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableHarmonics1.GetNextRecord(this._wHDateTime.Rh1Id);

            this.FillHarmonicsData();
            this.radioButtonHarmonicRate_CheckedChanged(null, null);
            this.radioButtonHarmonicAmp_CheckedChanged(null, null);
            this.radioButtonHarmonicVoltage_CheckedChanged(null, null);
            this.radioButtonHarmonicAmper_CheckedChanged(null, null);
        }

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

                // DataBindXY copies the current keys and values into the series. Later changes to
                // the collections do not show until this handler runs again.
                this.chartVoltages.Series[0].Points.DataBindXY(this.dataVoltagePhase1.Keys, this.dataVoltagePhase1.Values);
                this.chartVoltages.Series[1].Points.DataBindXY(this.dataVoltagePhase2.Keys, this.dataVoltagePhase2.Values);
                this.chartVoltages.Series[2].Points.DataBindXY(this.dataVoltagePhase3.Keys, this.dataVoltagePhase3.Values);

                this.chartCurrents.Series[0].Points.DataBindXY(this.dataCurrentPhase1.Keys, this.dataCurrentPhase1.Values);
                this.chartCurrents.Series[1].Points.DataBindXY(this.dataCurrentPhase2.Keys, this.dataCurrentPhase2.Values);
                this.chartCurrents.Series[2].Points.DataBindXY(this.dataCurrentPhase3.Keys, this.dataCurrentPhase3.Values);
            }
        }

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

        private void buttonBack_Click(object d, System.EventArgs e)
        {
            // Day paging only applies to daily reports. For other periods, the start/end window is
            // left unchanged.
            if (!this._wDateTime.IsDailyReport)
            {
                return;
            }

            // All twelve collections are cleared before loading, because the loop below uses Add,
            // which would throw on time labels already present.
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

            // The window moves by exactly one day at both ends, so the length of the period is
            // kept.
            this._wDateTime.Start = this._wDateTime.Start.AddDays(-1);
            this._wDateTime.End = this._wDateTime.End.AddDays(-1);

            this.labelReportInfo2.Text =
                Language.getInstance().GetString("Table of daily instantaneous measurements for PCC: (PCC)")
                .Replace("(PCC)", this._wDateTime.Start.ToString("dd.MM.yyyy"));

            // Measurements are stored in one database file per device per year, chosen by the year
            // of Start. A day in a new year needs that year's file.
            RecordDeviceDatabaseFile recordDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(
                this._deviceEA.Info.rdd0.Id, this._wDateTime.Start.Year);

            // This returns after the collections are already cleared and the window already moved.
            // The chart keeps the old points until the next rebind.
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
                // A bad record is logged and skipped, so the rest of the day still loads. Because
                // a throw can happen part-way through, the series for that record may be left with
                // uneven point counts.
                try
                {
                    // The scaling rules are: voltage = raw * VTRF * 0.1, current = raw * CTRF *
                    // 0.001, and power = raw * CTRF * VTRF * 0.001. For example, raw 2300 with
                    // VTRF 1 gives 230 V. Slot 2 is not read.
                    vtrf = recordMeasurementsEA.Values32[0] * 0.1f;
                    ctrf = recordMeasurementsEA.Values32[1];
                    // The key is the time formatted down to the minute, so two records in the same
                    // minute make Add throw. That record is then caught and logged.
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

            // Checked is set to false and then back to true to force a CheckedChanged event, which
            // rebinds the charts even when voltage/current was already selected. Active/reactive
            // mode is switched back to voltage/current.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        /// <summary>
        /// This works like buttonBack_Click but moves one day forward. The log code is 161 instead
        /// of 160.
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
            // An empty or reversed period does not open a report.
            if (this._wDateTime.Start >= this._wDateTime.End)
            {
                return;
            }

            FormReportEA fr = new FormReportEA(this._wDateTime.Start, this._wDateTime.End, this._deviceEA);

            fr.ShowDialog();
        }

        private void FormStatisticsEA_2_Resize (object d, System.EventArgs e)
        {
            // When the form is minimized, the tab page is not resized, because its client size is
            // then too small to lay out.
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
    }
}
