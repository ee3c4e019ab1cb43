using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Common energy report over all devices: for a chosen period, each device's active, inductive
    /// and capacitive energy and its inductive/capacitive ratios, with a total row; saved as CSV.
    /// </summary>
    public class FormCommonReports : Form
    {
        private Utility _utility;

        private Panel panelTop;
        private Label labelDateRange;
        private DateTimePicker dateTimePickerStartDate;
        private Label labelSplit;
        private DateTimePicker dateTimePickerEndDate;
        private Button buttonCreateReport;
        private Button buttonSaveAs;
        private DataGridView dataGridViewReport;
        private Label labelStatus;

        public FormCommonReports()
        {
            _utility = new Utility();
            InitializeComponent();
            SetText();
            DateTime now = DateTime.Now;
            dateTimePickerStartDate.Value = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
            dateTimePickerEndDate.Value = now;
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.labelDateRange = new Label();
            this.dateTimePickerStartDate = new DateTimePicker();
            this.labelSplit = new Label();
            this.dateTimePickerEndDate = new DateTimePicker();
            this.buttonCreateReport = new Button();
            this.buttonSaveAs = new Button();
            this.dataGridViewReport = new DataGridView();
            this.labelStatus = new Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.SuspendLayout();

            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new Point(8, 12);
            this.labelDateRange.Name = "labelDateRange";

            this.dateTimePickerStartDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerStartDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new Point(100, 8);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new Size(130, 20);

            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new Point(236, 12);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Text = "-";

            this.dateTimePickerEndDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerEndDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new Point(252, 8);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new Size(130, 20);

            this.buttonCreateReport.Location = new Point(400, 7);
            this.buttonCreateReport.Name = "buttonCreateReport";
            this.buttonCreateReport.Size = new Size(110, 23);
            this.buttonCreateReport.UseVisualStyleBackColor = true;
            this.buttonCreateReport.Click += new EventHandler(this.buttonCreateReport_Click);

            this.buttonSaveAs.Enabled = false;
            this.buttonSaveAs.Location = new Point(516, 7);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new Size(110, 23);
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new EventHandler(this.buttonSaveAs_Click);

            this.panelTop.Controls.Add(this.labelDateRange);
            this.panelTop.Controls.Add(this.dateTimePickerStartDate);
            this.panelTop.Controls.Add(this.labelSplit);
            this.panelTop.Controls.Add(this.dateTimePickerEndDate);
            this.panelTop.Controls.Add(this.buttonCreateReport);
            this.panelTop.Controls.Add(this.buttonSaveAs);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 38;
            this.panelTop.Name = "panelTop";

            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            this.dataGridViewReport.ReadOnly = true;
            this.dataGridViewReport.BackgroundColor = SystemColors.Control;
            this.dataGridViewReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewReport.Dock = DockStyle.Fill;
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.RowHeadersVisible = false;
            this.dataGridViewReport.Columns.Add("ColumnDevice", "");
            this.dataGridViewReport.Columns.Add("ColumnStart", "");
            this.dataGridViewReport.Columns.Add("ColumnEnd", "");
            this.dataGridViewReport.Columns.Add("ColumnActive", "");
            this.dataGridViewReport.Columns.Add("ColumnInductive", "");
            this.dataGridViewReport.Columns.Add("ColumnCapacitive", "");
            this.dataGridViewReport.Columns.Add("ColumnInductiveRate", "");
            this.dataGridViewReport.Columns.Add("ColumnCapacitiveRate", "");

            this.labelStatus.Dock = DockStyle.Bottom;
            this.labelStatus.Height = 20;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.TextAlign = ContentAlignment.MiddleLeft;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 480);
            this.Controls.Add(this.dataGridViewReport);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelTop);
            this.Name = "FormCommonReports";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonCreateReport_Click(object sender, EventArgs e)
        {
            // Equal times are rejected too, since they would give a period of zero length.
            if (dateTimePickerStartDate.Value >= dateTimePickerEndDate.Value)
            {
                MessageBox.Show(Language.getInstance().GetString("Start date is greather than or equal to end date!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // FillReport runs on the UI thread, so the panel is disabled meanwhile. Save as is
            // enabled only once a report exists.
            this.Cursor = Cursors.WaitCursor;
            this.panelTop.Enabled = false;
            FillReport(dateTimePickerStartDate.Value, dateTimePickerEndDate.Value);
            this.panelTop.Enabled = true;
            this.buttonSaveAs.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// One row per device with data in the period: the energy records nearest to start and end
        /// (from the databases of their years), each scaled with the measurement record of its own
        /// time as FormVirtualDeviceReport does, and their difference.
        /// </summary>
        private void FillReport(DateTime startTime, DateTime endTime)
        {
            double[] totals = new double[3];
            dataGridViewReport.Rows.Clear();
            List<RecordDeviceDetail0> devices = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetAllRecords();
            // A null device list counts as empty. The report then holds only the total row, with
            // zeros and "-" ratios.
            if (devices == null) devices = new List<RecordDeviceDetail0>();
            foreach (RecordDeviceDetail0 device in devices)
            {
                labelStatus.Text = _utility.FindFullDescriptionDevice(device.Id);
                // Refresh repaints the status now, because the loop keeps the message queue from
                // running.
                labelStatus.Refresh();
                try
                {
                    IDatabaseDevice dbStart = Builder.CreateDatabaseDeviceObject(device.Id, startTime.Year);
                    // When the period crosses a year boundary, the start record comes from the
                    // start year's database and the end record from the end year's.
                    IDatabaseDevice dbEnd = startTime.Year == endTime.Year ? dbStart : Builder.CreateDatabaseDeviceObject(device.Id, endTime.Year);
                    // A device without a database for either year gets no row and adds nothing to
                    // the totals.
                    if (dbStart == null || dbEnd == null) continue;

                    IRecordEnergies start = dbStart.tableEnergies.GetRecordX(startTime);
                    // The row shows the times of the records found, which can differ from the
                    // chosen times.
                    IRecordEnergies end = dbEnd.tableEnergies.GetRecordX(endTime);
                    if (start == null || end == null) continue;
                    IRecordMeasurements measurementStart = dbStart.tableMeasurementsX.GetRecordX(start.Time);
                    IRecordMeasurements measurementEnd = dbEnd.tableMeasurementsX.GetRecordX(end.Time);
                    // Energy never reads the measurement for type 88498, so only the other types
                    // need both measurement records.
                    if (device.DeviceType != 88498 && (measurementStart == null || measurementEnd == null)) continue;

                    double[] energy = new double[3];
                    for (int i = 0; i < 3; i++)
                    {
                        // Counters 1 to 3 give active, inductive and capacitive energy. Each end
                        // is scaled with its own measurement: type 88111 with factor 40 and
                        // counters 1000 and 1500 gives 60 - 40 = 20 kWh.
                        energy[i] = Energy(device.DeviceType, end, measurementEnd, i + 1) - Energy(device.DeviceType, start, measurementStart, i + 1);
                        totals[i] += energy[i];
                    }
                    // Ratios are percentages of active energy. "-" replaces them when active
                    // energy is zero, where the division would give Infinity or NaN.
                    dataGridViewReport.Rows.Add(new object[] {
                        _utility.FindFullDescriptionDevice(device.Id),
                        start.Time.ToString("yyyy-MM-dd HH:mm"),
                        end.Time.ToString("yyyy-MM-dd HH:mm"),
                        Math.Round(energy[0], 2), Math.Round(energy[1], 2), Math.Round(energy[2], 2),
                        energy[0] != 0 ? Math.Round(energy[1] / energy[0] * 100, 2).ToString() : "-",
                        energy[0] != 0 ? Math.Round(energy[2] / energy[0] * 100, 2).ToString() : "-" });
                }
                catch (Exception ex)
                {
                    // A failing device is logged and skipped, so the other devices are still
                    // reported.
                    Logger.getInstance().Error(device.Id, "FormCommonReports", "FillReport", ex.Message);
                }
            }
            // The total row is always added, and it carries the chosen times rather than record
            // times.
            dataGridViewReport.Rows.Add(new object[] {
                Language.getInstance().GetString("Total"), startTime.ToString("yyyy-MM-dd HH:mm"), endTime.ToString("yyyy-MM-dd HH:mm"),
                Math.Round(totals[0], 2), Math.Round(totals[1], 2), Math.Round(totals[2], 2),
                totals[0] != 0 ? Math.Round(totals[1] / totals[0] * 100, 2).ToString() : "-",
                totals[0] != 0 ? Math.Round(totals[2] / totals[0] * 100, 2).ToString() : "-" });
            labelStatus.Text = Language.getInstance().GetString("Report created") + ": " + startTime.ToString("yyyy-MM-dd HH:mm") + " - " + endTime.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Counter index (1 active, 2 inductive, 3 capacitive) in kWh / kvarh, by device type: V18
        /// counters × factor / 1000, V12 × factor / 3600000, EA × current and voltage ratios /
        /// 3600000, M01 scaled by 10^6.
        /// </summary>
        private static double Energy(int deviceType, IRecordEnergies energy, IRecordMeasurements measurement, int index)
        {
            if (deviceType == 88111)
                return energy.Values64[index] * (double)measurement.Values32[0] / 1000;
            // A counter of 7,200,000 with factor 1 gives 2.
            if (deviceType == 88100)
                return energy.Values64[index] * (double)measurement.Values32[0] / 3600000;
            if (deviceType == 88503 || deviceType == 88506)
                return energy.Values64[index] * (double)measurement.Values32[1] * measurement.Values32[0] * 0.1 / 3600000;
            if (deviceType == 88498)
                return energy.Values64[index] / 1000000.0;
            // Any other device type yields 0, so its row shows zero energy and "-" ratios.
            return 0;
        }

        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = Language.getInstance().GetString("Save as");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != "")
                SaveFile(saveFileDialog1.FileName);
            saveFileDialog1.Dispose();
        }

        /// <summary>
        /// ;-separated, quoted cells, a header line and one line per grid row.
        /// </summary>
        private void SaveFile(string fileName)
        {
            try
            {
                // The StreamWriter replaces an existing file of that name.
                using (StreamWriter tw = new StreamWriter(fileName))
                {
                    // The status line, "Report created: start - end", becomes the first line of
                    // the file.
                    tw.WriteLine(labelStatus.Text);
                    string header = "";
                    foreach (DataGridViewColumn column in dataGridViewReport.Columns)
                        header += "\"" + column.HeaderText + "\";";
                    tw.WriteLine(header);
                    foreach (DataGridViewRow row in dataGridViewReport.Rows)
                    {
                        string line = "";
                        foreach (DataGridViewCell cell in row.Cells)
                            line += "\"" + cell.Value + "\";";
                        tw.WriteLine(line);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-2, "FormCommonReports", "SaveFile()", ex.Message);
                MessageBox.Show(Language.getInstance().GetString("The file could not be saved."), Language.getInstance().GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Common Report");
            labelDateRange.Text = Language.getInstance().GetString("Date Range");
            buttonCreateReport.Text = Language.getInstance().GetString("Create Report");
            buttonSaveAs.Text = Language.getInstance().GetString("Save as");
            // These indexes follow the order in which InitializeComponent adds the columns.
            dataGridViewReport.Columns[0].HeaderText = Language.getInstance().GetString("Device");
            dataGridViewReport.Columns[1].HeaderText = Language.getInstance().GetString("Start");
            dataGridViewReport.Columns[2].HeaderText = Language.getInstance().GetString("End");
            dataGridViewReport.Columns[3].HeaderText = Language.getInstance().GetString("Active") + " [kWh]";
            dataGridViewReport.Columns[4].HeaderText = Language.getInstance().GetString("Inductive") + " [kvarh]";
            dataGridViewReport.Columns[5].HeaderText = Language.getInstance().GetString("Capacitive") + " [kvarh]";
            dataGridViewReport.Columns[6].HeaderText = Language.getInstance().GetString("Inductive") + " %";
            dataGridViewReport.Columns[7].HeaderText = Language.getInstance().GetString("Capacitive") + " %";
        }
    }
}
