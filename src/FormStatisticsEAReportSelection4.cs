/*
 * Lets the user pick a date and time, and on Create fills caller-owned objects with harmonic data
 * for that moment. It reads two harmonic records and one measurement record from the device's
 * database and decodes them into twelve dictionaries, a label and a harmonic time object. Create
 * only works after the parameterized constructor, because the default one leaves the device,
 * label, dictionaries and time object null. FillData may switch the device to the database file
 * for the picked year before it reads. The form closes after Create whether or not data was found,
 * and the label text shows how far the lookup got.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds only references supplied by the caller and creates none of the twelve dictionaries
    /// itself.
    /// </summary>
    class FormStatisticsEAReportSelection4 : Form
    {
        /// <summary>
        /// Receives the two matched harmonic records, their ids, their shared time and the two
        /// scale factors read in FillData.
        /// </summary>
        WrapperHarmonicDateTime _wHDateTime;
        DeviceEA _deviceEA;

        public FormStatisticsEAReportSelection4()
        {
            InitializeComponent();
            // SetText must run after InitializeComponent, because it writes to controls that
            // InitializeComponent creates.
            SetText();
        }

        /// <summary>
        /// The label, the twelve harmonic collections and the harmonic time belong to the caller
        /// (FormStatisticsEA_2) and are filled in place.
        /// </summary>
        public FormStatisticsEAReportSelection4(DeviceEA deviceEA, Label labelReportInfo4,
            Dictionary<string, float> voltagePhase1, Dictionary<string, float> voltagePhase2, Dictionary<string, float> voltagePhase3,
            Dictionary<string, float> currentPhase1, Dictionary<string, float> currentPhase2, Dictionary<string, float> currentPhase3,
            Dictionary<string, float> rateVoltagePhase1, Dictionary<string, float> rateVoltagePhase2, Dictionary<string, float> rateVoltagePhase3,
            Dictionary<string, float> rateCurrentPhase1, Dictionary<string, float> rateCurrentPhase2, Dictionary<string, float> rateCurrentPhase3,
            WrapperHarmonicDateTime wHDateTime) : this()
        {
            _deviceEA = deviceEA;
            _labelReportInfo4 = labelReportInfo4;
            dataHarmonicVoltagePhase1 = voltagePhase1;
            dataHarmonicVoltagePhase2 = voltagePhase2;
            dataHarmonicVoltagePhase3 = voltagePhase3;
            dataHarmonicCurrentPhase1 = currentPhase1;
            dataHarmonicCurrentPhase2 = currentPhase2;
            dataHarmonicCurrentPhase3 = currentPhase3;
            dataHarmonicRateVoltagePhase1 = rateVoltagePhase1;
            dataHarmonicRateVoltagePhase2 = rateVoltagePhase2;
            dataHarmonicRateVoltagePhase3 = rateVoltagePhase3;
            dataHarmonicRateCurrentPhase1 = rateCurrentPhase1;
            dataHarmonicRateCurrentPhase2 = rateCurrentPhase2;
            dataHarmonicRateCurrentPhase3 = rateCurrentPhase3;
            _wHDateTime = wHDateTime;
        }

        private void buttonCreate_Click(Object _dso, EventArgs _e)
        {
            FillData();
            // Close runs even when FillData returned early, so a date with no matching records
            // still closes the dialog, with the label left at the Info.0 text.
            Close();
        }

        private void FillData()
        {
            // Set first to the Info.0 text with the picked date; only a fully successful lookup
            // replaces it with Info.1, so every early return below leaves this text.
            _labelReportInfo4.Text = Language.getInstance().GetString("Statistic.EA.Report.Harmonic.4.Info.0").Replace("%time%", _dateTimePickerSelectDate.Value.ToString("dd.MM.yyyy"));
            RecordDeviceDatabaseFile rddfTmp = null;
            // The device's open database covers one year; a different picked year loads that
            // year's file record, and SetDatabase points the device at it before the harmonic
            // lookups.
            if (_deviceEA.Info.rddf.Year != _dateTimePickerSelectDate.Value.Year)
            {
                rddfTmp = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceEA.Info.rdd0.Id, _dateTimePickerSelectDate.Value.Year);
                if (rddfTmp == null)
                {
                    // No file exists for that year, so nothing in the shared objects is written.
                    return;
                }
                ((DatabaseDeviceEA)_deviceEA.DbDevice).SetDatabase(rddfTmp);
            }
            // The picker value includes its time part, so the time the user set takes part in
            // selecting the first harmonic record.
            _wHDateTime.RecordHarmonics1EA = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableHarmonics1.GetRecordByTime(_dateTimePickerSelectDate.Value);
            if (_wHDateTime.RecordHarmonics1EA == null)
            {
                return;
            }
            // The second record is looked up by the first record's own time, not by the picked
            // value, so both sets come from one stored moment.
            _wHDateTime.RecordHarmonics2EA = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableHarmonics2.GetRecordByTime(_wHDateTime.RecordHarmonics1EA.Time);
            if (_wHDateTime.RecordHarmonics2EA == null)
            {
                return;
            }
            // If the times differ, the method ends without filling any dictionary, but _wHDateTime
            // still holds both records stored above.
            if (DateTime.Compare(_wHDateTime.RecordHarmonics1EA.Time, _wHDateTime.RecordHarmonics2EA.Time) == 0)
            {
                RecordMeasurementsEA recordMeasurementsEA = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableMeasuremnets.GetRecord(_wHDateTime.RecordHarmonics1EA.Time);
                if (recordMeasurementsEA == null)
                {
                    return;
                }
                // Values32[0] scaled by 0.1 becomes VTRF, so 100 gives 10; Values32[1] is stored
                // unscaled as CTRF, which multiplies every current harmonic below.
                _wHDateTime.VTRF = recordMeasurementsEA.Values32[0] * 0.1f;
                _wHDateTime.CTRF = recordMeasurementsEA.Values32[1];
                _wHDateTime.Time = _wHDateTime.RecordHarmonics1EA.Time;
                _wHDateTime.Rh1Id = _wHDateTime.RecordHarmonics1EA.RecordId;
                _wHDateTime.Rh2Id = _wHDateTime.RecordHarmonics2EA.RecordId;
                _labelReportInfo4.Text = Language.getInstance().GetString("Statistic.EA.Report.Harmonic.4.Info.1").Replace("%time%", _wHDateTime.Time.ToString("dd.MM.yyyy"));
                // Indices 0 to 95 form six blocks of 16, one block per dictionary, and GetKey
                // names each entry from slot i % 16. Slot 0 of each block takes its value from
                // index 96 to 101 instead, so the record needs at least 102 values. Add throws on
                // a key that already exists, so each dictionary must be empty on entry.
                for (int i = 0; i < _wHDateTime.RecordHarmonics1EA.Values32.Length; i++)
                {
                    // Voltage Phase1
                    if (i >= 0 && i <= 15)
                    {
                        if (i == 0)
                        {
                            // Voltages are scaled by 0.1: Values32[96] = 2305 stores 230.5 under
                            // "f".
                            dataHarmonicVoltagePhase1.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[96] * 0.1f));
                        }
                        else
                        {
                            dataHarmonicVoltagePhase1.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f));
                        }
                    }
                    // Voltage Phase2
                    if (i >= 16 && i <= 31)
                    {
                        if (i == 16)
                        {
                            dataHarmonicVoltagePhase2.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[97] * 0.1f));
                        }
                        else
                        {
                            dataHarmonicVoltagePhase2.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f));
                        }
                    }
                    // Voltage Phase3
                    if (i >= 32 && i <= 47)
                    {
                        if (i == 32)
                        {
                            dataHarmonicVoltagePhase3.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[98] * 0.1f));
                        }
                        else
                        {
                            dataHarmonicVoltagePhase3.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * 0.1f));
                        }
                    }
                    // Current Phase1
                    if (i >= 48 && i <= 63)
                    {
                        if (i == 48)
                        {
                            // Currents are scaled by CTRF and 0.001: Values32[99] = 1500 with CTRF
                            // 40 gives 1500 * 40 * 0.001 = 60.
                            dataHarmonicCurrentPhase1.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[99] * _wHDateTime.CTRF * 0.001f));
                        }
                        else
                        {
                            // For example, i = 53 is slot 5, so Values32[53], scaled, is stored
                            // under "fh11".
                            dataHarmonicCurrentPhase1.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * _wHDateTime.CTRF * 0.001f));
                        }
                    }
                    // Current Phase2
                    if (i >= 64 && i <= 79)
                    {
                        if (i == 64)
                        {
                            dataHarmonicCurrentPhase2.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[100] * _wHDateTime.CTRF * 0.001f));
                        }
                        else
                        {
                            dataHarmonicCurrentPhase2.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * _wHDateTime.CTRF * 0.001f));
                        }
                    }
                    // Current Phase3
                    if (i >= 80 && i <= 95)
                    {
                        if (i == 80)
                        {
                            dataHarmonicCurrentPhase3.Add("f", (_wHDateTime.RecordHarmonics1EA.Values32[101] * _wHDateTime.CTRF * 0.001f));
                        }
                        else
                        {
                            dataHarmonicCurrentPhase3.Add(GetKey(i), (_wHDateTime.RecordHarmonics1EA.Values32[i] * _wHDateTime.CTRF * 0.001f));
                        }
                    }
                }
                // The second record uses the same six 16-value blocks, but slot 0 keeps its own
                // index: i = 48 stores Values32[48] * 0.1 under "f" in the current phase 1 rates.
                // Currents here are scaled by 0.1, the same as voltages, with no CTRF.
                for (int i = 0; i < _wHDateTime.RecordHarmonics2EA.Values32.Length; i++)
                {
                    // Voltage Phase1
                    if (i >= 0 && i <= 15)
                    {
                        dataHarmonicRateVoltagePhase1.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }

                    // Voltage Phase2
                    if (i >= 16 && i <= 31)
                    {
                        dataHarmonicRateVoltagePhase2.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }

                    // Voltage Phase3
                    if (i >= 32 && i <= 47)
                    {
                        dataHarmonicRateVoltagePhase3.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }

                    // Current Phase1
                    if (i >= 48 && i <= 63)
                    {
                        dataHarmonicRateCurrentPhase1.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }

                    // Current Phase2
                    if (i >= 64 && i <= 79)
                    {
                        dataHarmonicRateCurrentPhase2.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }

                    // Current Phase3
                    if (i >= 80 && i <= 95)
                    {
                        dataHarmonicRateCurrentPhase3.Add(GetKey(i), (_wHDateTime.RecordHarmonics2EA.Values32[i] * 0.1f));
                    }
                }
            }
        }

        /// <summary>
        /// Maps an index to a key through its slot _o % 16: slot 0 gives "f", and slot n from 1 to
        /// 15 gives "fh" plus the odd order 2n + 1, so 37 is slot 5 and gives "fh11". A negative _o
        /// gives a negative remainder that matches no case, so the method returns the empty string.
        /// </summary>
        private string GetKey(int _o)
        {
            string s = default(string);
            s = "";

            int iTmp3 = (_o % 16);

            switch (iTmp3)
            {
                // Slots 7 to 15 hold the odd harmonics 15 to 31.
                case 7:
                    {
                        s = "fh15";
                        break;
                    }
                case 8:
                    {
                        s = "fh17";
                        break;
                    }
                case 9:
                    {
                        s = "fh19";
                        break;
                    }
                case 10:
                    {
                        s = "fh21";
                        break;
                    }
                case 11:
                    {
                        s = "fh23";
                        break;
                    }
                case 12:
                    {
                        s = "fh25";
                        break;
                    }
                case 13:
                    {
                        s = "fh27";
                        break;
                    }
                case 14:
                    {
                        s = "fh29";
                        break;
                    }
                case 15:
                    {
                        s = "fh31";
                        break;
                    }
                case 0:
                    {
                        s = "f";
                        break;
                    }
                case 1:
                    {
                        s = "fh3";
                        break;
                    }
                case 2:
                    {
                        s = "fh5";
                        break;
                    }
                case 3:
                    {
                        s = "fh7";
                        break;
                    }
                case 4:
                    {
                        s = "fh9";
                        break;
                    }
                case 5:
                    {
                        s = "fh11";
                        break;
                    }
                case 6:
                    {
                        s = "fh13";
                        break;
                    }
            }
            return s;
        }

        private void SetText()
        {
            // Replaces the designer's default texts with language strings; the info label and the
            // date label reuse keys from the first harmonic report.
            this.Text = Language.getInstance().GetString("Statistic.EA.Report.Harmonic.4");
            _labelHarmonicReportSelectionInfo0.Text = Language.getInstance().GetString("Statistic.EA.Report.Harmonic.1.InfoLabel.0");
            _labelSelectDate.Text = Language.getInstance().GetString("Statistic.EA.Report.Harmonic.1.SelectDateLabel");
            _buttonCreate.Text = Language.getInstance().GetString("Button.Create");
        }

        protected override void Dispose(bool _disposing)
        {
            // The container is only disposed when it is set and the call comes from Dispose()
            // rather than from a finalizer.
            if (_disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(_disposing);
        }

        /// <summary>
        /// Builds a group box holding a panel with the info label, the date label and the picker,
        /// plus the Create button wired to buttonCreate_Click. The picker's custom format shows the
        /// time as well as the date, so the user can set the exact moment that FillData looks up.
        /// The form has a fixed tool-window border and opens centred on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelContent1 = new System.Windows.Forms.Panel();
            this._dateTimePickerSelectDate = new System.Windows.Forms.DateTimePicker();
            this._labelSelectDate = new System.Windows.Forms.Label();
            this._labelHarmonicReportSelectionInfo0 = new System.Windows.Forms.Label();
            this._buttonCreate = new System.Windows.Forms.Button();
            this._groupBox1 = new System.Windows.Forms.GroupBox();
            this._panelContent1.SuspendLayout();
            this._groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelContent1
            // 
            this._panelContent1.Controls.Add(this._dateTimePickerSelectDate);
            this._panelContent1.Controls.Add(this._labelSelectDate);
            this._panelContent1.Controls.Add(this._labelHarmonicReportSelectionInfo0);
            this._panelContent1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelContent1.Location = new System.Drawing.Point(3, 16);
            this._panelContent1.Name = "_panelContent1";
            this._panelContent1.Size = new System.Drawing.Size(571, 69);
            this._panelContent1.TabIndex = 24;
            // 
            // _dateTimePickerSelectDate
            // 
            this._dateTimePickerSelectDate.CustomFormat = "dd'.'MM'.'yyyy't'HH:mm:ss";
            this._dateTimePickerSelectDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dateTimePickerSelectDate.Location = new System.Drawing.Point(35, 40);
            this._dateTimePickerSelectDate.Name = "_dateTimePickerSelectDate";
            this._dateTimePickerSelectDate.Size = new System.Drawing.Size(110, 20);
            this._dateTimePickerSelectDate.TabIndex = 2;
            // 
            // _labelSelectDate
            // 
            this._labelSelectDate.AutoSize = true;
            this._labelSelectDate.Location = new System.Drawing.Point(2, 43);
            this._labelSelectDate.Name = "_labelSelectDate";
            this._labelSelectDate.Size = new System.Drawing.Size(31, 13);
            this._labelSelectDate.TabIndex = 1;
            this._labelSelectDate.Text = "Date";
            // 
            // _labelHarmonicReportSelectionInfo0
            // 
            this._labelHarmonicReportSelectionInfo0.AutoSize = true;
            this._labelHarmonicReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
            this._labelHarmonicReportSelectionInfo0.Name = "_labelHarmonicReportSelectionInfo0";
            this._labelHarmonicReportSelectionInfo0.Size = new System.Drawing.Size(238, 13);
            this._labelHarmonicReportSelectionInfo0.TabIndex = 0;
            this._labelHarmonicReportSelectionInfo0.Text = "Select date/time for harmonic data";
            // 
            // _buttonCreate
            // 
            this._buttonCreate.Location = new System.Drawing.Point(473, 106);
            this._buttonCreate.Name = "_buttonCreate";
            this._buttonCreate.Size = new System.Drawing.Size(116, 23);
            this._buttonCreate.TabIndex = 23;
            this._buttonCreate.Text = "Create";
            this._buttonCreate.UseVisualStyleBackColor = true;
            this._buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // _groupBox1
            // 
            this._groupBox1.Controls.Add(this._panelContent1);
            this._groupBox1.Location = new System.Drawing.Point(12, 10);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new System.Drawing.Size(577, 88);
            this._groupBox1.TabIndex = 25;
            this._groupBox1.TabStop = false;
            // 
            // FormStatisticsEAReportSelection4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 142);
            this.Controls.Add(this._groupBox1);
            this.Controls.Add(this._buttonCreate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(612, 164);
            this.Name = "FormStatisticsEAReportSelection4";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Harmonic Report";
            this._panelContent1.ResumeLayout(false);
            this._panelContent1.PerformLayout();
            this._groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel _panelContent1;
        private DateTimePicker _dateTimePickerSelectDate;
        private Label _labelSelectDate;
        private Label _labelHarmonicReportSelectionInfo0;
        private Button _buttonCreate;
        private GroupBox _groupBox1;
        /// <summary>
        /// The caller's label, assigned only by the parameterized constructor; InitializeComponent
        /// neither creates it nor adds it to this form's controls.
        /// </summary>
        private Label _labelReportInfo4;

        /// <summary>
        /// Amplitude dictionaries keyed "f" and "fh3" to "fh31", filled from the first harmonic
        /// record.
        /// </summary>
        Dictionary<string, float> dataHarmonicVoltagePhase1;
        Dictionary<string, float> dataHarmonicVoltagePhase2;
        Dictionary<string, float> dataHarmonicVoltagePhase3;
        Dictionary<string, float> dataHarmonicCurrentPhase1;
        Dictionary<string, float> dataHarmonicCurrentPhase2;
        Dictionary<string, float> dataHarmonicCurrentPhase3;
        /// <summary>
        /// Rate dictionaries filled from the second harmonic record, using the same keys as the
        /// amplitude dictionaries.
        /// </summary>
        Dictionary<string, float> dataHarmonicRateVoltagePhase1;
        Dictionary<string, float> dataHarmonicRateVoltagePhase2;
        Dictionary<string, float> dataHarmonicRateVoltagePhase3;
        Dictionary<string, float> dataHarmonicRateCurrentPhase1;
        Dictionary<string, float> dataHarmonicRateCurrentPhase2;
        Dictionary<string, float> dataHarmonicRateCurrentPhase3;

        /// <summary>
        /// Checked for null in Dispose; InitializeComponent does not assign it.
        /// </summary>
        private IContainer components;
    }
}
