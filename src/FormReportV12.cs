using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Tabular report of a V12 device's measurements (U, I, P, Q per phase) between two times,
    /// read year by year from the device's databases; can be saved as an .htm page. FormReportV18
    /// is the same report of a V18 device.
    /// </summary>
    class FormReportV12 : Form
    {
        DateTime _startTime;
        DateTime _endTime;
        protected IDevice _device;

        private DataGridView dataGridViewReport;
        private Panel panelBottom;
        private Button buttonSave;

        public FormReportV12(DateTime startTime, DateTime endTime, DeviceV12 deviceV12)
            : this(startTime, endTime, (IDevice)deviceV12)
        {
        }

        protected FormReportV12(DateTime startTime, DateTime endTime, IDevice device)
        {
            _startTime = startTime;
            _endTime = endTime;
            _device = device;

            InitializeComponent();
            Init_DataGridViewReport();
            FillDataGridViewReport();
            SetText();
        }

        private void InitializeComponent()
        {
            this.dataGridViewReport = new DataGridView();
            this.panelBottom = new Panel();
            this.buttonSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();

            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            this.dataGridViewReport.ReadOnly = true;
            this.dataGridViewReport.BackgroundColor = Color.White;
            this.dataGridViewReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReport.Dock = DockStyle.Fill;
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.RowHeadersVisible = false;

            this.buttonSave.Location = new Point(3, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(90, 23);
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Height = 30;
            this.panelBottom.Name = "panelBottom";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 511);
            this.Controls.Add(this.dataGridViewReport);
            this.Controls.Add(this.panelBottom);
            this.Name = GetType().Name;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The column order is the cell order of FillDataGridViewReport and of the saved page.
        /// </summary>
        private void Init_DataGridViewReport()
        {
            dataGridViewReport.Columns.Add("ColumnTime", Language.getInstance().GetString("Time"));
            string[] quantities = { "U [V]", "I [A]", "P [kW]", "Q [kvar]" };
            foreach (string quantity in quantities)
                for (int phase = 1; phase <= 3; phase++)
                    dataGridViewReport.Columns.Add("Column" + quantity[0] + phase, quantity.Replace(" ", " L" + phase + " "));
            foreach (DataGridViewColumn column in dataGridViewReport.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Each year of readings lives in its own database file; years without one are skipped.
        /// Scaling as on the measurements tab: U = [2..4] × 0.1, I, P, Q = [5..13] × [0] × 0.001.
        /// </summary>
        private void FillDataGridViewReport()
        {
            dataGridViewReport.Rows.Clear();
            for (int year = _startTime.Year; year <= _endTime.Year; year++)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_device.Info.rdd0.Id, year);
                if (record == null) continue;

                DateTime start = year == _startTime.Year ? _startTime : new DateTime(year, 1, 1, 0, 0, 0);
                DateTime end = year == _endTime.Year ? _endTime : new DateTime(year, 12, 31, 23, 59, 59);
                List<KeyValuePair<DateTime, int[]>> measurements = ReadMeasurements(record, start, end);
                if (measurements == null) continue;

                foreach (KeyValuePair<DateTime, int[]> rm in measurements)
                {
                    try
                    {
                        object[] cells = new object[13];
                        cells[0] = rm.Key.ToString("yyyy/MM/dd HH:mm:ss");
                        for (int i = 0; i < 3; i++)
                        {
                            cells[1 + i] = Math.Round(rm.Value[2 + i] * 0.1, 1);
                            cells[4 + i] = Math.Round(rm.Value[5 + i] * 0.001 * rm.Value[0], 2);
                            cells[7 + i] = Math.Round(rm.Value[8 + i] * 0.001 * rm.Value[0], 2);
                            cells[10 + i] = Math.Round(rm.Value[11 + i] * 0.001 * rm.Value[0], 2);
                        }
                        dataGridViewReport.Rows.Add(cells);
                    }
                    catch (Exception err)
                    {
                        Logger.getInstance().Error(_device.Info.rdd0.Id, GetType().Name, "FillDataGridViewReport", err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Time and values of each measurement in the given database file between start and end.
        /// </summary>
        protected virtual List<KeyValuePair<DateTime, int[]>> ReadMeasurements(RecordDeviceDatabaseFile record, DateTime start, DateTime end)
        {
            DatabaseDeviceV12 db = (DatabaseDeviceV12)_device.DbDevice;
            db.SetDatabase(record);
            List<RecordMeasurementsV12> measurements = db.tableMeasuremnets.GetRecords(start, end);
            return measurements == null ? null : measurements.ConvertAll(m => new KeyValuePair<DateTime, int[]>(m.Time, m.Values32));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "htm files (*.htm)|*.htm";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = Language.getInstance().GetString("Save as");
            if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName != "")
            {
                SaveFile(saveFileDialog.FileName);
            }
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// Writes the grid as an HTML table: one header row from the column captions, then the rows.
        /// </summary>
        private void SaveFile(string fileName)
        {
            try
            {
                using (StreamWriter tw = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    tw.Write("<html><head><meta charset=\"utf-8\"><title>" + this.Text + "</title></head><body>");
                    tw.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\"><tr>");
                    foreach (DataGridViewColumn column in dataGridViewReport.Columns)
                        tw.Write("<th>" + column.HeaderText + "</th>");
                    tw.Write("</tr>");
                    foreach (DataGridViewRow row in dataGridViewReport.Rows)
                    {
                        tw.Write("<tr>");
                        foreach (DataGridViewCell cell in row.Cells)
                            tw.Write("<td align=\"center\">" + cell.Value + "</td>");
                        tw.Write("</tr>");
                    }
                    tw.Write("</table></body></html>");
                }
            }
            catch (Exception err)
            {
                Logger.getInstance().Error(_device.Info.rdd0.Id, GetType().Name, "SaveFile", err.Message);
                MessageBox.Show(Language.getInstance().GetString("The file could not be saved."), Language.getInstance().GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Measurement report") + " - " + _device.Info.rdd1.Description
                + " [" + _startTime.ToString("yyyy/MM/dd HH:mm") + " - " + _endTime.ToString("yyyy/MM/dd HH:mm") + "]";
            buttonSave.Text = Language.getInstance().GetString("Save as");
        }
    }
}
