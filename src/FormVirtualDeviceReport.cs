/*
 * Builds energy reports for one virtual meter. The constructor reads the meter's members from the
 * virtual-device set table, flattens nested sets and stores the result in _deviceIdBehaviorList.
 * The report-type combo chooses the report: a monthly grid with one column per day, or a table of
 * start and end counters over a date range. Its change handler swaps the input panel and grid to
 * match. Each report opens every member's yearly database, subtracts a first reading from a last
 * one and signs the result into a footer row. xlssaver records which grid was filled, and Save As
 * exports that grid.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;


namespace Norvavan.Tracking
{
    public partial class FormVirtualDeviceReport : Form
    {
        /// <summary>
        /// Gives the full device descriptions used for row labels and for the status text shown
        /// while each meter is read.
        /// </summary>
        private Utility _utility;
        /// <summary>
        /// Id of the virtual meter shown by this form. The constructor uses it to fetch both the
        /// meter's own record and its list of members.
        /// </summary>
        private int _virtualDeviceId;
        /// <summary>
        /// Database record of the virtual meter. The daily report uses its Description as the label
        /// of the footer row.
        /// </summary>
        private RecordVirtualDevice _recordVirtualDevice;
        /// <summary>
        /// Flattened member meters, keyed by real device id, with the behavior as the value. It is
        /// built once in the constructor, so changes to the set made while the form is open are not
        /// seen. Both report methods loop over it and make at most one row per entry.
        /// </summary>
        private Dictionary<int, int> _deviceIdBehaviorList;

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before InitScreen fills
        /// the combo boxes and SetText writes their captions. The member list is flattened here, so
        /// it is ready before any report can run.
        /// </summary>
        public FormVirtualDeviceReport(int virtualDeviceId)
        {
            InitializeComponent();
            _virtualDeviceId = virtualDeviceId;
            // Fetched once. Only its Description is read later, by the footer of the daily report.
            _recordVirtualDevice = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(_virtualDeviceId);

            _utility = new Utility();
            _deviceIdBehaviorList = new Dictionary<int, int>();

            // Nested virtual devices are expanded into their meters; a device that appears more than
            // once keeps only its first behavior, so each meter is counted once in every total. A
            // value of 0 means the meter adds to the virtual meter, and any other value subtracts.
            foreach (var element in getDeviceList(DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.GetDeviceIdBehaviorList(_virtualDeviceId)))
                if (!_deviceIdBehaviorList.ContainsKey(element.Key))
                    _deviceIdBehaviorList.Add(element.Key, element.Value);

            InitScreen();
            // Replaces the designer placeholder captions with language strings looked up by key.
            SetText();
        }

        /// <summary>
        /// Flattens a device-to-behavior map recursively. Entries with behavior 2 or 3 are treated
        /// as virtual devices: their own set is fetched and flattened in turn. Every other entry is
        /// copied as it is. The first occurrence of an id wins, whether it was reached directly or
        /// through a nested set. Example: input {5:0, 9:2}, where device 9's set is {5:1, 7:1},
        /// gives {5:0, 7:1}, because 5 was already added when 9 is expanded.
        /// </summary>
        Dictionary<int, int> getDeviceList(Dictionary<int, int> inputDeviceIdBehaviorList)
        {
            Dictionary<int, int> resultDeviceIdBehaviorList = new Dictionary<int, int>();
            Dictionary<int, int> deviceList;

            foreach (var element in inputDeviceIdBehaviorList)
            {
                // Behaviors 2 and 3 mark a nested virtual device. Its key is looked up as a
                // virtual device id instead of being kept as a meter.
                if (element.Value == 2 || element.Value == 3)
                {
                    deviceList = DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.GetDeviceIdBehaviorList(element.Key);
                    // Nested meters keep the behaviors stored in the inner set; the outer 2 or 3
                    // is not applied to them. They are merged before later entries at this level,
                    // so an earlier nested meter blocks a later direct entry with the same id.
                    foreach (var element2 in getDeviceList(deviceList))
                        if (!resultDeviceIdBehaviorList.ContainsKey(element2.Key))
                            resultDeviceIdBehaviorList.Add(element2.Key, element2.Value);

                    // Skips the copy below, so the id of the nested virtual device itself never
                    // appears in the result.
                    continue;
                }

                // A direct meter keeps its behavior. A later repeat of an id that is already
                // present is ignored.
                if (!resultDeviceIdBehaviorList.ContainsKey(element.Key))
                    resultDeviceIdBehaviorList.Add(element.Key, element.Value);
            }

            return resultDeviceIdBehaviorList;
        }

        /// <summary>
        /// Fills the selection lists. The report methods depend on the order set here: month index
        /// 0 is month 1, and so on up to index 11 for month 12.
        /// </summary>
        private void InitScreen()
        {
            // Year bounds come from the database-file table. A 0 from either bound is treated as
            // no data, which leaves the year list empty with nothing selected.
            int minYear = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetMinYear();
            int maxYear = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetMaxYear();

            comboBoxYear.Items.Clear();
            if (maxYear != 0 && minYear != 0)
            {
                // Adds every year in the range, both ends included, and selects the last one.
                // Example: a minimum of Y and a maximum of Y+2 give three items, with Y+2
                // selected. The items are boxed ints, which FillDailyEnergyReport casts back.
                for (int year = minYear; year <= maxYear; year++)
                    comboBoxYear.Items.Add(year);
                comboBoxYear.SelectedIndex = comboBoxYear.Items.Count - 1;
            }

            // Twelve month names in calendar order. FillDailyEnergyReport adds 1 to the selected
            // index to get the month number, and GetMonth maps that number back to the same
            // language keys.
            comboBoxMonth.Items.Clear();
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.1.name")); // ocak
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.2.name")); // şubat
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.3.name")); // mart
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.4.name")); // nisan
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.5.name")); // mayıs
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.6.name")); // haziran
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.7.name")); // temmuz
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.8.name")); // ağustos
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.9.name")); // eylül
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.10.name")); // ekim
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.11.name")); // kasım
            comboBoxMonth.Items.Add(Language.getInstance().GetString("kistas.12.name")); // aralık
            comboBoxMonth.SelectedIndex = 0;

            // The order total, capacitive, inductive fixes the indexes 0, 1, 2 that every report
            // method branches on.
            comboBoxEnergyType.Items.Clear();
            comboBoxEnergyType.Items.Add(Language.getInstance().GetString("common.en")); //toplam
            comboBoxEnergyType.Items.Add(Language.getInstance().GetString("common.ce")); //kapasitif
            comboBoxEnergyType.Items.Add(Language.getInstance().GetString("common.ie")); //endüktif
            comboBoxEnergyType.SelectedIndex = 0;

            // The date-range panel has its own energy-type list in the same order.
            // FillDateRangeEnergyReport maps these indexes to counter slots, not to the branches
            // of the daily report.
            comboBoxEnergyType2.Items.Clear();
            comboBoxEnergyType2.Items.Add(Language.getInstance().GetString("common.en")); //toplam
            comboBoxEnergyType2.Items.Add(Language.getInstance().GetString("common.ce")); //kapasitif
            comboBoxEnergyType2.Items.Add(Language.getInstance().GetString("common.ie")); //endüktif
            comboBoxEnergyType2.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the chosen report synchronously on the UI thread. While it runs, the input panel
        /// and Save As are disabled and a wait cursor is shown; all three are restored afterwards.
        /// Report-type index 0 runs the daily grid. Any other index, including no selection, runs
        /// the date-range table.
        /// </summary>
        private void buttonCreateReport_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.panelUstMenu.Enabled = false;
            this.buttonSaveAs.Enabled = false;

            // aylık rapor mu, tarih aralığı raporu mu?
            if (comboBoxReportType.SelectedIndex == 0)
                FillDailyEnergyReport();
            else
                FillDateRangeEnergyReport();
            
            this.buttonSaveAs.Enabled = true;
            this.panelUstMenu.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds one row per member meter with its consumption for each day of the chosen month,
        /// then adds a footer row of signed totals. Column 0 holds the device, columns 1 to 31 the
        /// days, column 32 the sum of the meter's day values, and column 33 a first-to-last month
        /// value as text. The totals array is indexed one lower than the columns: totals[i-1] is
        /// day i, totals[31] is column 32 and totals[32] is column 33.
        /// </summary>
        private void FillDailyEnergyReport()
        {
            // seçilen ay
            int monthIndex = this.comboBoxMonth.SelectedIndex + 1;

            // seçilen yıl
            int yearIndex = (int)(this.comboBoxYear.SelectedItem);

            // günlük toplamlar
            double[] totals = new double[33];

            // aylık toplam
            double monthTotal = 0;

            // Clears the previous report first. Refresh repaints at once, because the loop below
            // keeps the UI thread busy and no other repaint would happen until it ends.
            dataGridViewEnergyReportDaily.Rows.Clear();
            dataGridViewEnergyReportDaily.Refresh();

            // gün başlıkları ayarlanıyor
            int daycount = Utility.GetDayCountInMonth(yearIndex, monthIndex);
            // Days past the end of the month are hidden, not removed, so the column indexes stay
            // fixed at 1 to 31. For a 28-day month, columns 29 to 31 are hidden. Visible headers
            // read day/month/year with two-digit day and month, so day 5 of month 2 starts with
            // 05/02/.
            for (int i = 1; i < 32; i++)
            {
                if (i > daycount)
                    this.dataGridViewEnergyReportDaily.Columns[i].Visible = false;
                else
                {
                    this.dataGridViewEnergyReportDaily.Columns[i].Visible = true;
                    this.dataGridViewEnergyReportDaily.Columns[i].HeaderText = i.ToString("00") + "/" + monthIndex.ToString("00") + "/" + yearIndex;
                }
            }

            // One pass per flattened meter. monthTotal is reset for each meter and holds that
            // meter's signed sum of its unrounded day values.
            foreach (var deviceBehavioElement in _deviceIdBehaviorList)
            {
                int deviceId = deviceBehavioElement.Key;
                monthTotal = 0;

                // The status label is repainted at once, so the user can see which meter is being
                // read during the blocking loop.
                labelStatus.Text = Language.getInstance().GetString("vdreport.status").Replace("{device}", _utility.FindFullDescriptionDevice(deviceId));
                labelStatus.Refresh();

                // cihazın database kayıtını bul
                RecordDeviceDatabaseFile recordDatabase = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, yearIndex);
                // A meter with no database file for the chosen year, or with no detail record,
                // gets no row and adds nothing to any total.
                if (recordDatabase == null) continue;
                RecordDeviceDetail0 recordDevice = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
                if (recordDevice == null) continue;
                
                // Builds the device-specific database object. The branches below cast it to the
                // concrete class that matches DeviceType, so the type code and the object built
                // here have to agree.
                IDatabaseDevice tableDeviceType = Builder.CreateDatabaseDeviceObject(recordDevice, recordDatabase);

                // bir aylık örnekleri rapor datagridview'a yaz
                DataGridViewRow row = new DataGridViewRow();
                // CreateCells sizes the row to the grid's 34 columns (device, 31 days, two
                // totals), so the indexes 0 to 33 used below are valid.
                row.CreateCells(dataGridViewEnergyReportDaily);

                row.Cells[0].Value = _utility.FindFullDescriptionDevice(deviceId);

                // Hidden days are skipped. A day with no first/last energy records, or with no
                // matching measurement record, leaves its cell empty and adds nothing. A meter
                // whose type matches none of the branches keeps all day cells empty.
                for (int i = 1; i < 32; i++)
                {
                    if (i > daycount) continue;
                                       
                    // Type 88111 uses the V18 tables. Each counter is multiplied by measurement
                    // value 0 recorded at the same time, and the day's value is the last product
                    // minus the first, divided by 1000 for display.
                    if (recordDevice.DeviceType == 88111)
                    {
                        // The result is used as a pair: index 0 is the day's first energy record
                        // and index 1 its last. Null skips the day.
                        RecordEnergiesV18[] records = ((TableEnergiesV18)((DatabaseDeviceV18)tableDeviceType).tableEnergies).GetFirstLastRecordsByDay(yearIndex, monthIndex, i);
                        if (records == null)
                            continue;

                        // Each multiplier is read from the measurement record stamped with its
                        // energy record's time. A multiplier that changes during the day is
                        // therefore applied to each end separately.
                        RecordMeasurementsV18 firstRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                        RecordMeasurementsV18 lastRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                        if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                            continue;

                        // Counter slots are 1 for active, 2 for inductive and 3 for capacitive.
                        // Example: a first counter of 1000 and a last of 1500, both at multiplier
                        // 10, give 15000 - 10000 = 5000, which the cell shows as 5.
                        double activeEnergy = records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0];
                        double inductiveEnergy = records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0];
                        double capacitiveEnergy = records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0];

                        // The cell always shows the meter's own value; only the totals carry the
                        // sign. The day footer adds the rounded cell value, while monthTotal adds
                        // the unrounded one. The footer month sum can therefore differ slightly
                        // from the sum of the footer day cells.
                        if (comboBoxEnergyType.SelectedIndex == 0)
                        {
                            row.Cells[i].Value = Math.Round(activeEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (activeEnergy / 1000);
                                totals[i - 1] += Math.Round(activeEnergy / 1000, 2);
                            }
                            else
                            {
                                // A subtracted meter lowers both its own monthTotal and the shared
                                // day total, so its monthTotal ends up negative.
                                monthTotal -= (activeEnergy / 1000);
                                totals[i - 1] -= Math.Round(activeEnergy / 1000, 2);
                            }

                        }
                        else if (comboBoxEnergyType.SelectedIndex == 1)
                        {
                            // Index 1 is capacitive, which reads counter slot 3.
                            row.Cells[i].Value = Math.Round(capacitiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (capacitiveEnergy / 1000);
                                totals[i - 1] += Math.Round(capacitiveEnergy / 1000, 2); ;
                            }
                            else
                            {
                                monthTotal -= (capacitiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(capacitiveEnergy / 1000, 2);
                            }


                        }
                        else
                        {
                            // Any index other than 0 and 1 lands here as inductive, which reads
                            // counter slot 2.
                            row.Cells[i].Value = Math.Round(inductiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (inductiveEnergy / 1000);
                                totals[i - 1] += Math.Round(inductiveEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (inductiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(inductiveEnergy / 1000, 2);
                            }
                        }
                        
                        
                    }
                    else if (recordDevice.DeviceType == 88100)
                    {
                        // Type 88100 uses the V12 tables and the same slots. The scaled difference
                        // is also divided by 3600 before the display division by 1000. Example: a
                        // scaled difference of 7,200,000 becomes 2000 and is shown as 2.
                        RecordEnergiesV12[] records = ((TableEnergiesV12)((DatabaseDeviceV12)tableDeviceType).tableEnergies).GetFirstLastRecordsByDay(yearIndex, monthIndex, i);
                        if (records == null)
                            continue;

                        RecordMeasurementsV12 firstRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                        RecordMeasurementsV12 lastRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                        if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                            continue;

                        double activeEnergy = (records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0]) / 3600;
                        double inductiveEnergy = (records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0]) / 3600;
                        double capacitiveEnergy = (records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0]) / 3600;

                        if (comboBoxEnergyType.SelectedIndex == 0)
                        {
                            row.Cells[i].Value = Math.Round(activeEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (activeEnergy / 1000);
                                totals[i - 1] += Math.Round(activeEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (activeEnergy / 1000);
                                totals[i - 1] -= Math.Round(activeEnergy / 1000, 2);
                            }

                        }
                        else if (comboBoxEnergyType.SelectedIndex == 1)
                        {
                            row.Cells[i].Value = Math.Round(capacitiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (capacitiveEnergy / 1000);
                                totals[i - 1] += Math.Round(capacitiveEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (capacitiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(capacitiveEnergy / 1000, 2);
                            }
                        }
                        else
                        {
                            row.Cells[i].Value = Math.Round(inductiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (inductiveEnergy / 1000);
                                totals[i - 1] += Math.Round(inductiveEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (inductiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(inductiveEnergy / 1000, 2);
                            }
                        }

                    }else if(recordDevice.DeviceType == 88503 || recordDevice.DeviceType == 88506)
                    {
                        // Types 88503 and 88506 share the EA tables. Each counter is scaled by
                        // measurement value 0 times 0.1, multiplied by measurement value 1. The
                        // difference is divided by 3,600,000, which equals the 3600 and 1000
                        // divisors of the V12 branch together.
                        RecordEnergiesEA[] records = ((TableEnergiesEA)((DatabaseDeviceEA)tableDeviceType).tableEnergies).GetFirstLastRecordsByDay(yearIndex, monthIndex, i);
                        if (records == null)
                            continue;

                        RecordMeasurementsEA firstRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                        RecordMeasurementsEA lastRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                        if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                            continue;

                        // Example: a value 0 of 2300 gives 230, and with a value 1 of 5, each
                        // counter unit is multiplied by 1150.
                        double fistRecordVoltage = firstRecordMeasurements.Values32[0] * 0.1;
                        double fistRecordCurrent = firstRecordMeasurements.Values32[1];
                        double lastRecordVoltage = lastRecordMeasurements.Values32[0] * 0.1;
                        double lastRecordCurrent = lastRecordMeasurements.Values32[1];
                        
                        double activeEnergy = records[1].Values64[1] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[1] * fistRecordVoltage * fistRecordCurrent;
                        double inductiveEnergy = records[1].Values64[2] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[2] * fistRecordVoltage * fistRecordCurrent;
                        double capacitiveEnergy = records[1].Values64[3] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[3] * fistRecordVoltage * fistRecordCurrent;

                        if (comboBoxEnergyType.SelectedIndex == 0)
                        {
                            row.Cells[i].Value = Math.Round(activeEnergy / 3600000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (activeEnergy / 3600000);
                                totals[i - 1] += Math.Round(activeEnergy / 3600000, 2);
                            }
                            else
                            {
                                monthTotal -= (activeEnergy / 3600000);
                                totals[i - 1] -= Math.Round(activeEnergy / 3600000, 2);
                            }

                        }
                        else if (comboBoxEnergyType.SelectedIndex == 1)
                        {
                            row.Cells[i].Value = Math.Round(capacitiveEnergy / 3600000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (capacitiveEnergy / 3600000);
                                totals[i - 1] += Math.Round(capacitiveEnergy / 3600000, 2);
                            }
                            else
                            {
                                monthTotal -= (capacitiveEnergy / 3600000);
                                totals[i - 1] -= Math.Round(capacitiveEnergy / 3600000, 2);
                            }
                        }
                        else
                        {
                            row.Cells[i].Value = Math.Round(inductiveEnergy / 3600000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (inductiveEnergy / 3600000);
                                totals[i - 1] += Math.Round(inductiveEnergy / 3600000, 2);
                            }
                            else
                            {
                                monthTotal -= (inductiveEnergy / 3600000);
                                totals[i - 1] -= Math.Round(inductiveEnergy / 3600000, 2);
                            }
                        }
                    }
                    else if (recordDevice.DeviceType != 88506 && recordDevice.DeviceType == 88498)
                    {
                        // Type 88498 uses the M01 tables. Their records carry totals directly, so
                        // no measurement lookup or multiplier is needed, and the difference is
                        // only divided by 1000.
                        RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)tableDeviceType).tableEnergies).GetFirstLastRecordsByDay(yearIndex, monthIndex, i);
                        if (records == null)
                            continue;

                        // Example: totals of 125456 and 123456 give 2000, which is shown as 2.
                        double activeEnergy = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                        double inductiveEnergy = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                        double capacitiveEnergy = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;

                        if (comboBoxEnergyType.SelectedIndex == 0)
                        {
                            row.Cells[i].Value = Math.Round(activeEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (activeEnergy / 1000);
                                totals[i - 1] += Math.Round(activeEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (activeEnergy / 1000);
                                totals[i - 1] -= Math.Round(activeEnergy / 1000, 2);
                            }

                        }
                        else if (comboBoxEnergyType.SelectedIndex == 1)
                        {
                            row.Cells[i].Value = Math.Round(capacitiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (capacitiveEnergy / 1000);
                                totals[i - 1] += Math.Round(capacitiveEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (capacitiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(capacitiveEnergy / 1000, 2);
                            }
                        }
                        else
                        {
                            row.Cells[i].Value = Math.Round(inductiveEnergy / 1000, 2);
                            if (deviceBehavioElement.Value == 0)
                            {
                                monthTotal += (inductiveEnergy / 1000);
                                totals[i - 1] += Math.Round(inductiveEnergy / 1000, 2);
                            }
                            else
                            {
                                monthTotal -= (inductiveEnergy / 1000);
                                totals[i - 1] -= Math.Round(inductiveEnergy / 1000, 2);
                            }
                        }
                    }
                }

                // Column 32 shows the meter's own sum. monthTotal was built with the behavior's
                // sign, so a subtracted meter is negated back here. Example: a subtracted meter
                // that used 20 has a monthTotal of -20; the cell shows 20 and the footer gets -20.
                row.Cells[32].Value = deviceBehavioElement.Value == 0 ? Math.Round(monthTotal, 2) : Math.Round(-1 * monthTotal, 2);

                // The footer takes the signed value, so subtracted meters lower the month total of
                // the virtual meter.
                totals[31] += Math.Round(monthTotal, 2);

                // Column 33 is computed again from the month's first and last records, separately
                // from the day cells. It holds text with the time span appended and stays empty
                // when that data is missing.
                row.Cells[33].Value = GetTotalValue(recordDevice, tableDeviceType, yearIndex, monthIndex);

                // The numeric form of the same month value is signed here, because GetTotalValue2
                // returns it unsigned. GetTotalValue and GetTotalValue2 each read the month's
                // records, so they are fetched twice for each meter.
                if (deviceBehavioElement.Value == 0)
                {
                    totals[32] += GetTotalValue2(recordDevice, tableDeviceType, yearIndex, monthIndex);
                }
                else
                {
                    totals[32] -= GetTotalValue2(recordDevice, tableDeviceType, yearIndex, monthIndex);
                }

                // The row is added only after all its cells are set. The grid is repainted so each
                // row appears as soon as its meter is finished.
                dataGridViewEnergyReportDaily.Rows.Add(row);
                dataGridViewEnergyReportDaily.Refresh();
            }
            // Footer row. It is labelled with the virtual meter's description, and totals[k] goes
            // to column k+1, so every day, the day-sum column and the month-value column get
            // signed totals. Hidden day columns receive 0.
            DataGridViewRow row2 = new DataGridViewRow();
            row2.CreateCells(dataGridViewEnergyReportDaily);
            row2.Cells[0].Value = _recordVirtualDevice.Description;
            for (int i = 0; i < totals.Length; i++)
            {
                row2.Cells[i + 1].Value = totals[i];
            }
            dataGridViewEnergyReportDaily.Rows.Add(row2);
            dataGridViewEnergyReportDaily.Refresh();

            // The status label is rewritten as the report caption. SaveFile writes this text as
            // the heading of an exported daily report, so it has to be set after the rows are
            // built.
            string eType = "";
            if (comboBoxEnergyType.SelectedIndex == 0) {
                eType = Language.getInstance().GetString("common.ae");
            } else if (comboBoxEnergyType.SelectedIndex == 1) {
                eType = Language.getInstance().GetString("common.ce");
            } else { eType = Language.getInstance().GetString("common.ie"); }
            // The placeholders {type}, {month} and {year} in the language string are replaced by
            // the chosen energy type, the month name from GetMonth and the year.
            labelStatus.Text = Language.getInstance().GetString("vdreport.status2")
                .Replace("{type}", eType)
                .Replace("{month}", GetMonth(monthIndex))
                .Replace("{year}", yearIndex.ToString());
            // Marks the daily grid as the one that SaveFile exports.
            xlssaver = 1;
        }

        /// <summary>
        /// Computes the chosen energy for the whole month from its first and last energy records,
        /// using the same scaling for each type as the day cells. Returns the value rounded to two
        /// places, followed by the two record times in brackets, each formatted as
        /// day/month/year-hour:minute:second. Missing records, a missing measurement or an unlisted
        /// device type give an empty string. The value carries no behavior sign.
        /// </summary>
        private string GetTotalValue(RecordDeviceDetail0 recordDevice, IDatabaseDevice tableDeviceType, int yearIndex, int monthIndex)
        {
            string result = "";

            if (recordDevice.DeviceType == 88111)
            {
                // The month pair is used like the day pair: index 0 is the first record and index
                // 1 the last. Null means the month has no records.
                RecordEnergiesV18[] records = ((TableEnergiesV18)((DatabaseDeviceV18)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                {
                    return result;
                }
                    
                RecordMeasurementsV18 firstRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsV18 lastRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                {
                    return result;
                }

                double activeEnergy = records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0];
                double inductiveEnergy = records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0];
                double capacitiveEnergy = records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0];

                // The bracketed span shows which readings were used, so a month whose data starts
                // late or ends early can be seen in the cell.
                string date = "[" + records[0].Time.ToString("dd/MM/yyyy-HH:mm:ss") + " - " + records[1].Time.ToString("dd/MM/yyyy-HH:mm:ss") + "]";
                if (comboBoxEnergyType.SelectedIndex == 0) {
                    return Math.Round(activeEnergy / 1000, 2).ToString() + date; //toplam
                }
                else if (comboBoxEnergyType.SelectedIndex == 1) {
                    return Math.Round(capacitiveEnergy / 1000, 2).ToString() + date; //kapasitif
                }
                return Math.Round(inductiveEnergy / 1000, 2).ToString() + date; //endüktif
            }
            else if (recordDevice.DeviceType == 88100)
            {
                RecordEnergiesV12[] records = ((TableEnergiesV12)((DatabaseDeviceV12)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null) {
                    return result;
                }              
                RecordMeasurementsV12 firstRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsV12 lastRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null) {
                    return result;
                }               
                double activeEnergy = (records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0]) / 3600;
                double inductiveEnergy = (records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0]) / 3600;
                double capacitiveEnergy = (records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0]) / 3600;

                string date = "[" + records[0].Time.ToString("dd/MM/yyyy-HH:mm:ss") + " - " + records[1].Time.ToString("dd/MM/yyyy-HH:mm:ss") + "]";
                if (comboBoxEnergyType.SelectedIndex == 0)
                {
                    return Math.Round(activeEnergy / 1000, 2).ToString() + date; //toplam
                }
                else if (comboBoxEnergyType.SelectedIndex == 1)
                {
                    return Math.Round(capacitiveEnergy / 1000, 2).ToString() + date; //kapasitif
                }
                return Math.Round(inductiveEnergy / 1000, 2).ToString() + date; //endüktif
            }else if(recordDevice.DeviceType == 88503 || recordDevice.DeviceType == 88506)
            {
                // Same EA scaling as the day cells: value 0 times 0.1, times value 1, then divided
                // by 3,600,000.
                RecordEnergiesEA[] records = ((TableEnergiesEA)((DatabaseDeviceEA)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null) {
                    return result;
                }                  
                RecordMeasurementsEA firstRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsEA lastRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null) {
                    return result;
                }
                    
                double fistRecordVoltage = firstRecordMeasurements.Values32[0] * 0.1;
                double fistRecordCurrent = firstRecordMeasurements.Values32[1];
                double lastRecordVoltage = lastRecordMeasurements.Values32[0] * 0.1;
                double lastRecordCurrent = lastRecordMeasurements.Values32[1];

                double activeEnergy = records[1].Values64[1] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[1] * fistRecordVoltage * fistRecordCurrent;
                double inductiveEnergy = records[1].Values64[2] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[2] * fistRecordVoltage * fistRecordCurrent;
                double capacitiveEnergy = records[1].Values64[3] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[3] * fistRecordVoltage * fistRecordCurrent;

                string date = "[" + records[0].Time.ToString("dd/MM/yyyy-HH:mm:ss") + " - " + records[1].Time.ToString("dd/MM/yyyy-HH:mm:ss") + "]";
                if (comboBoxEnergyType.SelectedIndex == 0)
                {
                    return Math.Round(activeEnergy / 3600000, 2).ToString() + date;
                }
                else if (comboBoxEnergyType.SelectedIndex == 1)
                {
                    return Math.Round(capacitiveEnergy / 3600000, 2).ToString() + date;
                }
                return Math.Round(inductiveEnergy / 3600000, 2).ToString() + date;
            }else if(recordDevice.DeviceType == 88498 && recordDevice.DeviceType != 88506)
            {
                // M01 totals need no measurement record, so only a missing pair of records gives
                // the empty string.
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                    return result;

                double activeEnergy = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                double inductiveEnergy = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                double capacitiveEnergy = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;

                string date = "[" + records[0].Time.ToString("dd/MM/yyyy-HH:mm:ss") + " - " + records[1].Time.ToString("dd/MM/yyyy-HH:mm:ss") + "]";
                if (comboBoxEnergyType.SelectedIndex == 0)
                {
                    return Math.Round(activeEnergy / 1000, 2).ToString() + date; //toplam
                }
                else if (comboBoxEnergyType.SelectedIndex == 1)
                {
                    return Math.Round(capacitiveEnergy / 1000, 2).ToString() + date; //kapasitif
                }
                return Math.Round(inductiveEnergy / 1000, 2).ToString() + date; //endüktif
            }

            // Reached for device types that have no branch, so the cell stays empty.
            return result;
        }

        /// <summary>
        /// Numeric version of GetTotalValue, used for the footer. It does the same month
        /// calculation and rounding without the time span. It returns 0 when data is missing, so
        /// that meter adds nothing, and it leaves the sign to the caller.
        /// </summary>
        private double GetTotalValue2(RecordDeviceDetail0 recordDevice, IDatabaseDevice tableDeviceType, int yearIndex, int monthIndex)
        {
            double result = 0;

            if (recordDevice.DeviceType == 88111)
            {
                RecordEnergiesV18[] records = ((TableEnergiesV18)((DatabaseDeviceV18)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                    return result;

                RecordMeasurementsV18 firstRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsV18 lastRecordMeasurements = ((DatabaseDeviceV18)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                    return result;

                double activeEnergy = records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0];
                double inductiveEnergy = records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0];
                double capacitiveEnergy = records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0];

                // Index 0 reads active (slot 1), index 1 capacitive (slot 3), and any other index
                // inductive (slot 2), matching the day cells.
                if (comboBoxEnergyType.SelectedIndex == 0)
                    return Math.Round(activeEnergy / 1000, 2);
                else if (comboBoxEnergyType.SelectedIndex == 1)
                    return Math.Round(capacitiveEnergy / 1000, 2);
                
                return Math.Round(inductiveEnergy / 1000, 2);
                
            }
            else if (recordDevice.DeviceType == 88100)
            {
                RecordEnergiesV12[] records = ((TableEnergiesV12)((DatabaseDeviceV12)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                    return result;

                RecordMeasurementsV12 firstRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsV12 lastRecordMeasurements = ((DatabaseDeviceV12)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                    return result;

                double activeEnergy = (records[1].Values64[1] * lastRecordMeasurements.Values32[0] - records[0].Values64[1] * firstRecordMeasurements.Values32[0]) / 3600;
                double inductiveEnergy = (records[1].Values64[2] * lastRecordMeasurements.Values32[0] - records[0].Values64[2] * firstRecordMeasurements.Values32[0]) / 3600;
                double capacitiveEnergy = (records[1].Values64[3] * lastRecordMeasurements.Values32[0] - records[0].Values64[3] * firstRecordMeasurements.Values32[0]) / 3600;

                if (comboBoxEnergyType.SelectedIndex == 0)
                    return Math.Round(activeEnergy / 1000, 2);
                else if (comboBoxEnergyType.SelectedIndex == 1)
                    return Math.Round(capacitiveEnergy / 1000, 2);
                
                return Math.Round(inductiveEnergy / 1000, 2);
                
            }
            else if (recordDevice.DeviceType == 88503 || recordDevice.DeviceType == 88506)
            {
                // Same EA formula as the day cells, divided by 3,600,000 at the end.
                RecordEnergiesEA[] records = ((TableEnergiesEA)((DatabaseDeviceEA)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                    return result;

                RecordMeasurementsEA firstRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[0].Time);
                RecordMeasurementsEA lastRecordMeasurements = ((DatabaseDeviceEA)tableDeviceType).tableMeasuremnets.GetRecord(records[1].Time);
                if (firstRecordMeasurements == null || lastRecordMeasurements == null)
                    return result;

                double fistRecordVoltage = firstRecordMeasurements.Values32[0] * 0.1;
                double fistRecordCurrent = firstRecordMeasurements.Values32[1];
                double lastRecordVoltage = lastRecordMeasurements.Values32[0] * 0.1;
                double lastRecordCurrent = lastRecordMeasurements.Values32[1];

                double activeEnergy = records[1].Values64[1] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[1] * fistRecordVoltage * fistRecordCurrent;
                double inductiveEnergy = records[1].Values64[2] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[2] * fistRecordVoltage * fistRecordCurrent;
                double capacitiveEnergy = records[1].Values64[3] * lastRecordVoltage * lastRecordCurrent - records[0].Values64[3] * fistRecordVoltage * fistRecordCurrent;

                if (comboBoxEnergyType.SelectedIndex == 0)
                    return Math.Round(activeEnergy / 3600000, 2);
                else if (comboBoxEnergyType.SelectedIndex == 1)
                    return Math.Round(capacitiveEnergy / 3600000, 2);
                
                return Math.Round(inductiveEnergy / 3600000, 2);
                
            }else if(recordDevice.DeviceType == 88498)
            {
                // M01 records carry totals directly, so a missing pair is the only case that
                // returns 0 early.
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)tableDeviceType).tableEnergies).GetFirstLastRecordsByMonth(yearIndex, monthIndex);
                if (records == null)
                    return result;

                double activeEnergy = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                double inductiveEnergy = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                double capacitiveEnergy = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;

                if (comboBoxEnergyType.SelectedIndex == 0)
                    return Math.Round(activeEnergy / 1000, 2);
                else if (comboBoxEnergyType.SelectedIndex == 1)
                    return Math.Round(capacitiveEnergy / 1000, 2);
                
                return Math.Round(inductiveEnergy / 1000, 2);
                
            }

            // 0 for unlisted device types, so they leave totals[32] unchanged.
            return result;
        }

        /// <summary>
        /// Maps a month number from 1 to 12 to the same language keys used to fill the month list.
        /// Any other number gives an empty string.
        /// </summary>
        private string GetMonth(int month)
        {
            switch (month)
            {
                case 1: return Language.getInstance().GetString("kistas.1.name"); // ocak
                case 2: return Language.getInstance().GetString("kistas.2.name"); // şubat
                case 3: return Language.getInstance().GetString("kistas.3.name"); // mart
                case 4: return Language.getInstance().GetString("kistas.4.name"); // nisan
                case 5: return Language.getInstance().GetString("kistas.5.name"); // mayıs
                case 6: return Language.getInstance().GetString("kistas.6.name"); // haziran
                case 7: return Language.getInstance().GetString("kistas.7.name"); // temmuz
                case 8: return Language.getInstance().GetString("kistas.8.name"); // ağustos
                case 9: return Language.getInstance().GetString("kistas.9.name"); // eylül
                case 10: return Language.getInstance().GetString("kistas.10.name"); // ekim
                case 11: return Language.getInstance().GetString("kistas.11.name"); // kasım
                case 12: return Language.getInstance().GetString("kistas.12.name"); // aralık
                default: return "";
            }
        }

        /// <summary>
        /// Writes language strings into the form title, the labels, the column headers and the
        /// buttons. The header of the device column joins two strings with a backslash, and both
        /// total columns get the same caption.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("virtualdevicereport");

            this.labelInfo.Text = Language.getInstance().GetString("vdreport.labelinfo");

            this.labelYear.Text = Language.getInstance().GetString("vdreport.year");
            this.labelMonth.Text = Language.getInstance().GetString("vdreport.month");
            this.labelEnergyType.Text = Language.getInstance().GetString("vdreport.energytype");

            this.ColumnDeviceDescription2.HeaderText = Language.getInstance().GetString("common.device");
            this.buttonCreateReport.Text = Language.getInstance().GetString("vdreport.createreport");

            this.ColumnDevices.HeaderText = Language.getInstance().GetString("vdreport.timeinterval") + "\\" + Language.getInstance().GetString("common.device");
            this.ColumnTotal1.HeaderText = Language.getInstance().GetString("vdreport.total");
            this.ColumnTotal2.HeaderText = Language.getInstance().GetString("vdreport.total");
            this.buttonSaveAs.Text = Language.getInstance().GetString("saveas");
        }

        /// <summary>
        /// Both result grids sit in the same panel, and both input panels sit at the same spot. The
        /// handler first hides and undocks everything, then shows and docks to Fill only the pair
        /// for the chosen report, so the two Fill docks never compete. With no selection, nothing
        /// is shown.
        /// </summary>
        private void comboBoxReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dataGridViewEnergyReportDateRange.Dock = DockStyle.None;
            this.dataGridViewEnergyReportDaily.Dock = DockStyle.None;

            this.dataGridViewEnergyReportDateRange.Visible = false;
            this.dataGridViewEnergyReportDaily.Visible = false;

            this.panelPeriodic.Visible = false;
            this.panelDateRange.Visible = false;

            if (this.comboBoxReportType.SelectedIndex == 0)
            {
                this.panelPeriodic.Visible = true;
                this.dataGridViewEnergyReportDaily.Dock = DockStyle.Fill;
                this.dataGridViewEnergyReportDaily.Visible = true;
            }
            else if (this.comboBoxReportType.SelectedIndex == 1)
            {
                this.panelDateRange.Visible = true;
                this.dataGridViewEnergyReportDateRange.Dock = DockStyle.Fill;
                this.dataGridViewEnergyReportDateRange.Visible = true;
            }
        }

        /// <summary>
        /// For each member meter, reads the energy counter at the start and end picker times and
        /// scales each one by its own measurement record. The row shows the start value, the end
        /// value and their difference, and the footer holds the signed sum of the differences.
        /// Start and end may come from different yearly databases.
        /// </summary>
        private void FillDateRangeEnergyReport()
        {
            // Defaults are slots 1, 2 and 3. They are used when the phase list is at ABC or has
            // nothing selected.
            int colIndex1 = 1;
            int colIndex2 = 2;
            int colIndex3 = 3;

            // A single phase moves to per-phase slots: phases A, B and C (indexes 1 to 3) give 5
            // to 7 for the first set, 8 to 10 for the second and 11 to 13 for the third. Example:
            // phase B, index 2, gives 6, 9 and 12.
            if (this.comboBoxPhase.SelectedIndex > 0)
            {
                colIndex1 = 4 + this.comboBoxPhase.SelectedIndex;
                colIndex2 = 7 + this.comboBoxPhase.SelectedIndex;
                colIndex3 = 10 + this.comboBoxPhase.SelectedIndex;
            }

            // Energy type 0 takes the first slot, 1 the third and 2 the second. This matches the
            // daily report, where slot 2 is inductive and slot 3 capacitive. With phase B and
            // energy type 1, the slot is 12.
            int columnIndex = colIndex1;

            if (this.comboBoxEnergyType2.SelectedIndex == 1)
                columnIndex = colIndex3;
            else if (this.comboBoxEnergyType2.SelectedIndex == 2)
                columnIndex = colIndex2;

            // Holds the unrounded consumptions with their signs; it is rounded only for the
            // footer.
            double sumOfConsumption = 0;

            dataGridViewEnergyReportDateRange.Rows.Clear();
            dataGridViewEnergyReportDateRange.Refresh();
            // Only the year of each picker decides which yearly database that end is read from.
            int yearIndex1 = dateTimePickerStartDate.Value.Year;
            int yearIndex2 = dateTimePickerEndDate.Value.Year;
            foreach (var deviceBehavioElement in _deviceIdBehaviorList)
            {
                int deviceId = deviceBehavioElement.Key;
                int deviceBehavio = deviceBehavioElement.Value;

                labelStatus.Text = Language.getInstance().GetString("vdreport.status").Replace("{device}", _utility.FindFullDescriptionDevice(deviceId));
                labelStatus.Refresh();

                // cihazın tabloları bulunuyor
                IDatabaseDevice tableStart = Builder.CreateDatabaseDeviceObject(deviceId, yearIndex1);
                // When both dates fall in the same year, one database object serves both ends. A
                // different end year opens a second object.
                IDatabaseDevice tableEnd = tableStart;
                // A meter whose start-year database cannot be built is skipped and gets no row.
                if (tableStart == null)
                    continue;

                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataGridViewEnergyReportDateRange);

                row.Cells[0].Value = _utility.FindFullDescriptionDevice(deviceId); 

                if (yearIndex1 != yearIndex2)
                    tableEnd = Builder.CreateDatabaseDeviceObject(deviceId, yearIndex2);
                // The same applies when the end year has no database: the row built above is never
                // added.
                if (tableEnd == null)
                    continue;

                // GetRecordX picks the energy record for each picker time. If either end has none,
                // the meter is skipped.
                IRecordEnergies start = tableStart.tableEnergies.GetRecordX(dateTimePickerStartDate.Value);
                IRecordEnergies end = tableEnd.tableEnergies.GetRecordX(dateTimePickerEndDate.Value);
                if (start == null || end == null)
                    continue;

                // Measurements are looked up at the energy records' own times, not at the picker
                // times, so each end's multiplier matches its counter.
                IRecordMeasurements measurementStart = tableStart.tableMeasurementsX.GetRecordX(start.Time);
                IRecordMeasurements measurementEnd = tableEnd.tableMeasurementsX.GetRecordX(end.Time);
                if (measurementStart == null || measurementEnd == null)
                    continue;

                double energyStart = 0;
                double energyEnd = 0;
                double consumption = 0;

                // The detail record is read only to branch on the device type. A meter without one
                // is skipped even when its records were found.
                RecordDeviceDetail0 deviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
                if (deviceDetail0 == null)
                    continue;

                if (deviceDetail0.DeviceType == 88111)
                {
                    // The counter is multiplied by measurement value 0 and divided by 1000. Start
                    // and end each use their own multiplier.
                    int voltageMultiplier = measurementStart.Values32[0];
                    int supplyVoltMultiplier = measurementEnd.Values32[0];

                    energyStart = start.Values64[columnIndex] * voltageMultiplier / 1000.0;
                    energyEnd = end.Values64[columnIndex] * supplyVoltMultiplier / 1000.0;
                    consumption = energyEnd - energyStart;
                }
                else if (deviceDetail0.DeviceType == 88100)
                {
                    int voltageMultiplier = measurementStart.Values32[0];
                    int supplyVoltMultiplier = measurementEnd.Values32[0];
                    // This type keeps its phase counters one place lower (4 to 12) than the
                    // columns picked above.
                    int v12ColumnIndex = this.comboBoxPhase.SelectedIndex > 0 ? columnIndex - 1 : columnIndex;

                    // Divided by 3,600,000, as the daily report does with 3600 and then 1000.
                    // Example: a counter of 7,200,000 at multiplier 1 gives 2.
                    energyStart = start.Values64[v12ColumnIndex] * voltageMultiplier / 3600000.0;
                    energyEnd = end.Values64[v12ColumnIndex] * supplyVoltMultiplier / 3600000.0;
                    consumption = energyEnd - energyStart;
                }else if (deviceDetail0.DeviceType == 88503)
                {
                    // Scales by measurement value 1, times value 0 times 0.1, then divides by
                    // 3,600,000, as the daily EA branch does.
                    int voltageMultiplier = measurementStart.Values32[1];
                    double currentVoltageMultiplier = measurementStart.Values32[0] * 0.1;

                    int supplyVoltMultiplier = measurementEnd.Values32[1];
                    double supplyCurrentVoltageMultiplier = measurementEnd.Values32[0] * 0.1;

                    energyStart = start.Values64[columnIndex] * voltageMultiplier * currentVoltageMultiplier / 3600000;
                    energyEnd = end.Values64[columnIndex] * supplyVoltMultiplier * supplyCurrentVoltageMultiplier / 3600000;
                    consumption = energyEnd - energyStart;
                }else if (deviceDetail0.DeviceType == 88506)
                {
                    // Same calculation as the 88503 branch, on the same measurement indexes.
                    int voltageMultiplier = measurementStart.Values32[1];
                    double currentVoltageMultiplier = measurementStart.Values32[0] * 0.1;

                    int supplyVoltMultiplier = measurementEnd.Values32[1];
                    double supplyCurrentVoltageMultiplier = measurementEnd.Values32[0] * 0.1;

                    energyStart = start.Values64[columnIndex] * voltageMultiplier * currentVoltageMultiplier / 3600000;
                    energyEnd = end.Values64[columnIndex] * supplyVoltMultiplier * supplyCurrentVoltageMultiplier / 3600000;
                    consumption = energyEnd - energyStart;
                }else if(deviceDetail0.DeviceType == 88498)
                {
                    // No measurement scaling; the counters are only divided by 1000. Example:
                    // 123456 and 125456 show as 123.46 and 125.46, with a consumption of 2.
                    energyStart = start.Values64[columnIndex] / 1000.0;
                    energyEnd = end.Values64[columnIndex] / 1000.0;
                    consumption = energyEnd - energyStart;
                }

                // A meter of unmatched type reaches here with all three values at 0 and still gets
                // a row.
                row.Cells[1].Value = Math.Round(energyStart, 2);
                row.Cells[2].Value = Math.Round(energyEnd, 2);
                row.Cells[3].Value = Math.Round(consumption, 2);

                dataGridViewEnergyReportDateRange.Rows.Add(row);
                dataGridViewEnergyReportDateRange.Refresh();

                // Only the sum carries the sign. The row itself shows the meter's own consumption,
                // positive or negative as measured.
                if (deviceBehavio == 0)
                    sumOfConsumption += consumption;
                else sumOfConsumption -= consumption;
            }

            // Footer row: the label and the signed sum in the consumption column. The start and
            // end columns stay empty.
            DataGridViewRow row2 = new DataGridViewRow();
            row2.CreateCells(dataGridViewEnergyReportDateRange);
            row2.Cells[0].Value = Language.getInstance().GetString("vdreport.total");
            row2.Cells[3].Value = Math.Round(sumOfConsumption, 2);
            dataGridViewEnergyReportDateRange.Rows.Add(row2);
            dataGridViewEnergyReportDateRange.Refresh();
            // Marks the date-range grid as the one that SaveFile exports.
            xlssaver = 2;
        }

        /// <summary>
        /// Asks for a target file with a CSV filter, starting in the user's documents folder, and
        /// passes a non-empty name to SaveFile. The dialog is disposed afterwards, whether or not a
        /// file was chosen.
        /// </summary>
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            saveFileDialog1.FileName = "";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

            // Restores the process's current directory after the dialog closes, so browsing in it
            // does not change relative paths elsewhere.
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = Language.getInstance().GetString("saveas");

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog1.FileName != "" && saveFileDialog1.CheckPathExists)
                    SaveFile(saveFileDialog1.FileName);
                else
                    MessageBox.Show(Language.getInstance().GetString("selectfilelog"), Language.getInstance().GetString("attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            saveFileDialog1.Dispose();
        }

        /// <summary>
        /// SaveFile exports only the grid that matches this value, and it resets the value to 0
        /// after every attempt.
        /// </summary>
        byte xlssaver = 0; // 1 for FillDailyEnergyReport, 2 for FillDateRangeEnergyReport

        /// <summary>
        /// Writes the last report as semicolon-separated text: a heading line, the quoted column
        /// headers, then each row's quoted cell values, with a ';' after every cell. Which grid is
        /// written depends on xlssaver. An exception is logged and shown to the user, and the
        /// writer and stream are closed in finally either way.
        /// </summary>
        private void SaveFile(string fileName)
        {
            System.IO.FileStream fs = null;
            System.IO.TextWriter tw = null;

            try
            {
                // FileMode.Create truncates an existing file, so an overwritten file is replaced
                // completely.
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                tw = new System.IO.StreamWriter(fs);

                if (dataGridViewEnergyReportDateRange.Rows != null && xlssaver == 2)
                {
                    // The heading reads the pickers, the phase and the energy type from the
                    // controls at the time of the save.
                    tw.Write("Start Date: " + dateTimePickerStartDate.Value + "; End Date: " + dateTimePickerEndDate.Value + "; Phase: " + comboBoxPhase.Text + "; Energy Type: " + comboBoxEnergyType2.Text + ";\n");
                    // Every column header is written, with no filtering.
                    for (int headerindex = 0; headerindex < dataGridViewEnergyReportDateRange.Columns.Count; headerindex++)
                        tw.Write("\"" + dataGridViewEnergyReportDateRange.Columns[headerindex].HeaderText + "\";");

                    foreach (DataGridViewRow rows in dataGridViewEnergyReportDateRange.Rows)
                    {
                        // Each row starts and ends with a newline, so rows in the file are
                        // separated by an empty line. A null cell value joins as an empty string,
                        // which gives an empty quoted field.
                        string buffer = "\n";
                        for (int cellindex = 0; cellindex < rows.Cells.Count; cellindex++)
                            buffer += "\"" + rows.Cells[cellindex].Value + "\";";
                        buffer += "\n";
                        tw.Write(buffer);
                    }
                }
                if (dataGridViewEnergyReportDaily.Rows != null && xlssaver == 1)
                {
                    // The daily export starts with the status caption set at the end of
                    // FillDailyEnergyReport.
                    tw.Write("\n" + labelStatus.Text + "\n");
                    // Every column is written, hidden day columns included, with whatever header
                    // each one currently holds.
                    for (int headerindex = 0; headerindex < dataGridViewEnergyReportDaily.Columns.Count; headerindex++)
                        tw.Write("\"" + dataGridViewEnergyReportDaily.Columns[headerindex].HeaderText + "\";");

                    foreach (DataGridViewRow rows in dataGridViewEnergyReportDaily.Rows)
                    {
                        string buffer = "\n";
                        for (int cellindex = 0; cellindex < rows.Cells.Count; cellindex++)
                            buffer += "\"" + rows.Cells[cellindex].Value + "\";";
                        buffer += "\n";
                        tw.Write(buffer);
                    }
                }

                tw.Write("\n\n");

            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-2, "FormVirtualDeviceReport", "SaveFile()", ex.Message);

                MessageBox.Show(Language.getInstance().GetString("error5"), Language.getInstance().GetString("attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closing the writer first flushes its buffer to the stream; the stream is closed
                // after that.
                if (tw != null) { tw.Close(); }
                if (fs != null) { fs.Close(); }
            }
            // Reset even after a failed write. Until a report is built again, a further save
            // writes only the trailing newlines.
            xlssaver = 0;
        }


    }
}
