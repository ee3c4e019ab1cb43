/*
 * Loads a device's recorded alarms for a time range, lists them in the statistics form's alarm
 * grid filtered by checkboxes, and fills a second grid with the values behind one alarm.
 * FillAlarms reads global and phase alarm records from the device database and maps each record to
 * the time of its measurement. FillDataGridViewAlarms then expands each record's alarm bitmask
 * into one row per set bit whose checkbox is checked, so it shows only what the last FillAlarms
 * call loaded. The two detail methods take a time string, a phase string and an alarm-kind string,
 * swap a prebuilt column set into the details grid and add rows from measurement, parameter,
 * energy or harmonic-event records. The two checkbox methods check and enable the filter boxes
 * from the alarm-enable masks in the latest parameter record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Keeps no database state of its own beyond the two dictionaries that FillAlarms refills.
    /// Everything else is read from the form and the device on each call.
    /// </summary>
    public class OperationsFormStatisticsV18AlarmDataGridViews
    {

        #region Private fields

        /// <summary>
        /// Form whose grids, radio buttons and label are read and written directly; every fill
        /// method assumes these controls exist.
        /// </summary>
        private FormStatisticsV18_2 _formStatistics;
        /// <summary>
        /// Filter checkboxes indexed by global alarm bit. The loops use indexes 0 to 10, so the
        /// array needs at least 11 entries.
        /// </summary>
        private CheckBox[] _globalAlarms;
        /// <summary>
        /// Filter checkboxes indexed by phase alarm bit. The loops use indexes 0 to 9, so the array
        /// needs at least 10 entries.
        /// </summary>
        private CheckBox[] _phaseAlarms;

        /// <summary>
        /// Global alarm records from the last FillAlarms call, each mapped to the time of its
        /// measurement record; that time becomes the first cell of the row.
        /// </summary>
        private Dictionary<RecordGlobalAlarmsV18, DateTime> globalAlarmsList;

        /// <summary>
        /// Phase counterpart of globalAlarmsList. Its time also supplies the date used to look up
        /// harmonic events for bits 6 to 9.
        /// </summary>
        private Dictionary<RecordPhaseAlarmsV18, DateTime> phaseAlarmsList1;

        /// <summary>
        /// Every table access casts DbDevice to DatabaseDeviceV18, so a device with another
        /// database type makes those casts throw.
        /// </summary>
        private DeviceV18 _deviceV18;
        /// <summary>
        /// Columns built once by InitComponents and moved in and out of the details grid as each
        /// alarm kind needs them. A DataGridView column can belong to only one grid at a time, and
        /// Columns.Clear releases the current set before the next AddRange.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnVoltagePhase1;
        private DataGridViewTextBoxColumn ColumnVoltagePhase2;
        private DataGridViewTextBoxColumn ColumnVoltagePhase3;
        private DataGridViewTextBoxColumn ColumnVoltageBound;
        private DataGridViewTextBoxColumn ColumnCurrentPhase1;
        private DataGridViewTextBoxColumn ColumnCurrentPhase2;
        private DataGridViewTextBoxColumn ColumnCurrentPhase3;
        private DataGridViewTextBoxColumn ColumnCurrentBound;
        private DataGridViewTextBoxColumn ColumnHarmonicPhaseOrder;
        private DataGridViewTextBoxColumn ColumnHarmonicOrder;
        private DataGridViewTextBoxColumn ColumnHarmonicValue;
        private DataGridViewTextBoxColumn ColumnHarmonicAlarmBoundary;

        /// <summary>
        /// Built and given headers in InitComponents, but no method here adds them to a grid.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnCompensationPhaseOrder;
        private DataGridViewTextBoxColumn ColumnCompensationActivePower;
        private DataGridViewTextBoxColumn ColumnCompensationReactivePower;

        private DataGridViewTextBoxColumn ColumnOverCompensationPhase1;
        private DataGridViewTextBoxColumn ColumnOverCompensationPhase2;
        private DataGridViewTextBoxColumn ColumnOverCompensationPhase3;
        private DataGridViewTextBoxColumn ColumnOverCompensationTotal;
        private DataGridViewTextBoxColumn ColumnOverCompensationBound;
        private DataGridViewTextBoxColumn ColumnUnderCompensationPhase1;
        private DataGridViewTextBoxColumn ColumnUnderCompensationPhase2;
        private DataGridViewTextBoxColumn ColumnUnderCompensationPhase3;
        private DataGridViewTextBoxColumn ColumnUnderCompensationTotal;
        private DataGridViewTextBoxColumn ColumnUnderCompensationBound;
        private DataGridViewTextBoxColumn ColumnTemperature;
        private DataGridViewTextBoxColumn ColumnTemperatureBound;

        #endregion

        /// <summary>
        /// phaseAlarms and globalAlarms hold the form's filter checkboxes in alarm-bit order.
        /// </summary>
        public OperationsFormStatisticsV18AlarmDataGridViews(FormStatisticsV18_2 form, DeviceV18 device, CheckBox[] phaseAlarms, CheckBox[] globalAlarms)
        {
            _formStatistics = form;
            _deviceV18 = device;
            _phaseAlarms = phaseAlarms;
            _globalAlarms = globalAlarms;
            // Both dictionaries start empty, so calling FillDataGridViewAlarms before any
            // FillAlarms call only clears the grid.
            globalAlarmsList = new Dictionary<RecordGlobalAlarmsV18, DateTime>();
            phaseAlarmsList1 = new Dictionary<RecordPhaseAlarmsV18, DateTime>();
            // The detail methods add these column fields to the grid, so the fields must exist
            // before any of those calls.
            InitComponents();
        }

        #region Public methods

        /// <summary>
        /// Reloads both dictionaries for the range d to e; GetRecords decides how the bounds are
        /// applied. Each record's time comes from a separate GetTime lookup by its MRecordId, so
        /// there is one query per record.
        /// </summary>
        public void FillAlarms(DateTime d, DateTime e)
        {
            // Cleared first so the dictionary holds only this range; otherwise old entries would
            // survive and rows from the previous range would show again.
            this.globalAlarmsList.Clear ();

            List<IRecordGlobalAlarms> resGlobal = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableGlobalAlarms.GetRecords (d, e);
            // A null result counts as no alarms and leaves the dictionary empty.
            if (resGlobal != null) {
                // The foreach casts each IRecordGlobalAlarms to RecordGlobalAlarmsV18 and throws
                // InvalidCastException for any other implementation. Dictionary.Add throws if a
                // key equal to one already present is added.
                foreach (RecordGlobalAlarmsV18 rec in resGlobal) {
                    globalAlarmsList.Add (rec, ((DatabaseDeviceV18) _deviceV18.DbDevice).tableMeasuremnets.GetTime (rec.MRecordId));
                }
            }

            // Both lists are refilled on every call, whichever radio button is checked.
            phaseAlarmsList1.Clear ();
            List<IRecordPhaseAlarms> resPhase = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tablePhaseAlarms.GetRecords (d, e);
            if (resPhase != null) {
                foreach (RecordPhaseAlarmsV18 rec in resPhase) {
                    phaseAlarmsList1.Add (rec, ((DatabaseDeviceV18) _deviceV18.DbDevice).tableMeasuremnets.GetTime (rec.MRecordId));
                }
            }
        }

        /// <summary>
        /// Rebuilds the alarm list grid from the dictionaries. Each row holds the time, the phase
        /// (0 for global alarms), the text from GetGlobalAlarm or GetPhaseAlarm, and the bit index
        /// j. If neither radio button is checked the grid is left empty.
        /// </summary>
        public void FillDataGridViewAlarms ()
        {
            // Cleared before either branch runs, so a repeat call never duplicates rows.
            _formStatistics.dataGridViewAlarms.Rows.Clear ();

            if (_formStatistics.radioButtonGlobalAlarms.Checked)
            {
                // Rows follow the dictionary's enumeration order; they are not sorted by time.
                foreach (RecordGlobalAlarmsV18 rec in globalAlarmsList.Keys)
                {
                    // Only bits 0 to 10 of AlarmType are tested, so higher bits never produce a
                    // row. Example: AlarmType 5 (binary 101) sets bits 0 and 2, which gives two
                    // rows with the same time when checkboxes 0 and 2 are checked.
                    for (int j = 0; j <= 10; j++)
                    {
                        // Math.Pow(2, j) builds the mask as a double, which Convert.ToInt16 turns
                        // into a short. For j up to 10 the mask is at most 1024, well inside the
                        // short range.
                        if (((rec.AlarmType & (Convert.ToInt16(Math.Pow(2, j)))) != 0) && (_globalAlarms[j].Checked))
                        {
                            // The last cell holds j, the index that the detail methods later
                            // compare as text in s1.
                            _formStatistics.dataGridViewAlarms.Rows.Add(globalAlarmsList[rec], 0, GetGlobalAlarm(j), j);
                        }

                    }
                }
            }

            // Phase alarms test bits 0 to 9, one fewer than global alarms, and put the record's
            // PhaseOrder in the second cell.
            if (_formStatistics.radioButtonPhaseAlarms.Checked)
            {
                foreach (RecordPhaseAlarmsV18 rec in phaseAlarmsList1.Keys)
                {
                    for (int j = 0; j <= 9; j++)
                    {
                        if (((rec.AlarmType & (Convert.ToInt16(Math.Pow(2, j)))) != 0) && (_phaseAlarms[j].Checked))
                        {
                            // Bits 6 to 9 are listed only when the harmonic events table holds a
                            // record for that day, phase and bit index. Only the yyyy-MM-dd date
                            // part of the time is passed. This costs one extra query per set and
                            // checked bit.
                            if (j >= 6)
                            {
                                List<RecordHarmonicEvents> records = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableHarmonicEvents.GetRecord(phaseAlarmsList1[rec].ToString ("yyyy-MM-dd"), rec.PhaseOrder.ToString (), j.ToString ());

                                // A null or empty result skips only this bit; the loop goes on
                                // with the next bit of the same record.
                                if (records == null || records.Count == 0)
                                {
                                    continue;
                                }
                            }

                            _formStatistics.dataGridViewAlarms.Rows.Add(phaseAlarmsList1[rec], rec.PhaseOrder, GetPhaseAlarm(j), j);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Shows the values behind one phase-alarm row. s is parsed as the alarm time and s2 is
        /// used only by the harmonic lookup. s1 picks the layout: 0 and 1 give voltage, 2 current,
        /// 3 and 4 compensation ratios, 5 nothing, and any other value the harmonic branch. If the
        /// phase radio button is not checked, nothing happens and the old columns stay.
        /// </summary>
        public void FillDataGridViewPhaseAlarmDetails(string s, string s2, string s1)
        {
            try
            {
                if (_formStatistics.radioButtonPhaseAlarms.Checked)
                {
                    _formStatistics.dataGridViewAlarmDetails.Columns.Clear();
                    // Over- and under-voltage (kinds 0 and 1) share the voltage layout. The last
                    // column shows a different limit for each: Values32[14] for kind 0 and
                    // Values32[15] for kind 1.
                    if (s1 == "0" || s1 == "1")
                    {
                        _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                        {
                            this.ColumnVoltagePhase1,
                            this.ColumnVoltagePhase2,
                            this.ColumnVoltagePhase3,
                            this.ColumnVoltageBound
                        });

                        // Both records are fetched for the same parsed time. DateTime.Parse throws
                        // FormatException on text it cannot read, and the catch block logs it.
                        RecordMeasurementsV18 measure = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(s));
                        RecordParametersV18 paraphase = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableParameters.GetRecord(DateTime.Parse(s));
                        // A missing record leaves the new columns in place with no row.
                        if (measure == null || paraphase == null)
                        {
                            return;
                        }
                        // Values32[2] to [4] are multiplied by 0.1, so a stored 2205 shows as
                        // 220.5V.
                        _formStatistics.dataGridViewAlarmDetails.Rows.Add(
                            Convert.ToString((double)measure.Values32[2] * 0.1) + "V",
                            Convert.ToString((double)measure.Values32[3] * 0.1) + "V",
                            Convert.ToString((double)measure.Values32[4] * 0.1) + "V",
                            (s1 == "0" ? Convert.ToString(paraphase.Values32[14]) : Convert.ToString((double)paraphase.Values32[15])) + "V");
                    }
                    else if (s1 == "2")
                    {
                        _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                        {
                            this.ColumnCurrentPhase1,
                            this.ColumnCurrentPhase2,
                            this.ColumnCurrentPhase3,
                            this.ColumnCurrentBound
                        });
                        RecordMeasurementsV18 measure = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(s));
                        RecordParametersV18 paraphase = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableParameters.GetRecord(DateTime.Parse(s));
                        if (measure == null || paraphase == null)
                        {
                            return;
                        }
                        // Each phase current Values32[5] to [7] is multiplied by Values32[0] and
                        // by 0.001 for the first figure, and by 0.001 alone for the figure in
                        // brackets. Example: Values32[5] = 500 and Values32[0] = 200 give 100kA,
                        // with 0.5 in brackets. The limit cell is 8 times Values32[0], with 8 in
                        // brackets.
                        _formStatistics.dataGridViewAlarmDetails.Rows.Add(
                            (double)measure.Values32[5] * measure.Values32[0] * 0.001 + "kA" + "(" + (double)measure.Values32[5] * 0.001 + "当量)",
                            (double)measure.Values32[6] * measure.Values32[0] * 0.001 + "kA" + "(" + (double)measure.Values32[6] * 0.001 + "当量)",
                            (double)measure.Values32[7] * measure.Values32[0] * 0.001 + "kA" + "(" + (double)measure.Values32[7] * 0.001 + "当量)",
                            8 * measure.Values32[0] + "kA" + "(" + 8 + "当量)");


                    }
                    else if (s1 == "3") //过补偿
                    {
                        // The kind 3 branch of FillDataGridViewGlobalAlarmDetails repeats the same
                        // label, columns and arithmetic, so the two methods render identical rows
                        // for this kind.
                        _formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("32778");
                        _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                        {
                            this.ColumnOverCompensationPhase1,
                            this.ColumnOverCompensationPhase2,
                            this.ColumnOverCompensationPhase3,
                            this.ColumnOverCompensationTotal,
                            this.ColumnOverCompensationBound
                        });

                        // The window runs from the alarm time back seven days. GetRecord reads the
                        // energy record at the alarm time and GetRecord2 reads the one at the
                        // earlier end; each ratio below uses the differences between them.
                        DateTime dateTime = DateTime.Now;
                        DateTime.TryParse(s, out dateTime);
                        DateTime dateTime2 = dateTime.AddDays(-7.0);
                        RecordEnergiesV18 recordEnergiesV = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord(dateTime);
                        RecordEnergiesV18 recordEnergiesV2 = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord2(dateTime2);
                        RecordParametersV18 recordParametersV = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableParameters.GetRecord(DateTime.Parse(s));
                        // Any missing record, or two window ends that compare equal, leaves the
                        // columns with no row.
                        if (recordEnergiesV == null || recordEnergiesV2 == null || recordParametersV == null ||
                            dateTime.CompareTo(dateTime2) == 0) {
                            return;
                        }
                        // Each ratio is the growth of one counter over the growth of another
                        // across the window, as a percentage. Counters 11, 12 and 13 are divided
                        // by 5, 6 and 7 for the three phases, and 3 by 1 for the total. Example:
                        // if Values64[11] rose by 50 and Values64[5] by 1000, num is 50 / 1000 *
                        // 100 = 5.0, shown as +5.0%. A zero denominator difference gives an
                        // infinite or NaN float, not an exception.
                        float num =
                            ((float) (recordEnergiesV.Values64[11] - recordEnergiesV2.Values64[11])) /
                            ((float) (recordEnergiesV.Values64[5] - recordEnergiesV2.Values64[5])) * 100f;
                        float num2 =
                            ((float) (recordEnergiesV.Values64[12] - recordEnergiesV2.Values64[12])) /
                            ((float) (recordEnergiesV.Values64[6] - recordEnergiesV2.Values64[6])) * 100f;
                        float num3 =
                            ((float) (recordEnergiesV.Values64[13] - recordEnergiesV2.Values64[13])) /
                            ((float) (recordEnergiesV.Values64[7] - recordEnergiesV2.Values64[7])) * 100f;
                        float num4 =
                            ((float) (recordEnergiesV.Values64[3] - recordEnergiesV2.Values64[3])) /
                            ((float) (recordEnergiesV.Values64[1] - recordEnergiesV2.Values64[1])) * 100f;
                        // Each percentage cell gets a leading plus sign. The limit is Values32[4]
                        // of the parameter record, printed as stored.
                        _formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
                        {
                            "+" + num.ToString("0.0") + "%",
                            "+" + num2.ToString("0.0") + "%",
                            "+" + num3.ToString("0.0") + "%",
                            "+" + num4.ToString("0.0") + "%",
                            "+" + recordParametersV.Values32[4].ToString()
                        });
                    }
                    else if (s1 == "4") //欠补偿
                    {
                        // Same steps as kind 3, but with counters 8, 9, 10 and 2 as numerators,
                        // the same denominators 5, 6, 7 and 1, and Values32[3] as the limit.
                        _formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("32778");
                        _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                        {
                            this.ColumnUnderCompensationPhase1,
                            this.ColumnUnderCompensationPhase2,
                            this.ColumnUnderCompensationPhase3,
                            this.ColumnUnderCompensationTotal,
                            this.ColumnUnderCompensationBound
                        });

                        DateTime dateTime = DateTime.Now;
                        DateTime.TryParse(s, out dateTime);
                        DateTime dateTime2 = dateTime.AddDays(-7.0);
                        RecordEnergiesV18 recordEnergiesV = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord(dateTime);
                        RecordEnergiesV18 recordEnergiesV2 = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord2(dateTime2);
                        // Here the parameter record is fetched with the already parsed dateTime
                        // rather than a second parse of s.
                        RecordParametersV18 recordParametersV = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableParameters.GetRecord(dateTime);
                        if (recordEnergiesV == null || recordEnergiesV2 == null || recordParametersV == null ||
                            dateTime.CompareTo(dateTime2) == 0) {
                            return;
                        }
                        float num =
                            ((float) (recordEnergiesV.Values64[8] - recordEnergiesV2.Values64[8])) /
                            ((float) (recordEnergiesV.Values64[5] - recordEnergiesV2.Values64[5])) * 100f;
                        float num2 =
                            ((float) (recordEnergiesV.Values64[9] - recordEnergiesV2.Values64[9])) /
                            ((float) (recordEnergiesV.Values64[6] - recordEnergiesV2.Values64[6])) * 100f;
                        float num3 =
                            ((float) (recordEnergiesV.Values64[10] - recordEnergiesV2.Values64[10])) /
                            ((float) (recordEnergiesV.Values64[7] - recordEnergiesV2.Values64[7])) * 100f;
                        float num4 =
                            ((float) (recordEnergiesV.Values64[2] - recordEnergiesV2.Values64[2])) /
                            ((float) (recordEnergiesV.Values64[1] - recordEnergiesV2.Values64[1])) * 100f;
                        _formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
                        {
                            "+" + num.ToString("0.0") + "%",
                            "+" + num2.ToString("0.0") + "%",
                            "+" + num3.ToString("0.0") + "%",
                            "+" + num4.ToString("0.0") + "%",
                            "+" + recordParametersV.Values32[3].ToString()
                        });

                    }
                    else if (s1 != "5")
                    {
                        this._formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                        {
                            ColumnHarmonicPhaseOrder,
                            ColumnHarmonicOrder,
                            ColumnHarmonicValue,
                            ColumnHarmonicAlarmBoundary
                        });

                        // s, s2 and s1 go straight to the harmonic events query. The alarm list
                        // instead passes a yyyy-MM-dd date, the phase order and the bit index.
                        List<RecordHarmonicEvents> records = ((DatabaseDeviceV18)this._deviceV18.DbDevice).tableHarmonicEvents.GetRecord(s, s2, s1);

                        foreach (RecordHarmonicEvents current in records)
                        {
                            // HarmonicValue is stored in tenths, and only events whose magnitude
                            // exceeds AlarmBoundary are shown. Example: HarmonicValue 35 or -35
                            // gives 3.5, which is listed against a boundary of 3 and dropped
                            // against 4.
                            if (Math.Abs((double) current.HarmonicValue*0.1) > (double) current.AlarmBoundary)
                            {
                                // The order cell shows fixed text when HarmonicOrder is 1, and the
                                // order number with a suffix for any other order.
                                this._formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
                                {
                                    current.PhaseOrder,
                                    (current.HarmonicOrder != 1)?(current.HarmonicOrder+"32806"):"32804",
                                    "+" + (double) current.HarmonicValue*0.1,
                                    "+" + current.AlarmBoundary
                                });
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the branches, such as a parse failure or a failed lookup, is
                // logged with its message and swallowed. The grid keeps whatever columns and rows
                // were added before the exception.
                Logger.getInstance().Error(-1, "void FillDataGridViewPhaseAlarmDetails(string s, string s2, string s1)方法出错", "OperationsFormStatisticsV18AlarmDataGridView.cs", ex.Message);
            }
        }

        /// <summary>
        /// Fills the details grid for one device-wide alarm. Only kinds 3, 4 and 6 (over- and
        /// under-compensation, overheat) give a row; any other kind leaves the grid with no columns.
        /// </summary>
        public void FillDataGridViewGlobalAlarmDetails (string s, string s1)
        {
            try
            {
                // Cleared unconditionally, unlike the phase version, which clears only when its
                // radio button is checked.
                _formStatistics.dataGridViewAlarmDetails.Columns.Clear();

                if (s1 == "3") //过补偿
                {
                    // Same label, columns and ratios as kind 3 in
                    // FillDataGridViewPhaseAlarmDetails, over the seven days before the time in s.
                    _formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("32778");
                    _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                    {
                        this.ColumnOverCompensationPhase1,
                        this.ColumnOverCompensationPhase2,
                        this.ColumnOverCompensationPhase3,
                        this.ColumnOverCompensationTotal,
                        this.ColumnOverCompensationBound
                    });

                    DateTime dateTime = DateTime.Now;
                    DateTime.TryParse(s, out dateTime);
                    DateTime dateTime2 = dateTime.AddDays(-7.0);
                    RecordEnergiesV18 recordEnergiesV = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord(dateTime);
                    RecordEnergiesV18 recordEnergiesV2 = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord2(dateTime2);
                    RecordParametersV18 recordParametersV = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableParameters.GetRecord(DateTime.Parse(s));
                    if (recordEnergiesV == null || recordEnergiesV2 == null || recordParametersV == null ||
                        dateTime.CompareTo(dateTime2) == 0) {
                        return;
                    }
                    // Numerators are counters 11 to 13 and 3, denominators 5 to 7 and 1; the
                    // differences are taken before the cast to float.
                    float num =
                        ((float) (recordEnergiesV.Values64[11] - recordEnergiesV2.Values64[11])) /
                        ((float) (recordEnergiesV.Values64[5] - recordEnergiesV2.Values64[5])) * 100f;
                    float num2 =
                        ((float) (recordEnergiesV.Values64[12] - recordEnergiesV2.Values64[12])) /
                        ((float) (recordEnergiesV.Values64[6] - recordEnergiesV2.Values64[6])) * 100f;
                    float num3 =
                        ((float) (recordEnergiesV.Values64[13] - recordEnergiesV2.Values64[13])) /
                        ((float) (recordEnergiesV.Values64[7] - recordEnergiesV2.Values64[7])) * 100f;
                    float num4 =
                        ((float) (recordEnergiesV.Values64[3] - recordEnergiesV2.Values64[3])) /
                        ((float) (recordEnergiesV.Values64[1] - recordEnergiesV2.Values64[1])) * 100f;
                    _formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
                    {
                        "+" + num.ToString("0.0") + "%",
                        "+" + num2.ToString("0.0") + "%",
                        "+" + num3.ToString("0.0") + "%",
                        "+" + num4.ToString("0.0") + "%",
                        "+"+ recordParametersV.Values32[4].ToString()
                    });
                }
                else if (s1 == "4") //欠补偿
                {
                    // Counterpart of kind 4 in the phase method: numerators 8 to 10 and 2, with
                    // the limit from Values32[3].
                    _formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("32778");
                    _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                    {
                        this.ColumnUnderCompensationPhase1,
                        this.ColumnUnderCompensationPhase2,
                        this.ColumnUnderCompensationPhase3,
                        this.ColumnUnderCompensationTotal,
                        this.ColumnUnderCompensationBound
                    });

                    DateTime dateTime = DateTime.Now;
                    DateTime.TryParse(s, out dateTime);
                    DateTime dateTime2 = dateTime.AddDays(-7.0);
                    RecordEnergiesV18 recordEnergiesV = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord(dateTime);
                    RecordEnergiesV18 recordEnergiesV2 = ((TableEnergiesV18) ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableEnergies).GetRecord2(dateTime2);
                    RecordParametersV18 recordParametersV = ((DatabaseDeviceV18) this._deviceV18.DbDevice).tableParameters.GetRecord(dateTime);
                    if (recordEnergiesV == null || recordEnergiesV2 == null || recordParametersV == null ||
                        dateTime.CompareTo(dateTime2) == 0) {
                        return;
                    }
                    float num =
                        ((float) (recordEnergiesV.Values64[8] - recordEnergiesV2.Values64[8])) /
                        ((float) (recordEnergiesV.Values64[5] - recordEnergiesV2.Values64[5])) * 100f;
                    float num2 =
                        ((float) (recordEnergiesV.Values64[9] - recordEnergiesV2.Values64[9])) /
                        ((float) (recordEnergiesV.Values64[6] - recordEnergiesV2.Values64[6])) * 100f;
                    float num3 =
                        ((float) (recordEnergiesV.Values64[10] - recordEnergiesV2.Values64[10])) /
                        ((float) (recordEnergiesV.Values64[7] - recordEnergiesV2.Values64[7])) * 100f;
                    float num4 =
                        ((float) (recordEnergiesV.Values64[2] - recordEnergiesV2.Values64[2])) /
                        ((float) (recordEnergiesV.Values64[1] - recordEnergiesV2.Values64[1])) * 100f;
                    _formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
                    {
                        "+" + num.ToString("0.0") + "%",
                        "+" + num2.ToString("0.0") + "%",
                        "+" + num3.ToString("0.0") + "%",
                        "+" + num4.ToString("0.0") + "%",
                        "+" + recordParametersV.Values32[3].ToString()
                    });

                }
                else if (s1 == "6") //过温
                {
                    // This layout has just two columns: the measured value Values32[15] and the
                    // parameter limit Values32[20], both printed unscaled with a degree suffix.
                    _formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
                    {
                        this.ColumnTemperature,
                        this.ColumnTemperatureBound
                    });

                    RecordMeasurementsV18 measure = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(s));
                    RecordParametersV18 paraphase = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableParameters.GetRecord(DateTime.Parse(s));
                    // A missing measurement or parameter record leaves the two columns empty.
                    if (measure == null || paraphase == null)
                    {
                        return;
                    }
                    _formStatistics.dataGridViewAlarmDetails.Rows.Add(
                        Convert.ToString(measure.Values32[15]) + "℃",
                        Convert.ToString(paraphase.Values32[20]) + "℃");

                }
            }
            catch (Exception e)
            {
                // Logged the same way as in the phase version, so the caller never sees the
                // exception.
                Logger.getInstance().Error(-1, "void FillDataGridViewGlobalAlarmDetails(string s, string s1)方法出错", "OperationsFormStatisticsV18AlarmDataGridView.cs", e.Message);
            }
        }

        /// <summary>
        /// Maps a global alarm bit index to its display text. Indexes 0 to 2 join a literal prefix
        /// to a localized string, and 3 to 10 are fully localized. Any other index, including a
        /// negative one, falls to a default text that GetPhaseAlarm shares.
        /// </summary>
        public string GetGlobalAlarm (int i)
        {

            switch (i)
            {
                case 0: return "过压" + Language.getInstance().GetString("27268");
                case 1: return "低压" + Language.getInstance().GetString("27268");
                case 2: return "频率不合格" + Language.getInstance().GetString("27268");
                case 3: return Language.getInstance().GetString("27344");
                case 4: return Language.getInstance().GetString("27408");
                case 5: return Language.getInstance().GetString("27476");
                case 6: return Language.getInstance().GetString("27526");
                case 7: return Language.getInstance().GetString("27564");
                case 8: return Language.getInstance().GetString("27626");
                case 9: return Language.getInstance().GetString("27672");
                case 10: return Language.getInstance().GetString("34440");
                default: return Language.getInstance().GetString("34462");
            }
        }

        /// <summary>
        /// Phase counterpart for bits 0 to 9. Indexes 6 to 9, the ones FillDataGridViewAlarms
        /// checks against harmonic events, share one localized prefix with a different suffix each.
        /// </summary>
        public string GetPhaseAlarm (int i)
        {

            switch (i)
            {
                case 0: return Language.getInstance().GetString("34574");
                case 1: return Language.getInstance().GetString("34606");
                case 2: return Language.getInstance().GetString("34640");
                case 3: return Language.getInstance().GetString("27208");
                case 4: return Language.getInstance().GetString("27248");
                case 5: return Language.getInstance().GetString("27292");
                case 6: return Language.getInstance().GetString("27320") + "-32806";
                case 7: return Language.getInstance().GetString("27320") + "-34870";
                case 8: return Language.getInstance().GetString("27320") + "-27330";
                case 9: return Language.getInstance().GetString("27320") + "-27336";
                default: return Language.getInstance().GetString("34462");
            }

        }

        /// <summary>
        /// Creates every column object and sets its header, Name and Width; no column is attached
        /// to a grid here. Headers are read from Language only once, in the constructor, so they
        /// keep the strings current at that time.
        /// </summary>
        private void InitComponents ()
        {
            @ColumnVoltagePhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnVoltagePhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnVoltagePhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnVoltageBound = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCurrentPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCurrentPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCurrentPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCurrentBound = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnHarmonicPhaseOrder = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnHarmonicOrder = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnHarmonicAlarmBoundary = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnHarmonicValue = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCompensationPhaseOrder = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCompensationActivePower = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnCompensationReactivePower = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnOverCompensationPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnOverCompensationPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnOverCompensationPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnOverCompensationTotal = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnOverCompensationBound = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnUnderCompensationPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnUnderCompensationPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnUnderCompensationPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnUnderCompensationTotal = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnUnderCompensationBound = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            @ColumnTemperatureBound = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            // 
            // ColumnVoltagePhase1
            // 
            this.ColumnVoltagePhase1.HeaderText = "A" + Language.getInstance().GetString("25454");
            this.ColumnVoltagePhase1.Name = "ColumnVoltagePhase1";
            this.ColumnVoltagePhase1.Width = 120;
            // 
            // ColumnVoltagePhase2
            // 
            this.ColumnVoltagePhase2.HeaderText = "B" + Language.getInstance().GetString("25454");
            this.ColumnVoltagePhase2.Name = "ColumnVoltagePhase2";
            this.ColumnVoltagePhase2.Width = 120;
            // 
            // ColumnVoltagePhase3
            // 
            this.ColumnVoltagePhase3.HeaderText = "C" + Language.getInstance().GetString("25454");
            this.ColumnVoltagePhase3.Name = "ColumnVoltagePhase3";
            this.ColumnVoltagePhase3.Width = 120;
            // 
            // ColumnVoltageBound
            // 
            this.ColumnVoltageBound.HeaderText = "34868";
            this.ColumnVoltageBound.Name = "ColumnVoltageBound";
            this.ColumnVoltageBound.Width = 120;
            // 
            // ColumnCurrentPhase1
            // 
            this.ColumnCurrentPhase1.HeaderText = "A" + Language.getInstance().GetString("25478");
            this.ColumnCurrentPhase1.Name = "ColumnCurrentPhase1";
            this.ColumnCurrentPhase1.Width = 120;
            // 
            // ColumnCurrentPhase2
            // 
            this.ColumnCurrentPhase2.HeaderText = "B" + Language.getInstance().GetString("25478");
            this.ColumnCurrentPhase2.Name = "ColumnCurrentPhase2";
            this.ColumnCurrentPhase2.Width = 120;
            // 
            // ColumnCurrentPhase3
            // 
            this.ColumnCurrentPhase3.HeaderText = "C" + Language.getInstance().GetString("25478");
            this.ColumnCurrentPhase3.Name = "ColumnCurrentPhase3";
            this.ColumnCurrentPhase3.Width = 120;
            // 
            // ColumnCurrentBound
            // 
            this.ColumnCurrentBound.HeaderText = "34868";
            this.ColumnCurrentBound.Name = "ColumnCurrentBound";
            this.ColumnCurrentBound.Width = 120;
            // 
            // ColumnHarmonicPhaseOrder
            // 
            this.ColumnHarmonicPhaseOrder.HeaderText = Language.getInstance().GetString("44512");
            this.ColumnHarmonicPhaseOrder.Name = "ColumnHarmonicPhaseOrder";
            this.ColumnHarmonicPhaseOrder.Width = 120;
            // 
            // ColumnHarmonicOrder
            // 
            this.ColumnHarmonicOrder.HeaderText = Language.getInstance().GetString("32806");
            this.ColumnHarmonicOrder.Name = "ColumnHarmonicOrder";
            this.ColumnHarmonicOrder.Width = 120;
            // 
            // ColumnHarmonicValue
            // 
            this.ColumnHarmonicValue.HeaderText = "34862" + Language.getInstance().GetString("34960");
            this.ColumnHarmonicValue.Name = "ColumnHarmonicValue";
            this.ColumnHarmonicValue.Width = 120;
            // 
            // ColumnHarmonicAlarmBoundary
            // 
            this.ColumnHarmonicAlarmBoundary.HeaderText = Language.getInstance().GetString("34998");
            this.ColumnHarmonicAlarmBoundary.Name = "ColumnHarmonicAlarmBoundary";
            this.ColumnHarmonicAlarmBoundary.Width = 120;
            // 
            // ColumnCompensationPhaseOrder
            // 
            this.ColumnCompensationPhaseOrder.HeaderText = Language.getInstance().GetString("44512");
            this.ColumnCompensationPhaseOrder.Name = "ColumnCompensationPhaseOrder";
            this.ColumnCompensationPhaseOrder.Width = 120;
            // 
            // ColumnCompensationActivePower
            // 
            this.ColumnCompensationActivePower.HeaderText = Language.getInstance().GetString("43440");
            this.ColumnCompensationActivePower.Name = "ColumnCompensationActivePower";
            this.ColumnCompensationActivePower.Width = 120;
            // 
            // ColumnCompensationReactivePower
            // 
            this.ColumnCompensationReactivePower.HeaderText = Language.getInstance().GetString("35022");
            this.ColumnCompensationReactivePower.Name = "ColumnCompensationReactivePower";
            this.ColumnCompensationReactivePower.Width = 120;
            // 
            // ColumnOverCompensationPhase1
            // 
            this.ColumnOverCompensationPhase1.HeaderText = "A" + Language.getInstance().GetString("27434");
            // The compensation value columns are 100 wide and their bound columns 120, while every
            // other column is 120.
            this.ColumnOverCompensationPhase1.Name = "ColumnOverCompensationPhase1";
            this.ColumnOverCompensationPhase1.Width = 100;
            // 
            // ColumnOverCompensationPhase2
            // 
            this.ColumnOverCompensationPhase2.HeaderText = "B" + Language.getInstance().GetString("27434");
            this.ColumnOverCompensationPhase2.Name = "ColumnOverCompensationPhase2";
            this.ColumnOverCompensationPhase2.Width = 100;
            // 
            // ColumnOverCompensationPhase3
            // 
            this.ColumnOverCompensationPhase3.HeaderText = "C" + Language.getInstance().GetString("27434");
            this.ColumnOverCompensationPhase3.Name = "ColumnOverCompensationPhase3";
            this.ColumnOverCompensationPhase3.Width = 100;
            // 
            // ColumnOverCompensationTotal
            // 
            this.ColumnOverCompensationTotal.HeaderText = Language.getInstance().GetString("27498") + "(" + Language.getInstance().GetString("27434");
            this.ColumnOverCompensationTotal.Name = "ColumnOverCompensationTotal";
            this.ColumnOverCompensationTotal.Width = 100;
            // 
            // ColumnOverCompensationBound
            // 
            this.ColumnOverCompensationBound.HeaderText = Language.getInstance().GetString("27502") + "(" + Language.getInstance().GetString("27434");
            this.ColumnOverCompensationBound.Name = "ColumnOverCompensationBound";
            this.ColumnOverCompensationBound.Width = 120;
            // 
            // ColumnUnderCompensationPhase1
            // 
            this.ColumnUnderCompensationPhase1.HeaderText = "A" + Language.getInstance().GetString("27418");
            this.ColumnUnderCompensationPhase1.Name = "ColumnUnderCompensationPhase1";
            this.ColumnUnderCompensationPhase1.Width = 100;
            // 
            // ColumnUnderCompensationPhase2
            // 
            this.ColumnUnderCompensationPhase2.HeaderText = "B" + Language.getInstance().GetString("27418");
            this.ColumnUnderCompensationPhase2.Name = "ColumnUnderCompensationPhase2";
            this.ColumnUnderCompensationPhase2.Width = 100;
            // 
            // ColumnUnderCompensationPhase3
            // 
            this.ColumnUnderCompensationPhase3.HeaderText = "C" + Language.getInstance().GetString("27418");
            this.ColumnUnderCompensationPhase3.Name = "ColumnUnderCompensationPhase3";
            this.ColumnUnderCompensationPhase3.Width = 100;
            // 
            // ColumnUnderCompensationTotal
            // 
            this.ColumnUnderCompensationTotal.HeaderText = Language.getInstance().GetString("27498") + "(" + Language.getInstance().GetString("27418");
            this.ColumnUnderCompensationTotal.Name = "ColumnUnderCompensationTotal";
            this.ColumnUnderCompensationTotal.Width = 100;
            // 
            // ColumnUnderCompensationBound
            // 
            this.ColumnUnderCompensationBound.HeaderText = Language.getInstance().GetString("27502") + "(" + Language.getInstance().GetString("27418");
            this.ColumnUnderCompensationBound.Name = "ColumnUnderCompensationBound";
            this.ColumnUnderCompensationBound.Width = 120;
            // 
            // ColumnTemperature
            // 
            this.ColumnTemperature.HeaderText = Language.getInstance().GetString("35050");
            this.ColumnTemperature.Name = "ColumnTemperature";
            this.ColumnTemperature.Width = 120;
            // 
            // ColumnTemperatureBound
            // 
            this.ColumnTemperatureBound.HeaderText = "34868";
            this.ColumnTemperatureBound.Name = "ColumnTemperatureBound";
            this.ColumnTemperatureBound.Width = 120;
        }
        #endregion

        /// <summary>
        /// Copies the device's global alarm enable mask into the filter. If bit j of Values32[13]
        /// in the latest parameter record is set, checkbox j is checked and enabled; if it is
        /// clear, the box is unchecked and disabled. With no parameter record, the checkboxes keep
        /// their current state.
        /// </summary>
        public void SetGlobalAlarmsCheckBoxes ()
        {
            RecordParametersV18 paraphase = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableParameters.GetLastRecord();
            if (paraphase == null)
            {
                return;
            }

            // Bits above 10 are ignored, the same range FillDataGridViewAlarms tests. Example: a
            // mask of 3 leaves boxes 0 and 1 checked and usable, and 2 to 10 unchecked and greyed
            // out.
            for (int j = 0; j <= 10; j++)
            {
                if (((paraphase.Values32[13] & (Convert.ToInt16(Math.Pow(2, j)))) != 0))
                {
                    // Because a clear bit also unchecks the box, FillDataGridViewAlarms lists no
                    // rows for alarm kinds the device has not enabled. Any earlier user choice is
                    // overwritten on each call.
                    _globalAlarms[j].Checked = true;
                    _globalAlarms[j].Enabled = true;
                }
                else
                {
                    _globalAlarms[j].Checked = false;
                    _globalAlarms[j].Enabled = false;
                }

            }
        }

        /// <summary>
        /// Does the same for phase alarms, reading the mask from Values32[12] of the latest
        /// parameter record.
        /// </summary>
        public void SetPhaseAlarmsCheckBoxes ()
        {
            RecordParametersV18 paraphase = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableParameters.GetLastRecord();
            if (paraphase == null)
            {
                return;
            }
            // Bit 9 is the last one tested, so _phaseAlarms needs ten entries and higher mask bits
            // have no effect.
            for (int j = 0; j <= 9; j++)
            {
                if (((paraphase.Values32[12] & (Convert.ToInt16(Math.Pow(2, j)))) != 0))
                {
                    _phaseAlarms[j].Checked = true;
                    _phaseAlarms[j].Enabled = true;
                }
                else
                {
                    _phaseAlarms[j].Checked = false;
                    _phaseAlarms[j].Enabled = false;
                }

            }
        }

    }

}
