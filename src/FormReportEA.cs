/*
 * Shows one device's stored measurements for a date range as a grid, with one row per record, and
 * can save that grid as an HTML table. The constructor keeps the range and the device, builds the
 * designer controls, adds fifteen columns, then fills rows by walking each calendar year from the
 * start year to the end year. For each year it points the device's database at that year's file
 * and reads the records that fall in that year's part of the range. The save button asks for a
 * file name, and SaveFile writes the grid's headers and cell values as they stand at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Norvavan.Tracking
{
    class FormReportEA : Form
    {
        /// <summary>
        /// Both ends of the range are passed through to the record query unchanged, and only their
        /// Year parts decide which yearly files are opened.
        /// </summary>
        DateTime _startTime;
        DateTime _endTime;
        DeviceEA _deviceEA;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="deviceEA">用门禁设备生成报告表</param>
        public FormReportEA(DateTime startTime, DateTime endTime, DeviceEA deviceEA)
        {
            _startTime = startTime;
            _endTime   = endTime;
            _deviceEA  = deviceEA;

            // InitializeComponent must run first, because it creates dataGridViewReport. Columns
            // must exist before rows are added, since each row array is matched to columns by
            // position.
            InitializeComponent();

            Init_DataGridViewReport();
            FillDataGridViewReport();

            // 设置界面文本
            SetText();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewReport = new System.Windows.Forms.DataGridView();
            this.buttonSave = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewReport);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(826, 511);
            this.splitContainer1.SplitterDistance = 481;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridViewReport
            // 
            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToOrderColumns = true;
            this.dataGridViewReport.AllowUserToResizeColumns = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            this.dataGridViewReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewReport.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewReport.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.RowHeadersVisible = false;
            this.dataGridViewReport.Size = new System.Drawing.Size(826, 481);
            this.dataGridViewReport.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(3, 0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonSave);
            this.splitContainer2.Size = new System.Drawing.Size(826, 26);
            this.splitContainer2.SplitterDistance = 717;
            this.splitContainer2.TabIndex = 1;
            // 
            // FormReportEA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 511);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormReportEA";
            this.ShowIcon = false;
            this.Text = "门禁用户通行信息表";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer splitContainer1;
        private DataGridView dataGridViewReport;
        private Button buttonSave;
        private SplitContainer splitContainer2;

        /// <summary>
        /// 初始化DataGridView控件
        /// </summary>
        private void Init_DataGridViewReport()
        {
            // Only the header texts are shown and saved. The column names are not read anywhere
            // else in this form.
            dataGridViewReport.Columns.Add("ImportedPersonId", Language.getInstance().GetString("Date"));
            dataGridViewReport.Columns.Add("P1Date", "U1 [V]");
            dataGridViewReport.Columns.Add("P1UIn", "U2 [V]");
            dataGridViewReport.Columns.Add("P1UOut", "U3 [V]");
            dataGridViewReport.Columns.Add("P2Date", "I1 [A]");
            dataGridViewReport.Columns.Add("P2UIn", "I2 [A]");
            dataGridViewReport.Columns.Add("P2UOut", "I3 [A]");
            dataGridViewReport.Columns.Add("P3Date", "P1 [kW]");
            dataGridViewReport.Columns.Add("P3UIn", "P2 [kW]");
            dataGridViewReport.Columns.Add("P3UOut", "P3 [kW]");
            dataGridViewReport.Columns.Add("PDUIn", "P [kW]");
            dataGridViewReport.Columns.Add("P4Date", "Q1 [kvar]");
            dataGridViewReport.Columns.Add("P4UIn", "Q2 [kvar]");
            dataGridViewReport.Columns.Add("P4UOut", "Q3 [kvar]");
            dataGridViewReport.Columns.Add("PNUIn", "Q [kvar]");
            // With AllCells, each column's width follows its widest cell or header, so the width
            // of 45 is only a starting value.
            for (int i = 0; i < dataGridViewReport.ColumnCount; i++)
            {
                dataGridViewReport.Columns[i].Width = 45;
                dataGridViewReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridViewReport.Columns[i].Resizable = DataGridViewTriState.False;
            }
            // Header sizing is switched off AutoSize first. Otherwise the grid would recompute the
            // height and undo the doubling on the next line, which leaves room for the
            // bottom-aligned header text.
            dataGridViewReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dataGridViewReport.ColumnHeadersHeight = dataGridViewReport.ColumnHeadersHeight * 2;
            dataGridViewReport.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;
        }

        /// <summary>
        /// 填充DataGridView数据集
        /// </summary>
        private void FillDataGridViewReport()
        {
            // 清空数据集
            dataGridViewReport.Rows.Clear();

            // Takes one pass per calendar year in the range, inclusive. A year with no database
            // file record is skipped, so it adds no rows.
            for (int i = _startTime.Year; i <= _endTime.Year; i++)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceEA.Info.rdd0.Id, i);
                if (record != null)
                {
                    // 取i年的数据库
                    ((DatabaseDeviceEA)_deviceEA.DbDevice).SetDatabase(record);

                    // 读出年或时段内的数据
                    DateTime start, end;
                    // Splits the range by year. For example, 2019-11-05 to 2021-02-10 gives three
                    // slices: 2019-11-05 to Dec 31 23:59:59, all of 2020, and 2021-01-01 00:00:00
                    // to 2021-02-10. When start and end are in the same year, the range is used as
                    // given.
                    if (i == _startTime.Year)
                    {
                        start = _startTime;
                    }
                    else
                    {
                        start = new DateTime(i, 1, 1, 0, 0, 0);
                    }
                    if (i == _endTime.Year)
                    {
                        end = _endTime;
                    }
                    else
                    {
                        end = new DateTime(i, 12, Utility.GetDayCountInMonth(i, 12), 23, 59, 59);
                    }
                    List<RecordMeasurementsEA> measurements = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableMeasuremnets.GetRecords(start, end);
                    // A null result ends the whole fill. Rows already added for earlier years
                    // stay, and later years are not read.
                    if (measurements == null)
                    {
                        return;
                    }

                    // 添加数据集
                    float vol; // 电压单位伏特
                    float current; // 电流单位安培
                    float apower; // 电功率单位千瓦
                    float bp;
                    foreach (RecordMeasurementsEA ma in measurements)
                    {
                        // Each record is converted inside its own try block. A record that throws,
                        // for example because Values32 has too few entries, is logged and skipped,
                        // and the remaining records are still added.
                        try
                        {
                            // Values32[0] is scaled by 0.1 and Values32[1] is used as is. For
                            // example, 2200 and 5 give vol = 220 and current = 5. Both values feed
                            // every column after the date.
                            vol = ma.Values32[0] * 0.1f;
                            current = ma.Values32[1];
                            // apower and bp add the three unrounded terms before rounding. Because
                            // of this, they can differ in the last digit from the sum of the three
                            // rounded cells shown beside them.
                            apower = (ma.Values32[9] * current * vol * 0.001f) + (ma.Values32[10] * current * vol * 0.001f) + (ma.Values32[11] * current * vol * 0.001f);
                            bp = (ma.Values32[12] * current * vol * 0.001f) + (ma.Values32[13] * current * vol * 0.001f) + (ma.Values32[14] * current * vol * 0.001f);
                            // The cell order here must match the column order in
                            // Init_DataGridViewReport. With vol = 220 and current = 5, Values32[3]
                            // = 10 gives 10 * 220 * 0.1 = 220, and Values32[9] = 100 gives 100 * 5
                            // * 220 * 0.001 = 110.
                            dataGridViewReport.Rows.Add(
                                new Object[] { ma.Time.ToString("yyyy/MM/dd"),
                                        Math.Round(ma.Values32[3] * vol * 0.1f, 2),
                                        Math.Round(ma.Values32[4] * vol * 0.1f, 2),
                                        Math.Round(ma.Values32[5] * vol * 0.1f, 2),
                                        Math.Round(ma.Values32[6] * current * 0.001f, 2),
                                        Math.Round(ma.Values32[7] * current * 0.001f, 2),
                                        Math.Round(ma.Values32[8] * current * 0.001f, 2),
                                        Math.Round(ma.Values32[9] * current * vol * 0.001f, 2),
                                        Math.Round(ma.Values32[10] * current * vol * 0.001f, 2),
                                        Math.Round(ma.Values32[11] * current * vol * 0.001f, 2),
                                        Math.Round(apower, 2),
                                        Math.Round(ma.Values32[12] * current * vol * 0.001f, 2),
                                        Math.Round(ma.Values32[13] * current * vol * 0.001f, 2),
                                        Math.Round(ma.Values32[14] * current * vol * 0.001f, 2),
                                        Math.Round(bp, 2)
                                });
                        }
                        catch (Exception err)
                        {
                            Logger.getInstance().Error(_deviceEA.Info.rdd0.Id, "FillDataGridViewReport", "Filling DataGridViewReport failed", err.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.FileName = "";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "htm files (*.htm)|*.htm";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = Language.getInstance().GetString("保存报告");

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // CheckPathExists is the dialog's own option, true by default, which makes the
                // dialog itself reject a folder that does not exist. In practice, then, this
                // branch depends on the file name being non-empty.
                if (saveFileDialog.FileName != "" && saveFileDialog.CheckPathExists == true)
                {
                    SaveFile(saveFileDialog.FileName);
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("文件名不存在，无法生成报告！"), Language.getInstance().GetString("警告"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The dialog is disposed on both the OK and the cancel paths, but not if SaveFile or
            // the message box throws.
            saveFileDialog.Dispose();
        }        

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="fileName"></param>
        private void SaveFile(string fileName)
        {
            FileStream fs = null;
            TextWriter tw = null;
            try
            {
                // FileMode.Create replaces any existing file with the same name.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                tw = new StreamWriter(fs);

                tw.Write(
                    "<html>" +
                    "<title>" +
                    "门禁用户通行信息表</title>" +
                    "" +
                    "<head>" +
                    "<style type=\"text/css\">" +
                      "<!--.STYLE1 {padding: 0px 0px 0px 50px;}-->" +
                    "</style>" +
                    "</head>" +
                    "" +
                    "<body bgcolor=\"#FFFFFF\" radius=\"0px\" topmargin=\"0\" leftMargin=\"10\" rightMargin=\"10\" bottomMargin=\"10\">" +
                      "<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellpadding=\"0\" height=\"100px\">");

                // The header row repeats the grid's column headers.
                string headerText = "<tr>";
                // Columns are enumerated by index, not by DisplayIndex. If the user has dragged
                // columns into a new order, the file keeps the original order, and header and
                // cells still line up because both loops use the same indexing.
                foreach (DataGridViewColumn column in dataGridViewReport.Columns)
                {
                    headerText += "<td align=\"center\">" + column.HeaderText + "</td>";
                }
                tw.Write(headerText + "</tr>");

                if (dataGridViewReport.Rows != null)
                {
                    string tempText;
                    foreach (DataGridViewRow row in dataGridViewReport.Rows)
                    {
                        tempText = "<tr>";
                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            // A null cell value concatenates as an empty string, so the cell is
                            // written empty. Values are inserted as their ToString text without
                            // any HTML escaping.
                            tempText += "<td align=\'center\'>" + (row.Cells[i].Value as object) + "</td>";
                        }
                        tempText += "</tr>";
                        tw.Write(tempText);
                    }
                }
                
                tw.Write("      </table>"
                    + "    </body>"
                    + "</html>");
            }
            catch (Exception err)
            {
                // Any failure while opening or writing is logged under the device id and reported
                // to the user. The partly written file is left in place.
                Logger.getInstance().Error(_deviceEA.Info.rdd0.Id, "SaveFile", "SaveFile failed!", err.Message);
                MessageBox.Show(Language.getInstance().GetString("文件保存失败！"), Language.getInstance().GetString("警告"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closing the writer first flushes its buffered text into the stream. The separate
                // stream close covers the case where FileStream opened but creating the
                // StreamWriter failed.
                if (tw != null)
                {
                    tw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 设置界面文本
        /// </summary>
        private void SetText()
        {
            // Runs after InitializeComponent, so these looked-up strings replace the designer's
            // fixed texts for the button and the window title.
            buttonSave.Text = Language.getInstance().GetString("保存");
            this.Text = Language.getInstance().GetString("门禁用户通行信息表"); ;
        }
    }
}
