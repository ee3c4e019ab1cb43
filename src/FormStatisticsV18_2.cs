/*
 * Shows stored statistics of one device in four tabs: compensation energy and power-factor
 * columns, per-phase measurement curves, filtered alarm lists with a detail grid, and
 * switching-step usage. Each tab's report link opens a selection dialog that writes into objects
 * this form also holds: the Dictionary<string, float> series, the grids, the info labels and the
 * shared WrapperDateTime range. After the dialog closes, the form rebinds its charts from those
 * dictionaries by raising or calling the radio-button handlers. The measurement tab's arrow
 * buttons move the shared range by one day and refill the twelve per-phase dictionaries straight
 * from the device database. Grid column widths are recomputed on tab entry, on resize and whenever
 * the alarm lists change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Norvavan.Tracking
{
    public class FormStatisticsV18_2 : Form
    {
        /// <summary>
        /// Device built from the record id in the constructor and handed to every selection dialog;
        /// wherever steps or measurements are read, its DbDevice is cast to DatabaseDeviceV18.
        /// </summary>
        private DeviceV18 _deviceV18;

        /// <summary>
        /// Helper that loads alarms for a date range and fills the two alarm grids from the two
        /// checkbox arrays given in the constructor; it is created after InitializeComponent
        /// because it needs those checkboxes.
        /// </summary>
        private OperationsFormStatisticsV18AlarmDataGridViews _operationAlarmDGV;

        /// <summary>
        /// Range shared by the measurement, alarm and steps dialogs and by the document report;
        /// each dialog writes Start and End into it, and Start &gt;= End is treated as no
        /// selection.
        /// </summary>
        private WrapperDateTime _wDateTime;

        /// <summary>
        /// Copy of the range the steps dialog left, kept apart from _wDateTime because other tabs
        /// reset and rewrite that object.
        /// </summary>
        private DateTime _stepsStart;
        private DateTime _stepsEnd;
        /// <summary>
        /// One tooltip serves both the voltage and the current chart; it is not in components, so
        /// Dispose frees it by hand.
        /// </summary>
        private readonly ToolTip _chartToolTip = new ToolTip();

        /// <summary>
        /// Created in init0 (chart1: chartArea1, legend1, series0–2) and init1 (chartCurrents:
        /// chartArea2, legend2, series3–5; chartVoltages: chartArea3, legend3, series6–8); locals
        /// with the same names inside InitializeComponent shadow these and build chartSteps
        /// instead.
        /// </summary>
        private ChartArea chartArea1;
        private Legend legend1;
        private Series series0;
        private Series series1;
        private Series series2;
        private ChartArea chartArea2;
        private Legend legend2;
        private Series series3;
        private Series series4;
        private Series series5;
        private ChartArea chartArea3;
        private Legend legend3;
        private Series series6;
        private Series series7;
        private Series series8;

        private System.Windows.Forms.SplitContainer splitContainerLayer1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TabControl tabControlStatistics;
        private System.Windows.Forms.TabPage tabPageCompensation;
        private System.Windows.Forms.TabPage tabPageMeasuremnets;
        private System.Windows.Forms.TabPage tabPageAlarms;
        private System.Windows.Forms.TabPage tabPageSteps;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainerLayer2;
        private LinkLabel linkLabelCreateReport1;
        private SplitContainer splitContainerLayer3;
        private Label labelReportInfo1;
        private DataGridView dataGridViewCompensation;
        private DataGridViewTextBoxColumn ColumnDescription;
        private DataGridViewTextBoxColumn ColumnActive;
        private DataGridViewTextBoxColumn ColumnInductive;
        private DataGridViewTextBoxColumn ColumnCapacitive;
        private DataGridViewTextBoxColumn ColumnInductivePercentage;
        private DataGridViewTextBoxColumn ColumnCapacitivePercentage;
        private SplitContainer splitContainerLayer4;
        private RadioButton radioButtonInductiveCapacitiveRate;
        private RadioButton radioButtonActiveInductiveCapacitive;
        private Chart chart1;
        private SplitContainer splitContainerTabPage2Layer2;
        private SplitContainer splitContainerTabPage2Layer3;
        private RadioButton radioButtonVoltageCurrent;
        private RadioButton radioButtonActiveReactivePower;
        private SplitContainer splitContainerTabPage2Layer4;
        private Chart chartVoltages;
        private Chart chartCurrents;
        private LinkLabel linkLabelDocumentReport;
        private SplitContainer splitContainerTabPage3Layer2;
        private Label labelReportInfo3;
        private LinkLabel linkLabelCreateReport3;
        private SplitContainer splitContainerTabPage3Layer3;
        private SplitContainer splitContainerTabPage3Layer4;
        public DataGridView dataGridViewAlarms;
        private Panel panelGlobalAlarms;
        private DataGridViewTextBoxColumn ColumnAlarmDate;
        private DataGridViewTextBoxColumn ColumnPhase;
        private DataGridViewTextBoxColumn ColumnAlarmType;
        private DataGridViewTextBoxColumn ColumnAlarmIndex;
        public DataGridView dataGridViewAlarmDetails;
        private SplitContainer splitContainerTabPage3Layer5;
        private Panel panelPhaseAlarms;
        public CheckBox checkBoxMissingPhase;
        public CheckBox checkBoxOverVoltage;
        public RadioButton radioButtonPhaseAlarms;
        public RadioButton radioButtonGlobalAlarms;
        private SplitContainer splitContainerTabPage4Layer2;
        private SplitContainer splitContainerTabPage4Layer3;
        public Chart chartSteps;
        private Label labelReportInfo4;
        private LinkLabel linkLabelCreateReport4;
        public CheckBox checkBoxModbusEnteranceError;
        public CheckBox checkBoxZeroStepWarning;
        public CheckBox checkBoxTotalOverCompensation;
        public CheckBox checkBoxMissingConnector3;
        public CheckBox checkBoxChangeStepWarning;
        public CheckBox checkBoxPhaseVoltageConnectionError;
        public CheckBox checkBoxMissingConnector2;
        public CheckBox checkBoxMissingConnector1;
        public CheckBox checkBoxSystemError;
        public CheckBox checkBoxOverHeatBit;
        public CheckBox checkBoxTotalUnderCompensation;
        public CheckBox checkBoxOverHDC;
        public CheckBox checkBoxOverTHDC;
        public CheckBox checkBoxOverHDV;
        public CheckBox checkBoxOverTHDV;
        public CheckBox checkBoxUnderCompensation;
        public CheckBox checkBoxOverCompensation;
        public CheckBox checkBoxOverCurrent;
        public CheckBox checkBoxUnderVoltage;
        public DataGridView dataGridViewSteps;
        private DataGridViewTextBoxColumn ColumnDateTime;
        private DataGridViewTextBoxColumn ColumnStep;
        private DataGridViewTextBoxColumn ColumnPhase1;
        private DataGridViewTextBoxColumn ColumnPhase2;
        private DataGridViewTextBoxColumn ColumnPhase3;
        private DataGridViewTextBoxColumn ColumnUsageTime;
        private DataGridViewTextBoxColumn ColumnSwitchOnNumber;
        private SplitContainer splitContainerLayer5;
        private Label labelReportInfo2;
        private LinkLabel linkLabelCreateReport2;
        private Panel panelDayIterator;
        private Button buttonBack;
        private Button buttonNext;
        private SplitContainer splitContainerLayer6;
        private RadioButton radioButton3D;
        private RadioButton radioButton2D;
        private SplitContainer splitContainer1;
        public Label labelReportInfoAlarmDetail;

        /// <summary>
        /// Opens the statistics of the V18 device of rdd0, titled with its description (rdd1); the
        /// window's texts are set in the given language.
        /// </summary>
        public FormStatisticsV18_2(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language)
        {
            // Only the id of rdd0 is used to reach the device; rdd1 is used for the window caption
            // below.
            _deviceV18 = new DeviceV18(rdd0.Id);
            _wDateTime = new WrapperDateTime();
            // Start equal to End makes every report guard see an empty range until a dialog sets
            // one.
            _wDateTime.Start = _wDateTime.End = DateTime.Now;

            // The dictionaries exist before any dialog runs and are never replaced, only cleared,
            // because the report dialogs receive these same instances and the charts bind to
            // whatever the dialogs put in them.
            dataInductiveRate = new Dictionary<string, float>();
            dataCapacitiveRate = new Dictionary<string, float>();
            dataActive = new Dictionary<string, float>();
            dataInductive = new Dictionary<string, float>();
            dataCapacitive = new Dictionary<string, float>();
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

            // InitializeComponent must come first: init0 and init1 attach chart areas, legends and
            // series to chart1, chartCurrents and chartVoltages, which it creates.
            InitializeComponent();
            init0();
            init1();

            // The filter checkboxes in the order of the alarm bits (AlarmFinder).
            _operationAlarmDGV = new OperationsFormStatisticsV18AlarmDataGridViews(this, _deviceV18,
                new CheckBox[] { checkBoxOverVoltage, checkBoxUnderVoltage, checkBoxOverCurrent, checkBoxOverCompensation,
                                 checkBoxUnderCompensation, checkBoxMissingPhase, checkBoxOverTHDV, checkBoxOverHDV,
                                 checkBoxOverTHDC, checkBoxOverHDC },
                new CheckBox[] { checkBoxMissingConnector1, checkBoxMissingConnector2, checkBoxMissingConnector3,
                                 checkBoxTotalOverCompensation, checkBoxTotalUnderCompensation, checkBoxSystemError,
                                 checkBoxOverHeatBit, checkBoxPhaseVoltageConnectionError, checkBoxChangeStepWarning,
                                 checkBoxZeroStepWarning, checkBoxModbusEnteranceError });

            // The requested language is active only while SetText runs, and the global setting is
            // restored right after, so strings the handlers look up later follow the application
            // setting, not the parameter.
            Language.getInstance().SetLanguage(language);
            SetText();
            Language.getInstance().SetLanguage(SettingLanguage.Language);
            // labelTitle.Text was localized by SetText just above, so the caption reads as the
            // localized title followed by the device description.
            this.Text = labelTitle.Text + " - " + rdd1.Description;
            // The compensation grid is sized only here; the resize handler refits the other three
            // grids but not this one.
            Init_dataGridViewCompensation();
        }


        private void Init_dataGridViewCompensation()
        {
            float columnCount = 6;

            // Splits the grid width evenly over six columns, one pixel less each: 762 px / 6 =
            // 127, so each column gets 126 and 756 px are used in all.
            int columnWidth = (int)(dataGridViewCompensation.Size.Width / columnCount);

            foreach (DataGridViewColumn col in dataGridViewCompensation.Columns)
            {
                col.Width = columnWidth - 1;
            }

        }
        private void FormStatisticsV18_2_Resize(object sender, EventArgs e)
        {
            // A minimized window shows no grids, so the widths are left as they are.
            if (this.WindowState == FormWindowState.Minimized) return;

            // Both window states refit the alarm list, the alarm detail and the steps grids to
            // their new sizes.
            if (this.WindowState == FormWindowState.Maximized)
            {

                Init_dataGridViewAlarms();
                Init_dataGridViewAlarmDetails();
                Init_dataGridViewSteps();
            }
            else
            {
                Init_dataGridViewAlarms();
                Init_dataGridViewAlarmDetails();
                Init_dataGridViewSteps();
            }
        }
       
        /// <summary>
        /// Compensation series filled by the first tab's report dialog: the two rate dictionaries
        /// feed the power-factor view, the other three the kWh view; each key becomes an X label.
        /// </summary>
        private Dictionary<string, float> dataInductiveRate;
        private Dictionary<string, float> dataCapacitiveRate;
        private Dictionary<string, float> dataActive;
        private Dictionary<string, float> dataInductive;
        private Dictionary<string, float> dataCapacitive;
        /// <summary>
        /// Rebuilds chart1 as three column series for active, inductive and capacitive energy.
        /// </summary>
        private void radioButtonActiveInductiveCapacitive_CheckedChanged(object sender, EventArgs e)
        {
            // The button that loses its check raises the same event, so only the newly checked one
            // rebuilds the chart.
            if (radioButtonActiveInductiveCapacitive.Checked)
            {
                chartArea1.AxisY.Title = "[kWh]";

                series0.LegendText = Language.getInstance().GetString("lblActive");
                series1.LegendText = Language.getInstance().GetString("lblInductive");
                series2.LegendText = Language.getInstance().GetString("lblCapacitive");

                // Clearing Series and adding series0–2 back sets their order in the chart and
                // legend; the points are cleared so only the current dictionaries appear.
                chart1.Series.Clear();
                series0.Points.Clear();
                series1.Points.Clear();
                series2.Points.Clear();

               
                series0.ChartType = SeriesChartType.Column;
                series1.ChartType = SeriesChartType.Column;
                series2.ChartType = SeriesChartType.Column;

                chart1.Series.Add(series0); 
                chart1.Series.Add(series1);
                chart1.Series.Add(series2);

                // A Dictionary enumerates Keys and Values in the same order, so each label stays
                // paired with its value.
                series0.Points.DataBindXY(dataActive.Keys, dataActive.Values); 
                series1.Points.DataBindXY(dataInductive.Keys, dataInductive.Values);
                series2.Points.DataBindXY(dataCapacitive.Keys, dataCapacitive.Values);


            }
        }

        /// <summary>
        /// Power-factor view: only series1 and series2 are added back, so series0 stays off chart1
        /// until the kWh view is chosen again.
        /// </summary>
        private void radioButtonInductiveCapacitiveRate_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonInductiveCapacitiveRate.Checked)
            {
                // The axis title names only the inductive factor, though both factors are plotted
                // against it.
                chartArea1.AxisY.Title = "F.P. " + Language.getInstance().GetString("lblInductive");

                series1.LegendText = "F.P. " + Language.getInstance().GetString("lblInductive");
                series2.LegendText = "F.P. " + Language.getInstance().GetString("lblCapacitive");

                chart1.Series.Clear();
                series1.Points.Clear();
                series2.Points.Clear();

                series1.ChartType = SeriesChartType.Column;
                series2.ChartType = SeriesChartType.Column;

                chart1.Series.Add(series1); 
                chart1.Series.Add(series2);

                series1.Points.DataBindXY(dataInductiveRate.Keys, dataInductiveRate.Values); ;
                series2.Points.DataBindXY(dataCapacitiveRate.Keys, dataCapacitiveRate.Values); ;

            }
        }


        /// <summary>
        /// Twelve per-phase series for the measurement tab, filled by the second report dialog or
        /// by the day buttons; voltages and currents feed one view, active and reactive power the
        /// other.
        /// </summary>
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
        /// <summary>
        /// Opens the first tab's dialog, which receives the grid, the info label and the five
        /// compensation dictionaries to fill.
        /// </summary>
        private void linkLabelSelectReport1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var frm = new FormStatisticsV18ReportSelection1(this._deviceV18, this.labelReportInfo1,
                                                            this.dataGridViewCompensation,
                                                            this.dataInductiveRate, this.dataCapacitiveRate,
                                                            this.dataActive,
                                                            this.dataInductive, this.dataCapacitive);
            frm.ShowDialog();

            // After the dialog the chart is set to 3D and to the kWh view.
            radioButton3D.Checked = true;
            // Setting Checked to true on a radio button that is already checked raises no
            // CheckedChanged, so in that case the handler is called directly; otherwise the
            // assignment below raises it and the chart is rebound.
            if (radioButtonActiveInductiveCapacitive.Checked)
            {
                radioButtonActiveInductiveCapacitive_CheckedChanged(null, null);

            }
            else
            {
                radioButtonActiveInductiveCapacitive.Checked = true;
            }
        }

        /// <summary>
        /// Opens the second tab's dialog, which receives the twelve per-phase dictionaries and the
        /// shared range to fill.
        /// </summary>
        private void linkLabelCreateReport2_Click(object sender, EventArgs e)
        {
            var frm = new FormStatisticsV18ReportSelection2(this._deviceV18, this.labelReportInfo2,
                              this.dataVoltagePhase1, this.dataVoltagePhase2, this.dataVoltagePhase3,
                              this.dataCurrentPhase1, this.dataCurrentPhase2, this.dataCurrentPhase3,
                              this.dataActivePhase1, this.dataActivePhase2, this.dataActivePhase3,
                              this.dataReactivePhase1, this.dataReactivePhase2, this.dataReactivePhase3, this._wDateTime);

            frm.ShowDialog();

            // Unchecking and re-checking forces a CheckedChanged with Checked true even if the
            // button was already checked. The first event finds it unchecked and does nothing; the
            // second rebinds both charts to the refreshed dictionaries.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
            // The day arrows appear only for a daily report, the same condition buttonNext_Click
            // and buttonBack_Click check before moving.
            panelDayIterator.Visible = _wDateTime.IsDailyReport;
        }

        /// <summary>
        /// Upper chart (chartVoltages, chartArea3, series6–8) shows phase voltages in V; lower
        /// chart (chartCurrents, chartArea2, series3–5) shows phase currents in A.
        /// </summary>
        private void radioButtonVoltageCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonVoltageCurrent.Checked)
            {
                chartArea3.AxisY.Title = Language.getInstance().GetString("lblVoltage") + " (V)";
                chartArea2.AxisY.Title = Language.getInstance().GetString("lblCurrent") + " (A)";

                series3.LegendText = "L1";
                series4.LegendText = "L2";
                series5.LegendText = "L3";

                series6.LegendText = "L1";
                series7.LegendText = "L2";
                series8.LegendText = "L3";

                // Series[0] to Series[2] are the series added in init1, in the order L1, L2, L3;
                // SetText blanked their legend texts, so they are set again above.
                chartVoltages.Series[0].Points.DataBindXY(dataVoltagePhase1.Keys, dataVoltagePhase1.Values);
                chartVoltages.Series[1].Points.DataBindXY(dataVoltagePhase2.Keys, dataVoltagePhase2.Values);
                chartVoltages.Series[2].Points.DataBindXY(dataVoltagePhase3.Keys, dataVoltagePhase3.Values);

                chartCurrents.Series[0].Points.DataBindXY(dataCurrentPhase1.Keys, dataCurrentPhase1.Values);
                chartCurrents.Series[1].Points.DataBindXY(dataCurrentPhase2.Keys, dataCurrentPhase2.Values);
                chartCurrents.Series[2].Points.DataBindXY(dataCurrentPhase3.Keys, dataCurrentPhase3.Values);

            }

        }

        /// <summary>
        /// Reuses the same two charts for power: active power in W on the upper chart, reactive
        /// power in var on the lower one.
        /// </summary>
        private void radioButtonActiveReactive_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonActiveReactivePower.Checked)
            {
                chartArea3.AxisY.Title = Language.getInstance().GetString("lblActivePower") + " (W)";
                chartArea2.AxisY.Title = Language.getInstance().GetString("lblReactivePower") + " (var)";

                series3.LegendText = "L1";
                series4.LegendText = "L2";
                series5.LegendText = "L3";

                series6.LegendText = "L1";
                series7.LegendText = "L2";
                series8.LegendText = "L3";

                chartVoltages.Series[0].Points.DataBindXY(dataActivePhase1.Keys, dataActivePhase1.Values);
                chartVoltages.Series[1].Points.DataBindXY(dataActivePhase2.Keys, dataActivePhase2.Values);
                chartVoltages.Series[2].Points.DataBindXY(dataActivePhase3.Keys, dataActivePhase3.Values);

                chartCurrents.Series[0].Points.DataBindXY(dataReactivePhase1.Keys, dataReactivePhase1.Values);
                chartCurrents.Series[1].Points.DataBindXY(dataReactivePhase1.Keys, dataReactivePhase2.Values);
                chartCurrents.Series[2].Points.DataBindXY(dataReactivePhase1.Keys, dataReactivePhase3.Values);
            }
        }

        /// <summary>
        /// Opens the document report for the current shared range.
        /// </summary>
        private void linkLabelDocumentReport_Click(object sender, EventArgs e)
        {
            // No report is made until some dialog has left a range with Start before End; because
            // the alarm and steps tabs rewrite _wDateTime too, the range is whichever dialog wrote
            // it last.
            if (_wDateTime.Start >= _wDateTime.End) return;

            var frm = new FormReportV18(this._wDateTime.Start, this._wDateTime.End, this._deviceV18);
            frm.ShowDialog();
        }

        private void linkLabelCreateReport3_Click(object sender, EventArgs e)
        {
            // Resetting to an empty range lets the check after the dialog stop here when the
            // dialog leaves the range untouched.
            _wDateTime.Start = _wDateTime.End = DateTime.Now;

            FormStatisticsReportSelection3 frmReportSelection = new FormStatisticsReportSelection3(_wDateTime);
            frmReportSelection.ShowDialog();
            if (_wDateTime.Start >= _wDateTime.End) return;
            // FillAlarms reads the alarms of the range and FillDataGridViewAlarms lists them by
            // the current mode and checkboxes, so the read has to come first.
            _operationAlarmDGV.FillAlarms(_wDateTime.Start, _wDateTime.End);
            _operationAlarmDGV.FillDataGridViewAlarms();
            // The filter panels are enabled only once alarms have been loaded.
            this.panelGlobalAlarms.Enabled = true;
            this.panelPhaseAlarms.Enabled = true;
            // The lists have changed, so both grids are refitted, and the detail label is cleared
            // because its text belonged to the previous list.
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
            this.labelReportInfoAlarmDetail.Text= "";
            this.Refresh();

        }

        /// <summary>
        /// Runs both when this button is checked and when it is unchecked, so every mode switch
        /// empties the list and the detail grid. Only the checked side shows its panel, applies its
        /// checkbox state through the helper and refills the list.
        /// </summary>
        private void radioButtonGlobalAlarms_CheckedChanged(object sender, EventArgs e)
        {
            Init_dataGridViewAlarms();
            // With the phase column hidden, global mode has two visible columns, the count
            // Init_dataGridViewAlarms uses.
            ColumnPhase.Visible = false;
            // The detail columns are removed as well; the grid is filled again only by the next
            // double-click on a list row.
            dataGridViewAlarms.Rows.Clear();
            dataGridViewAlarmDetails.Rows.Clear();
            dataGridViewAlarmDetails.Columns.Clear();
            this.labelReportInfoAlarmDetail.Text = "";

            if (radioButtonGlobalAlarms.Checked)
            {
                panelGlobalAlarms.Visible = true;
                _operationAlarmDGV.SetGlobalAlarmsCheckBoxes();
                _operationAlarmDGV.FillDataGridViewAlarms();
            }
            else
            {
                panelGlobalAlarms.Visible = false;
            }
        }

        /// <summary>
        /// Phase-mode counterpart of the handler above: it shows the phase column and the phase
        /// checkbox panel.
        /// </summary>
        private void radioButtonPhaseAlarms_CheckedChanged(object sender, EventArgs e)
        {
            Init_dataGridViewAlarms();
            ColumnPhase.Visible = true;
            dataGridViewAlarms.Rows.Clear();
            dataGridViewAlarmDetails.Rows.Clear();
            dataGridViewAlarmDetails.Columns.Clear();
            this.labelReportInfoAlarmDetail.Text = "";

            if (radioButtonPhaseAlarms.Checked)
            {
                panelPhaseAlarms.Visible = true;
                _operationAlarmDGV.SetPhaseAlarmsCheckBoxes();
                _operationAlarmDGV.FillDataGridViewAlarms();
            }
            else
            {
                panelPhaseAlarms.Visible = false;
            }
        }
        /// <summary>
        /// Shared by the filter checkboxes; it refilters the alarms already loaded without reading
        /// the database again.
        /// </summary>
        private void checkBoxChangeAlarm_CheckedChanged(object sender, EventArgs e)
        {
            _operationAlarmDGV.FillDataGridViewAlarms();
        }

        /// <summary>
        /// Shows the details of the double-clicked alarm row in the detail grid.
        /// </summary>
        private void dataGridViewAlarms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // With MultiSelect off and whole-row selection, a double-click normally leaves one
            // selected row; any other count does nothing.
            if (dataGridViewAlarms.SelectedRows.Count != 1) return;
            this.labelReportInfoAlarmDetail.Text = "";
            Init_dataGridViewAlarmDetails();
            if (radioButtonPhaseAlarms.Checked)
            {
                // Cells are found by column name, and the alarm index comes from the hidden
                // ColumnAlarmIndex column, so renaming a column breaks these lookups; phase mode
                // passes the phase as well.
                _operationAlarmDGV.FillDataGridViewPhaseAlarmDetails(
                                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(),
                                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnPhase"].Value.ToString(),
                                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
            }
            else if (radioButtonGlobalAlarms.Checked)
            {
                _operationAlarmDGV.FillDataGridViewGlobalAlarmDetails(
                                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(),
                                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
            }
            // The detail grid's columns have just been rebuilt, so both grids are refitted
            // afterwards.
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
        }

        /// <summary>
        /// Global mode: two visible columns, 256 px / 2 = 128, so each column gets 126. Phase mode:
        /// three, 256 / 3 = 85, so each gets 84. Every column gets the width, hidden ones included.
        /// </summary>
        private void Init_dataGridViewAlarms()
        {
            float columnCount = 2;
            int CountOffSetColumn = 2;

            if (radioButtonPhaseAlarms.Checked)
            {
                columnCount = 3;
                CountOffSetColumn = 1;
            }

            int columnWidth = (int)(dataGridViewAlarms.Size.Width / columnCount);

            foreach (DataGridViewColumn col in dataGridViewAlarms.Columns)
            {
                col.Width = columnWidth - CountOffSetColumn;
            }

        }

        /// <summary>
        /// Width per column is set from the count of visible columns.
        /// </summary>
        private void Init_dataGridViewAlarmDetails()
        {
            int columnCount = 0;

            foreach (DataGridViewColumn col in dataGridViewAlarmDetails.Columns)
            {
                if (col.Visible) columnCount++;
            }

            // A cleared grid has no visible columns, and returning here avoids a division by zero.
            if (columnCount == 0) return;

            // For example 508 px over 4 visible columns is 127, so each gets 126.
            int columnWidth = (int)(dataGridViewAlarmDetails.Size.Width / columnCount);

            foreach (DataGridViewColumn col in dataGridViewAlarmDetails.Columns)
            {
                col.Width = columnWidth - 1;
            }
        }
        /// <summary>
        /// Opens the steps dialog, which fills dataGridViewSteps itself and writes its range into
        /// _wDateTime.
        /// </summary>
        private void linkLabelCreateReport4_Click(object sender, EventArgs e)
        {
            // The range is reset to empty before the dialog, as on the alarm tab.
            _wDateTime.Start = _wDateTime.End = DateTime.Now;

            var frm = new FormStatisticsV18ReportSelection4(this._deviceV18, _wDateTime, this.dataGridViewSteps);
            frm.ShowDialog();
            // Kept for dataGridViewSteps_CellDoubleClick, which must read the same period the grid
            // was filled from.
            _stepsStart = _wDateTime.Start;
            _stepsEnd = _wDateTime.End;
        }

        /// <summary>
        /// Seven columns share the grid width: 768 px / 7 = 109.7, truncated to 109, so each gets
        /// 108.
        /// </summary>
        private void Init_dataGridViewSteps()
        {
            float columnCount = 7;

            int columnWidth = (int)(dataGridViewSteps.Size.Width / columnCount);

            foreach (DataGridViewColumn col in dataGridViewSteps.Columns)
            {
                col.Width = columnWidth - 1;
            }

        }

        /// <summary>
        /// Entering a tab refits its grids to their current size.
        /// </summary>
        private void tabPageSteps_Enter(object sender, EventArgs e)
        {
            Init_dataGridViewSteps();
        }

        private void tabPageAlarms_Enter(object sender, EventArgs e)
        {
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
        }

        private void tabPageCompensation_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Plots the three phase values of the double-clicked step across every steps record in the
        /// stored range.
        /// </summary>
        private void dataGridViewSteps_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewSteps.SelectedRows.Count != 1) return;

            // The step number is read from column index 1, ColumnStep; Int32.Parse throws if that
            // cell does not hold an integer.
            int step = Int32.Parse(dataGridViewSteps.SelectedRows[0].Cells[1].Value.ToString());
            // The records are read for the range that FormStatisticsV18ReportSelection4 left in
            // _wDateTime, kept when the grid was filled, so a double-click matches that list.
            var list = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableSteps2.GetRecords(_stepsStart, _stepsEnd);

            Dictionary<string, float> valuePhase1 = new Dictionary<string, float>();
            Dictionary<string, float> valuePhase2 = new Dictionary<string, float>();
            Dictionary<string, float> valuePhase3 = new Dictionary<string, float>();

            RecordMeasurementsV18 rm;
            foreach (RecordSteps2V18 rs in list)
            {
                // Each steps record is paired with the measurement record stored at the same time.
                rm = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecord(rs.Time);
                // Values32 holds four entries per step, with the phases at offsets 3, 4 and 5 from
                // (step - 1) * 4, so step 2 reads indices 7, 8 and 9. Each value is multiplied by
                // the measurement's Values32[0] and by 0.1: 50 with 20 gives 100.0. The keys use
                // DateTime.ToString() in the current culture.
                valuePhase1.Add(rs.Time.ToString(), (float)((rs.Values32[(step - 1) * 4 + 3] * rm.Values32[0]) * 0.1));
                valuePhase2.Add(rs.Time.ToString(), (float)((rs.Values32[(step - 1) * 4 + 4] * rm.Values32[0]) * 0.1));
                valuePhase3.Add(rs.Time.ToString(), (float)((rs.Values32[(step - 1) * 4 + 5] * rm.Values32[0]) * 0.1));
            }

            // A line needs two points, so zero or one record is drawn as columns instead.
            if (list.Count < 2)
            {
                chartSteps.Series[0].ChartType = SeriesChartType.Column;
                chartSteps.Series[1].ChartType = SeriesChartType.Column;
                chartSteps.Series[2].ChartType = SeriesChartType.Column;
            }
            else
            {
                chartSteps.Series[0].ChartType = SeriesChartType.Line;
                chartSteps.Series[1].ChartType = SeriesChartType.Line;
                chartSteps.Series[2].ChartType = SeriesChartType.Line;
            }

            // chartSteps' series come from InitializeComponent with legends L1, L2 and L3, under
            // the title SetText sets to the current label.
            chartSteps.Series[0].Points.DataBindXY(valuePhase1.Keys, valuePhase1.Values);
            chartSteps.Series[1].Points.DataBindXY(valuePhase2.Keys, valuePhase2.Values);
            chartSteps.Series[2].Points.DataBindXY(valuePhase3.Keys, valuePhase3.Values);
        }

        /// <summary>
        /// Moves the daily measurement view one day forward and reloads it from the database.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Stepping only makes sense for a one-day range, the same condition that shows the
            // arrow panel.
            if (!_wDateTime.IsDailyReport) return;

            // The dictionaries are emptied before the new day is read.
            dataVoltagePhase1.Clear();
            dataVoltagePhase2.Clear();
            dataVoltagePhase3.Clear();

            dataCurrentPhase1.Clear();
            dataCurrentPhase2.Clear();
            dataCurrentPhase3.Clear();


            dataActivePhase1.Clear();
            dataActivePhase2.Clear();
            dataActivePhase3.Clear();

            dataReactivePhase1.Clear();
            dataReactivePhase2.Clear();
            dataReactivePhase3.Clear();

            // Both ends move by one day, so the span stays the same, for example the same hours of
            // the next day.
            _wDateTime.Start = _wDateTime.Start.AddDays(1);
            _wDateTime.End = _wDateTime.End.AddDays(1);

            // The info label shows the new start date before the database is checked.
            labelReportInfo2.Text = Language.getInstance().GetString("lblReportLine4").Replace("__date__", _wDateTime.Start.ToString("dd/MM/yy"));

            // Database files are recorded per device and year, so the new start's year picks the
            // file; stepping into a new year switches files. With no file, a warning is shown and
            // nothing is loaded.
            RecordDeviceDatabaseFile record = _deviceV18.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV18.Info.rdd0.Id, _wDateTime.Start.Year);
            if (record == null)
            {
                MessageBox.Show(Language.getInstance().GetString("msgErrorNoDataBaseCreated"),
                                Language.getInstance().GetString("lblNotice"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            ((DatabaseDeviceV18)_deviceV18.DbDevice).SetDatabase(record);

            // SetDatabase points the device tables at the chosen file before the day's
            // measurements are queried.
            List<RecordMeasurementsV18> listMeasurements =
            ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
            foreach (RecordMeasurementsV18 rm in listMeasurements)
            {
                // All twelve Adds use the same time key; a time string that is already present
                // makes the first Add throw, and the empty catch then skips that record.
                try
                {
                    // Voltages are the raw value times 0.1, so 2301 becomes 230.1.
                    dataVoltagePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[2] * 0.1f));
                    dataVoltagePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[3] * 0.1f));
                    dataVoltagePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[4] * 0.1f));

                    // Currents are the raw value times 0.001 times Values32[0]: 1500 with 40 gives
                    // 60.
                    dataCurrentPhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[5] * 0.001f * (float)rm.Values32[0]));
                    dataCurrentPhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[6] * 0.001f * (float)rm.Values32[0]));
                    dataCurrentPhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[7] * 0.001f * (float)rm.Values32[0]));

                    // Powers use the same factor as currents, but Values32[i] * Values32[0] is
                    // formed before the 0.001f factor is applied.
                    dataActivePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[8] * rm.Values32[0] * 0.001f);
                    dataActivePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[9] * rm.Values32[0] * 0.001f);
                    dataActivePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[10] * rm.Values32[0] * 0.001f);

                    dataReactivePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[11] * rm.Values32[0] * 0.001f);
                    dataReactivePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[12] * rm.Values32[0] * 0.001f);
                    dataReactivePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[13] * rm.Values32[0] * 0.001f);
                }
                catch { }
            }

            // Same uncheck and re-check as after the report dialog: it forces the Voltage–Current
            // view and rebinds both charts to the new day.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        /// <summary>
        /// Mirror of buttonNext_Click, one day back; it uses the same yearly database lookup and
        /// the same scaling.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (!_wDateTime.IsDailyReport) return;

            dataVoltagePhase1.Clear();
            dataVoltagePhase2.Clear();
            dataVoltagePhase3.Clear();

            dataCurrentPhase1.Clear();
            dataCurrentPhase2.Clear();
            dataCurrentPhase3.Clear();


            dataActivePhase1.Clear();
            dataActivePhase2.Clear();
            dataActivePhase3.Clear();

            dataReactivePhase1.Clear();
            dataReactivePhase2.Clear();
            dataReactivePhase3.Clear();

            // Both ends move back a day, keeping the span.
            _wDateTime.Start = _wDateTime.Start.AddDays(-1);
            _wDateTime.End = _wDateTime.End.AddDays(-1);

            labelReportInfo2.Text = Language.getInstance().GetString("lblReportLine4").Replace("__date__", _wDateTime.Start.ToString("dd/MM/yy"));

            // Stepping back across New Year selects the previous year's file, or shows the warning
            // if there is none.
            RecordDeviceDatabaseFile record = _deviceV18.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV18.Info.rdd0.Id, _wDateTime.Start.Year);
            if (record == null)
            {
                MessageBox.Show(Language.getInstance().GetString("msgErrorNoDataBaseCreated"),
                                Language.getInstance().GetString("lblNotice"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            ((DatabaseDeviceV18)_deviceV18.DbDevice).SetDatabase(record);

            List<RecordMeasurementsV18> listMeasurements =
            ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
            foreach (RecordMeasurementsV18 rm in listMeasurements)
            {
                try
                {
                    dataVoltagePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[2] * 0.1f));
                    dataVoltagePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[3] * 0.1f));
                    dataVoltagePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[4] * 0.1f));

                    dataCurrentPhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[5] * 0.001f * (float)rm.Values32[0]));
                    dataCurrentPhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[6] * 0.001f * (float)rm.Values32[0]));
                    dataCurrentPhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), ((float)rm.Values32[7] * 0.001f * (float)rm.Values32[0]));

                    dataActivePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[8] * rm.Values32[0] * 0.001f);
                    dataActivePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[9] * rm.Values32[0] * 0.001f);
                    dataActivePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[10] * rm.Values32[0] * 0.001f);

                    dataReactivePhase1.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[11] * rm.Values32[0] * 0.001f);
                    dataReactivePhase2.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[12] * rm.Values32[0] * 0.001f);
                    dataReactivePhase3.Add(rm.Time.ToString("dd/MM/yy | HH:mm:ss"), rm.Values32[13] * rm.Values32[0] * 0.001f);
                }
                catch { }
            }

            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        /// <summary>
        /// Only the newly checked button changes chart1; 2D is checked in the designer, so chart1
        /// starts flat until a report forces 3D.
        /// </summary>
        private void radioButton2D_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2D.Checked)
            {
                chartArea1.Area3DStyle.Enable3D = false;
            }
        }

        /// <summary>
        /// Paired with radioButton2D_CheckedChanged, which turns 3D off again.
        /// </summary>
        private void radioButton3D_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3D.Checked)
            {
                chartArea1.Area3DStyle.Enable3D = true;
            }
        }

 
        /// <summary>
        /// Each text is looked up by key in the language active at call time. Legend texts are
        /// blanked here and are filled in by the view handlers.
        /// </summary>
        private void SetText()
        {
            labelTitle.Text = Language.getInstance().GetString("lblStatistics");

            tabPageCompensation.Text = Language.getInstance().GetString("lblTabPageCompensation");
            tabPageMeasuremnets.Text = Language.getInstance().GetString("lblTabPageMeasurements");
            tabPageAlarms.Text = Language.getInstance().GetString("lblTabPageAlarms");
            tabPageSteps.Text = Language.getInstance().GetString("lblTabPageSwitchingStatus");

            // tabPageCompensation
            linkLabelCreateReport1.Text = Language.getInstance().GetString("lblGenerateReport");
            labelReportInfo1.Text = Language.getInstance().GetString("lblSelectReportInfo");

            radioButtonInductiveCapacitiveRate.Text = "F.P. " + Language.getInstance().GetString("lblInductive") + "  -  F.P. " + Language.getInstance().GetString("lblCapacitive");
            radioButtonActiveInductiveCapacitive.Text = Language.getInstance().GetString("lblActive") + " " + Language.getInstance().GetString("lblInductive") + " " + Language.getInstance().GetString("lblCapacitive");

            radioButton2D.Text = Language.getInstance().GetString("2D");
            radioButton3D.Text = Language.getInstance().GetString("3D");

            ColumnDescription.HeaderText = Language.getInstance().GetString("lblDescription");
            // These three kWh headers are fixed strings, not looked up, so they stay the same in
            // every language.
            ColumnActive.HeaderText = "kWh Activa";
            ColumnInductive.HeaderText = "kWh Inductiva";
            ColumnCapacitive.HeaderText = "kWh Capacitiva";
            ColumnInductivePercentage.HeaderText = "F.P. " + Language.getInstance().GetString("lblInductive");
            ColumnCapacitivePercentage.HeaderText = "F.P. " + Language.getInstance().GetString("lblCapacitive");

            series0.LegendText = "";
            series1.LegendText = "";
            series2.LegendText = "";


            // tabPageMeasurements
            linkLabelCreateReport2.Text = Language.getInstance().GetString("lblGenerateReport");
            labelReportInfo2.Text = Language.getInstance().GetString("lblReportLine3");

            radioButtonVoltageCurrent.Text = Language.getInstance().GetString("lblVoltage") + " - " + Language.getInstance().GetString("lblCurrent");
            radioButtonActiveReactivePower.Text = Language.getInstance().GetString("lblActivePower") + " - " + Language.getInstance().GetString("lblReactivePower");

            linkLabelDocumentReport.Text = Language.getInstance().GetString("lblDocumentReport");

            // The measurement legends stay empty until a Voltage–Current or Power view handler
            // runs.
            series3.LegendText = "";
            series4.LegendText = "";
            series5.LegendText = "";
            series6.LegendText = ""; 
            series7.LegendText = ""; 
            series8.LegendText = "";

            // tabPageAlarms
            linkLabelCreateReport3.Text = Language.getInstance().GetString("lblGenerateReport");
            labelReportInfo3.Text = Language.getInstance().GetString("lblSelectReportInfo");

            radioButtonPhaseAlarms.Text = Language.getInstance().GetString("lblAlarmsForPhases");
            radioButtonGlobalAlarms.Text = Language.getInstance().GetString("lblGlobalAlarms");

            checkBoxMissingConnector1.Text = Language.getInstance().GetString("lblMissingConnector") + " 1";
            checkBoxMissingConnector2.Text = Language.getInstance().GetString("lblMissingConnector") + " 2";
            checkBoxMissingConnector3.Text = Language.getInstance().GetString("lblMissingConnector") + " 3";

            checkBoxSystemError.Text = Language.getInstance().GetString("lblSystemError");
            checkBoxOverHeatBit.Text = Language.getInstance().GetString("lblOverHeat");
            checkBoxPhaseVoltageConnectionError.Text = Language.getInstance().GetString("lblPhaseVoltagesConnectionError");
            checkBoxChangeStepWarning.Text = Language.getInstance().GetString("lblChangeStepWarning");
            checkBoxZeroStepWarning.Text = Language.getInstance().GetString("lblZeroStepWarning");
            checkBoxModbusEnteranceError.Text = Language.getInstance().GetString("lblModbusEnteranceError");

            checkBoxTotalOverCompensation.Text = Language.getInstance().GetString("lblTotalOverCompensation");
            checkBoxTotalUnderCompensation.Text = Language.getInstance().GetString("lblTotalUnderCompensation");

            checkBoxUnderVoltage.Text = Language.getInstance().GetString("lblUnderVoltage");

            checkBoxOverTHDV.Text = Language.getInstance().GetString("lblTHDv");
            checkBoxOverHDV.Text = Language.getInstance().GetString("lblHDv");

            checkBoxOverCurrent.Text = Language.getInstance().GetString("lblOverCurrent");
            // The phase over- and under-compensation boxes reuse the keys of the general ones, so
            // both panels show the same wording.
            checkBoxOverCompensation.Text = Language.getInstance().GetString("lblTotalOverCompensation");
            checkBoxOverTHDC.Text = Language.getInstance().GetString("lblTHDc"); 
            checkBoxUnderCompensation.Text = Language.getInstance().GetString("lblTotalUnderCompensation");
            checkBoxOverHDC.Text = Language.getInstance().GetString("lblHDc");

            ColumnAlarmDate.HeaderText = Language.getInstance().GetString("lblDescription");
            ColumnPhase.HeaderText = Language.getInstance().GetString("lblPhase");
            ColumnAlarmType.HeaderText = Language.getInstance().GetString("lblAlarm");


            // tabPageSteps
            linkLabelCreateReport4.Text = Language.getInstance().GetString("lblGenerateReport");
            labelReportInfo4.Text = Language.getInstance().GetString("lblSelectReportInfo");

            ColumnDateTime.HeaderText = Language.getInstance().GetString("lblDescription");
            ColumnStep.HeaderText = Language.getInstance().GetString("lblStep");
            ColumnPhase1.HeaderText = Language.getInstance().GetString("lblPhase") + "L1";
            ColumnPhase2.HeaderText = Language.getInstance().GetString("lblPhase") + "L2";
            ColumnPhase3.HeaderText = Language.getInstance().GetString("lblPhase") + "L3";
            ColumnUsageTime.HeaderText = Language.getInstance().GetString("SwitchingStatusHeaderUsageTime");
            ColumnSwitchOnNumber.HeaderText = Language.getInstance().GetString("SwitchingStatusHeaderSwitchOnNumber");

            // Replaces the "[A]" title that InitializeComponent gives chartSteps.
            chartSteps.Titles["Title1"].Text = Language.getInstance().GetString("lblCurrent");
        }

        /// <summary>
        /// Shows a tooltip for each data point under the mouse on the voltage chart.
        /// </summary>
        private void chartVoltages_MouseMove(object sender, MouseEventArgs e)
        {
            Point? prevPosition = null;
            ToolTip tooltip = _chartToolTip;

            Point pos = e.Location;
            if (prevPosition.HasValue && pos == prevPosition.Value)
                return;
            // The previous tooltip is removed first, so only the point at the current position is
            // shown.
            tooltip.RemoveAll();
            prevPosition = pos;
            // HitTest returns the chart elements at the pixel, here limited to data points.
            var results = chartVoltages.HitTest(pos.X, pos.Y, false, ChartElementType.DataPoint);
            foreach (var result in results)
            {
                if (result.ChartElementType == ChartElementType.DataPoint)
                {
                    var prop = result.Object as DataPoint;
                    if (prop != null)
                    {
                        var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                        // The X values were bound from string keys, so AxisLabel holds the time
                        // text.
                        string time = prop.AxisLabel;
                        string legend = prop.LegendText;
                        string value = prop.YValues[0].ToString();
                        var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);

                        // The tooltip appears 15 px above the cursor and lasts 1000 ms; the value
                        // is printed as its ToString text.
                        tooltip.Show(legend + "\nmedido en: " + time + "\nVal: " + String.Format("{0:0.0#}", value), this.chartVoltages, pos.X, pos.Y - 15, 1000);

                    }
                }
            }
        }

        /// <summary>
        /// Same hit test and tooltip as chartVoltages_MouseMove, applied to the current or
        /// reactive-power chart.
        /// </summary>
        private void chartCurrents_MouseMove(object sender, MouseEventArgs e)
        {
            Point? prevPosition = null;
            ToolTip tooltip = _chartToolTip;

            Point pos = e.Location;
            if (prevPosition.HasValue && pos == prevPosition.Value)
                return;
            tooltip.RemoveAll();
            prevPosition = pos;
            var results = chartCurrents.HitTest(pos.X, pos.Y, false, ChartElementType.DataPoint);
            foreach (var result in results)
            {
                if (result.ChartElementType == ChartElementType.DataPoint)
                {
                    var prop = result.Object as DataPoint;
                    if (prop != null)
                    {
                        var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                        string time = prop.AxisLabel;
                        string legend = prop.LegendText;
                        string value = prop.YValues[0].ToString();
                        var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);

                        tooltip.Show(legend + "\nmedido en: " + time + "\nVal: " + String.Format("{0:0.0#}", value), this.chartCurrents, pos.X, pos.Y - 15, 1000);

                    }
                }
            }
        }

        /// <summary>
        /// Frees the designer components and the shared tooltip, then lets the base form dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip was created in a field initializer rather than in components, so it is
            // disposed here on its own.
            if (disposing)
            {
                _chartToolTip.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Builds chart1's area, legend and three series in code. It runs once from the constructor
        /// after InitializeComponent; a second call would add another area with the same name.
        /// </summary>
        private void init0()
        {
            this.chartArea1 = new ChartArea();
            this.legend1 = new Legend();
            this.series0 = new Series();
            this.series1 = new Series();
            this.series2 = new Series();

            // User cursors and selection on both axes let the user select a range on the chart by
            // dragging.
            this.chartArea1.CursorX.IsUserEnabled = true;
            this.chartArea1.CursorX.IsUserSelectionEnabled = true;
            this.chartArea1.CursorY.IsUserEnabled = true;
            this.chartArea1.CursorY.IsUserSelectionEnabled = true;
            this.chartArea1.BackColor = Color.Transparent;
            this.chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            this.chartArea1.AxisX.IsLabelAutoFit = true;
            this.chartArea1.AxisX.IsMarginVisible = false;
            this.chartArea1.AxisX.LabelStyle.IsStaggered = true;
            this.chartArea1.Name = "ChartArea1";
            // The area's name must be "ChartArea1" because each series below refers to its area
            // and legend by name.
            this.chart1.ChartAreas.Add(this.chartArea1);
            this.legend1.Docking = Docking.Right;
            this.legend1.Name = "Legend1";
            this.legend1.TableStyle = LegendTableStyle.Tall;
            this.legend1.BackColor = Color.Transparent;
            // The legend is drawn inside the area rather than beside the chart.
            this.legend1.DockedToChartArea = this.chartArea1.Name;
            this.chart1.Legends.Add(this.legend1);
            this.chart1.Location = new System.Drawing.Point(6, 12);
            this.chart1.Name = "chart1";
            // The Line type set here is replaced by Column whenever a compensation view handler
            // runs.
            this.series0.ChartArea = "ChartArea1";
            this.series0.ChartType = SeriesChartType.Line;
            this.series0.Legend = "Legend1";
            this.series0.LegendText = "Activa";
            this.series0.Name = "series0";
            this.series1.ChartArea = "ChartArea1";
            this.series1.ChartType = SeriesChartType.Line;
            this.series1.Legend = "Legend1";
            this.series1.LegendText = "series2";
            this.series1.Name = "series1";
            this.series2.ChartArea = "ChartArea1";
            this.series2.ChartType = SeriesChartType.Line;
            this.series2.Legend = "Legend1";
            this.series2.LegendText = "series3";
            this.series2.Name = "series2";
            // The order of adding sets the legend order; the view handlers clear Series and add
            // the series back in the same order.
            this.chart1.Series.Add(this.series0);
            this.chart1.Series.Add(this.series1);
            this.chart1.Series.Add(this.series2);
            this.chart1.Size = new Size(867, 209);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
        }
        /// <summary>
        /// Builds the chart areas, legends and series of chartCurrents (chartArea2, series3–5) and
        /// chartVoltages (chartArea3, series6–8) the same way init0 builds chart1's.
        /// </summary>
        private void init1()
        {
            this.chartArea2 = new ChartArea();
            this.legend2 = new Legend();
            this.series3 = new Series();
            this.series4 = new Series();
            this.series5 = new Series();
            this.chartArea3 = new ChartArea();
            this.legend3 = new Legend();
            this.series6 = new Series();
            this.series7 = new Series();
            this.series8 = new Series();
            // Same cursor and label settings as chart1, so both measurement charts support range
            // selection.
            this.chartArea2.CursorX.IsUserEnabled = true;
            this.chartArea2.CursorX.IsUserSelectionEnabled = true;
            this.chartArea2.CursorY.IsUserEnabled = true;
            this.chartArea2.CursorY.IsUserSelectionEnabled = true;
            this.chartArea2.BackColor = Color.Transparent;
            this.chartArea2.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            this.chartArea2.AxisX.IsLabelAutoFit = true;
            this.chartArea2.AxisX.IsMarginVisible = false;
            this.chartArea2.AxisX.LabelStyle.IsStaggered = true;
            // Both measurement areas are named "ChartArea1"; area, legend and series names only
            // need to be unique within one chart.
            this.chartArea2.Name = "ChartArea1";
            this.chartCurrents.ChartAreas.Add(this.chartArea2);
            this.legend2.Name = "Legend1";
            this.legend2.BackColor = Color.Transparent;
            this.legend2.DockedToChartArea = this.chartArea2.Name;
            this.chartCurrents.Legends.Add(this.legend2);
            this.chartCurrents.Location = new System.Drawing.Point(6, 17);
            this.chartCurrents.Name = "chartCurrents";
            // The series names repeat across the two charts, which is allowed because each chart
            // keeps its own collection; the handlers reach these series by index, not by name.
            this.series3.ChartArea = "ChartArea1";
            this.series3.ChartType = SeriesChartType.Line;
            this.series3.Legend = "Legend1";
            this.series3.LegendText = "Series1";
            this.series3.Name = "series1";
            this.series4.ChartArea = "ChartArea1";
            this.series4.ChartType = SeriesChartType.Line;
            this.series4.Legend = "Legend1";
            this.series4.LegendText = "Series2";
            this.series4.Name = "series2";
            this.series5.ChartArea = "ChartArea1";
            this.series5.ChartType = SeriesChartType.Line;
            this.series5.Legend = "Legend1";
            this.series5.LegendText = "Series3";
            this.series5.Name = "series3";
            this.chartCurrents.Series.Add(this.series3);
            this.chartCurrents.Series.Add(this.series4);
            this.chartCurrents.Series.Add(this.series5);
            this.chartCurrents.Size = new Size(867, 250);
            this.chartCurrents.TabIndex = 0;
            this.chartCurrents.Text = "chart1";
            this.chartArea3.CursorX.IsUserEnabled = true;
            this.chartArea3.CursorX.IsUserSelectionEnabled = true;
            this.chartArea3.CursorY.IsUserEnabled = true;
            this.chartArea3.CursorY.IsUserSelectionEnabled = true;
            this.chartArea3.BackColor = Color.Transparent;
            this.chartArea3.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            this.chartArea3.AxisX.IsLabelAutoFit = true;
            this.chartArea3.AxisX.IsMarginVisible = false;
            this.chartArea3.AxisX.LabelStyle.IsStaggered = true;
            // chartArea3 belongs to chartVoltages, the upper chart, whose axis title the view
            // handlers set first.
            this.chartArea3.Name = "ChartArea1";
            this.chartVoltages.ChartAreas.Add(this.chartArea3);
            this.legend3.Name = "Legend1";
            this.legend3.BackColor = Color.Transparent;
            this.legend3.DockedToChartArea = this.chartArea3.Name;
            this.legend3.TableStyle = LegendTableStyle.Tall;
            this.chartVoltages.Legends.Add(this.legend3);
            this.chartVoltages.Location = new System.Drawing.Point(6, 17);
            this.chartVoltages.Name = "chartVoltages";
            // series6–8 are chartVoltages' Series[0] to Series[2] that the measurement handlers
            // bind.
            this.series6.ChartArea = "ChartArea1";
            this.series6.ChartType = SeriesChartType.Line;
            this.series6.Legend = "Legend1";
            this.series6.LegendText = "series1";
            this.series6.Name = "series1";
            this.series7.ChartArea = "ChartArea1";
            this.series7.ChartType = SeriesChartType.Line;
            this.series7.Legend = "Legend1";
            this.series7.LegendText = "series2";
            this.series7.Name = "series2";
            this.series8.ChartArea = "ChartArea1";
            this.series8.ChartType = SeriesChartType.Line;
            this.series8.Legend = "Legend1";
            this.series8.LegendText = "series3";
            this.series8.Name = "series3";
            this.chartVoltages.Series.Add(this.series6);
            this.chartVoltages.Series.Add(this.series7);
            this.chartVoltages.Series.Add(this.series8);
            this.chartVoltages.Size = new System.Drawing.Size(867, 250);
            this.chartVoltages.TabIndex = 0;
            this.chartVoltages.Text = "chart1";
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Title title1 = new Title();
            this.splitContainerLayer1 = new System.Windows.Forms.SplitContainer();
            this.labelTitle = new System.Windows.Forms.Label();
            this.tabControlStatistics = new System.Windows.Forms.TabControl();
            this.tabPageCompensation = new System.Windows.Forms.TabPage();
            this.splitContainerLayer2 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo1 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport1 = new System.Windows.Forms.LinkLabel();
            this.splitContainerLayer3 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewCompensation = new System.Windows.Forms.DataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInductive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCapacitive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInductivePercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCapacitivePercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainerLayer4 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new Chart();
            this.splitContainerLayer6 = new System.Windows.Forms.SplitContainer();
            this.radioButtonInductiveCapacitiveRate = new System.Windows.Forms.RadioButton();
            this.radioButtonActiveInductiveCapacitive = new System.Windows.Forms.RadioButton();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.tabPageMeasuremnets = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage2Layer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer5 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo2 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport2 = new System.Windows.Forms.LinkLabel();
            this.panelDayIterator = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.splitContainerTabPage2Layer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTabPage2Layer4 = new System.Windows.Forms.SplitContainer();
            this.chartVoltages = new Chart();
            this.chartCurrents = new Chart();
            this.linkLabelDocumentReport = new System.Windows.Forms.LinkLabel();
            this.radioButtonVoltageCurrent = new System.Windows.Forms.RadioButton();
            this.radioButtonActiveReactivePower = new System.Windows.Forms.RadioButton();
            this.tabPageAlarms = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage3Layer2 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo3 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport3 = new System.Windows.Forms.LinkLabel();
            this.splitContainerTabPage3Layer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTabPage3Layer5 = new System.Windows.Forms.SplitContainer();
            this.panelGlobalAlarms = new System.Windows.Forms.Panel();
            this.checkBoxModbusEnteranceError = new System.Windows.Forms.CheckBox();
            this.checkBoxZeroStepWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxTotalOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingConnector3 = new System.Windows.Forms.CheckBox();
            this.checkBoxChangeStepWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxPhaseVoltageConnectionError = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingConnector2 = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingConnector1 = new System.Windows.Forms.CheckBox();
            this.checkBoxSystemError = new System.Windows.Forms.CheckBox();
            this.checkBoxOverHeatBit = new System.Windows.Forms.CheckBox();
            this.checkBoxTotalUnderCompensation = new System.Windows.Forms.CheckBox();
            this.panelPhaseAlarms = new System.Windows.Forms.Panel();
            this.checkBoxOverHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverHDV = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDV = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingPhase = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCurrent = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxOverVoltage = new System.Windows.Forms.CheckBox();
            this.radioButtonPhaseAlarms = new System.Windows.Forms.RadioButton();
            this.radioButtonGlobalAlarms = new System.Windows.Forms.RadioButton();
            this.splitContainerTabPage3Layer4 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAlarms = new System.Windows.Forms.DataGridView();
            this.ColumnAlarmDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAlarmDetails = new System.Windows.Forms.DataGridView();
            this.labelReportInfoAlarmDetail = new System.Windows.Forms.Label();
            this.tabPageSteps = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage4Layer2 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo4 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport4 = new System.Windows.Forms.LinkLabel();
            this.splitContainerTabPage4Layer3 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewSteps = new System.Windows.Forms.DataGridView();
            this.ColumnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUsageTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSwitchOnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartSteps = new Chart();
            this.splitContainerLayer1.Panel1.SuspendLayout();
            this.splitContainerLayer1.Panel2.SuspendLayout();
            this.splitContainerLayer1.SuspendLayout();
            this.tabControlStatistics.SuspendLayout();
            this.tabPageCompensation.SuspendLayout();
            this.splitContainerLayer2.Panel1.SuspendLayout();
            this.splitContainerLayer2.Panel2.SuspendLayout();
            this.splitContainerLayer2.SuspendLayout();
            this.splitContainerLayer3.Panel1.SuspendLayout();
            this.splitContainerLayer3.Panel2.SuspendLayout();
            this.splitContainerLayer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).BeginInit();
            this.splitContainerLayer4.Panel1.SuspendLayout();
            this.splitContainerLayer4.Panel2.SuspendLayout();
            this.splitContainerLayer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.splitContainerLayer6.Panel1.SuspendLayout();
            this.splitContainerLayer6.Panel2.SuspendLayout();
            this.splitContainerLayer6.SuspendLayout();
            this.tabPageMeasuremnets.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer2.SuspendLayout();
            this.splitContainerLayer5.Panel1.SuspendLayout();
            this.splitContainerLayer5.Panel2.SuspendLayout();
            this.splitContainerLayer5.SuspendLayout();
            this.panelDayIterator.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer3.SuspendLayout();
            this.splitContainerTabPage2Layer4.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer4.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).BeginInit();
            this.tabPageAlarms.SuspendLayout();
            this.splitContainerTabPage3Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage3Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage3Layer2.SuspendLayout();
            this.splitContainerTabPage3Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage3Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage3Layer3.SuspendLayout();
            this.splitContainerTabPage3Layer5.Panel1.SuspendLayout();
            this.splitContainerTabPage3Layer5.Panel2.SuspendLayout();
            this.splitContainerTabPage3Layer5.SuspendLayout();
            this.panelGlobalAlarms.SuspendLayout();
            this.panelPhaseAlarms.SuspendLayout();
            this.splitContainerTabPage3Layer4.Panel1.SuspendLayout();
            this.splitContainerTabPage3Layer4.Panel2.SuspendLayout();
            this.splitContainerTabPage3Layer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmDetails)).BeginInit();
            this.tabPageSteps.SuspendLayout();
            this.splitContainerTabPage4Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage4Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage4Layer2.SuspendLayout();
            this.splitContainerTabPage4Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage4Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage4Layer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerLayer1
            // 
            this.splitContainerLayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer1.IsSplitterFixed = true;
            this.splitContainerLayer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer1.Name = "splitContainerLayer1";
            this.splitContainerLayer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer1.Panel1
            // 
            this.splitContainerLayer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainerLayer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelTitle);
            // 
            // splitContainerLayer1.Panel2
            // 
            this.splitContainerLayer1.Panel2.Controls.Add(this.tabControlStatistics);
            this.splitContainerLayer1.Size = new System.Drawing.Size(776, 517);
            this.splitContainerLayer1.SplitterDistance = 53;
            this.splitContainerLayer1.SplitterWidth = 1;
            this.splitContainerLayer1.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(8, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(145, 31);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Estadísticas";
            // 
            // tabControlStatistics
            // 
            this.tabControlStatistics.Controls.Add(this.tabPageCompensation);
            this.tabControlStatistics.Controls.Add(this.tabPageMeasuremnets);
            this.tabControlStatistics.Controls.Add(this.tabPageAlarms);
            this.tabControlStatistics.Controls.Add(this.tabPageSteps);
            this.tabControlStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlStatistics.Location = new System.Drawing.Point(0, 0);
            this.tabControlStatistics.Name = "tabControlStatistics";
            this.tabControlStatistics.SelectedIndex = 0;
            this.tabControlStatistics.Size = new System.Drawing.Size(776, 463);
            this.tabControlStatistics.TabIndex = 0;
            // 
            // tabPageCompensation
            // 
            this.tabPageCompensation.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCompensation.Controls.Add(this.splitContainerLayer2);
            this.tabPageCompensation.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompensation.Name = "tabPageCompensation";
            this.tabPageCompensation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCompensation.Size = new System.Drawing.Size(768, 437);
            this.tabPageCompensation.TabIndex = 0;
            this.tabPageCompensation.Text = "Compensación";
            this.tabPageCompensation.UseVisualStyleBackColor = true;
            this.tabPageCompensation.Enter += new System.EventHandler(this.tabPageCompensation_Enter);
            // 
            // splitContainerLayer2
            // 
            this.splitContainerLayer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer2.IsSplitterFixed = true;
            this.splitContainerLayer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainerLayer2.Name = "splitContainerLayer2";
            this.splitContainerLayer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer2.Panel1
            // 
            this.splitContainerLayer2.Panel1.Controls.Add(this.labelReportInfo1);
            this.splitContainerLayer2.Panel1.Controls.Add(this.linkLabelCreateReport1);
            // 
            // splitContainerLayer2.Panel2
            // 
            this.splitContainerLayer2.Panel2.Controls.Add(this.splitContainerLayer3);
            this.splitContainerLayer2.Size = new System.Drawing.Size(762, 431);
            this.splitContainerLayer2.SplitterDistance = 43;
            this.splitContainerLayer2.SplitterWidth = 1;
            this.splitContainerLayer2.TabIndex = 0;
            // 
            // labelReportInfo1
            // 
            this.labelReportInfo1.AutoSize = true;
            this.labelReportInfo1.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo1.Name = "labelReportInfo1";
            this.labelReportInfo1.Size = new System.Drawing.Size(248, 13);
            this.labelReportInfo1.TabIndex = 0;
            this.labelReportInfo1.Text = "Please select a report to show the info of it";
            this.labelReportInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelCreateReport1
            // 
            this.linkLabelCreateReport1.AutoSize = true;
            this.linkLabelCreateReport1.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport1.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport1.Name = "linkLabelCreateReport1";
            this.linkLabelCreateReport1.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport1.TabIndex = 1;
            this.linkLabelCreateReport1.TabStop = true;
            this.linkLabelCreateReport1.Text = "Crear Informe";
            this.linkLabelCreateReport1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectReport1_LinkClicked);
            // 
            // splitContainerLayer3
            // 
            this.splitContainerLayer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer3.Name = "splitContainerLayer3";
            this.splitContainerLayer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer3.Panel1
            // 
            this.splitContainerLayer3.Panel1.Controls.Add(this.dataGridViewCompensation);
            // 
            // splitContainerLayer3.Panel2
            // 
            this.splitContainerLayer3.Panel2.Controls.Add(this.splitContainerLayer4);
            this.splitContainerLayer3.Size = new System.Drawing.Size(762, 387);
            this.splitContainerLayer3.SplitterDistance = 186;
            this.splitContainerLayer3.SplitterWidth = 1;
            this.splitContainerLayer3.TabIndex = 0;
            // 
            // dataGridViewCompensation
            // 
            this.dataGridViewCompensation.AllowUserToAddRows = false;
            this.dataGridViewCompensation.AllowUserToDeleteRows = false;
            this.dataGridViewCompensation.AllowUserToOrderColumns = true;
            this.dataGridViewCompensation.AllowUserToResizeRows = false;
            this.dataGridViewCompensation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewCompensation.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewCompensation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewCompensation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCompensation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColumnDescription,
        this.ColumnActive,
        this.ColumnInductive,
        this.ColumnCapacitive,
        this.ColumnInductivePercentage,
        this.ColumnCapacitivePercentage});
            this.dataGridViewCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCompensation.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCompensation.Name = "dataGridViewCompensation";
            this.dataGridViewCompensation.ReadOnly = true;
            this.dataGridViewCompensation.RowHeadersVisible = false;
            this.dataGridViewCompensation.Size = new System.Drawing.Size(762, 186);
            this.dataGridViewCompensation.TabIndex = 2;
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.HeaderText = "Descripción";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            this.ColumnDescription.Width = 56;
            // 
            // ColumnActive
            // 
            this.ColumnActive.HeaderText = "Activa";
            this.ColumnActive.Name = "ColumnActive";
            this.ColumnActive.ReadOnly = true;
            this.ColumnActive.Width = 129;
            // 
            // ColumnInductive
            // 
            this.ColumnInductive.HeaderText = "Inductiva";
            this.ColumnInductive.Name = "ColumnInductive";
            this.ColumnInductive.ReadOnly = true;
            this.ColumnInductive.Width = 137;
            // 
            // ColumnCapacitive
            // 
            this.ColumnCapacitive.HeaderText = "Capacitiva";
            this.ColumnCapacitive.Name = "ColumnCapacitive";
            this.ColumnCapacitive.ReadOnly = true;
            this.ColumnCapacitive.Width = 138;
            // 
            // ColumnInductivePercentage
            // 
            this.ColumnInductivePercentage.HeaderText = "Inductiva";
            this.ColumnInductivePercentage.Name = "ColumnInductivePercentage";
            this.ColumnInductivePercentage.ReadOnly = true;
            this.ColumnInductivePercentage.Width = 104;
            // 
            // ColumnCapacitivePercentage
            // 
            this.ColumnCapacitivePercentage.HeaderText = "Capacitiva";
            this.ColumnCapacitivePercentage.Name = "ColumnCapacitivePercentage";
            this.ColumnCapacitivePercentage.ReadOnly = true;
            this.ColumnCapacitivePercentage.Width = 105;
            // 
            // splitContainerLayer4
            // 
            this.splitContainerLayer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer4.IsSplitterFixed = true;
            this.splitContainerLayer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer4.Name = "splitContainerLayer4";
            this.splitContainerLayer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer4.Panel1
            // 
            this.splitContainerLayer4.Panel1.Controls.Add(this.chart1);
            // 
            // splitContainerLayer4.Panel2
            // 
            this.splitContainerLayer4.Panel2.Controls.Add(this.splitContainerLayer6);
            this.splitContainerLayer4.Size = new System.Drawing.Size(762, 200);
            this.splitContainerLayer4.SplitterDistance = 174;
            this.splitContainerLayer4.SplitterWidth = 1;
            this.splitContainerLayer4.TabIndex = 0;
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            this.chart1.BackGradientStyle = GradientStyle.LeftRight;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(762, 174);
            this.chart1.TabIndex = 1;
            // 
            // splitContainerLayer6
            // 
            this.splitContainerLayer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer6.IsSplitterFixed = true;
            this.splitContainerLayer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer6.Name = "splitContainerLayer6";
            // 
            // splitContainerLayer6.Panel1
            // 
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonInductiveCapacitiveRate);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonActiveInductiveCapacitive);
            // 
            // splitContainerLayer6.Panel2
            // 
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton3D);
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton2D);
            this.splitContainerLayer6.Size = new System.Drawing.Size(762, 25);
            this.splitContainerLayer6.SplitterDistance = 637;
            this.splitContainerLayer6.TabIndex = 6;
            // 
            // radioButtonInductiveCapacitiveRate
            // 
            this.radioButtonInductiveCapacitiveRate.AutoSize = true;
            this.radioButtonInductiveCapacitiveRate.Checked = true;
            this.radioButtonInductiveCapacitiveRate.Location = new System.Drawing.Point(3, 3);
            this.radioButtonInductiveCapacitiveRate.Name = "radioButtonInductiveCapacitiveRate";
            this.radioButtonInductiveCapacitiveRate.Size = new System.Drawing.Size(135, 17);
            this.radioButtonInductiveCapacitiveRate.TabIndex = 4;
            this.radioButtonInductiveCapacitiveRate.TabStop = true;
            this.radioButtonInductiveCapacitiveRate.Text = "F.P. Inductivo -  F.P. Capacitivo";
            this.radioButtonInductiveCapacitiveRate.UseVisualStyleBackColor = true;
            this.radioButtonInductiveCapacitiveRate.CheckedChanged += new System.EventHandler(this.radioButtonInductiveCapacitiveRate_CheckedChanged);
            // 
            // radioButtonActiveInductiveCapacitive
            // 
            this.radioButtonActiveInductiveCapacitive.AutoSize = true;
            this.radioButtonActiveInductiveCapacitive.Location = new System.Drawing.Point(175, 3);
            this.radioButtonActiveInductiveCapacitive.Name = "radioButtonActiveInductiveCapacitive";
            this.radioButtonActiveInductiveCapacitive.Size = new System.Drawing.Size(143, 17);
            this.radioButtonActiveInductiveCapacitive.TabIndex = 5;
            this.radioButtonActiveInductiveCapacitive.TabStop = true;
            this.radioButtonActiveInductiveCapacitive.Text = "Activa Inductiva Capacitiva";
            this.radioButtonActiveInductiveCapacitive.UseVisualStyleBackColor = true;
            this.radioButtonActiveInductiveCapacitive.CheckedChanged += new System.EventHandler(this.radioButtonActiveInductiveCapacitive_CheckedChanged);
            // 
            // radioButton3D
            // 
            this.radioButton3D.AutoSize = true;
            this.radioButton3D.Location = new System.Drawing.Point(83, 3);
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.Size = new System.Drawing.Size(38, 17);
            this.radioButton3D.TabIndex = 1;
            this.radioButton3D.TabStop = true;
            this.radioButton3D.Text = "3D";
            this.radioButton3D.UseVisualStyleBackColor = true;
            this.radioButton3D.CheckedChanged += new System.EventHandler(this.radioButton3D_CheckedChanged);
            // 
            // radioButton2D
            // 
            this.radioButton2D.AutoSize = true;
            this.radioButton2D.Checked = true;
            this.radioButton2D.Location = new System.Drawing.Point(20, 3);
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.Size = new System.Drawing.Size(38, 17);
            this.radioButton2D.TabIndex = 0;
            this.radioButton2D.TabStop = true;
            this.radioButton2D.Text = "2D";
            this.radioButton2D.UseVisualStyleBackColor = true;
            this.radioButton2D.CheckedChanged += new System.EventHandler(this.radioButton2D_CheckedChanged);
            // 
            // tabPageMeasuremnets
            // 
            this.tabPageMeasuremnets.Controls.Add(this.splitContainerTabPage2Layer2);
            this.tabPageMeasuremnets.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasuremnets.Name = "tabPageMeasuremnets";
            this.tabPageMeasuremnets.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasuremnets.Size = new System.Drawing.Size(768, 437);
            this.tabPageMeasuremnets.TabIndex = 1;
            this.tabPageMeasuremnets.Text = "Mediciones";
            this.tabPageMeasuremnets.UseVisualStyleBackColor = true;
            // 
            // splitContainerTabPage2Layer2
            // 
            this.splitContainerTabPage2Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage2Layer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainerTabPage2Layer2.Name = "splitContainerTabPage2Layer2";
            this.splitContainerTabPage2Layer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer2.Panel1
            // 
            this.splitContainerTabPage2Layer2.Panel1.Controls.Add(this.splitContainerLayer5);
            // 
            // splitContainerTabPage2Layer2.Panel2
            // 
            this.splitContainerTabPage2Layer2.Panel2.Controls.Add(this.splitContainerTabPage2Layer3);
            this.splitContainerTabPage2Layer2.Size = new System.Drawing.Size(762, 431);
            this.splitContainerTabPage2Layer2.SplitterDistance = 49;
            this.splitContainerTabPage2Layer2.SplitterWidth = 1;
            this.splitContainerTabPage2Layer2.TabIndex = 0;
            // 
            // splitContainerLayer5
            // 
            this.splitContainerLayer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer5.Name = "splitContainerLayer5";
            // 
            // splitContainerLayer5.Panel1
            // 
            this.splitContainerLayer5.Panel1.Controls.Add(this.labelReportInfo2);
            this.splitContainerLayer5.Panel1.Controls.Add(this.linkLabelCreateReport2);
            // 
            // splitContainerLayer5.Panel2
            // 
            this.splitContainerLayer5.Panel2.Controls.Add(this.panelDayIterator);
            this.splitContainerLayer5.Size = new System.Drawing.Size(762, 49);
            this.splitContainerLayer5.SplitterDistance = 690;
            this.splitContainerLayer5.SplitterWidth = 1;
            this.splitContainerLayer5.TabIndex = 0;
            // 
            // labelReportInfo2
            // 
            this.labelReportInfo2.AutoSize = true;
            this.labelReportInfo2.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo2.Name = "labelReportInfo2";
            this.labelReportInfo2.Size = new System.Drawing.Size(252, 13);
            this.labelReportInfo2.TabIndex = 3;
            this.labelReportInfo2.Text = "Please confirm a selection to show the report";
            // 
            // linkLabelCreateReport2
            // 
            this.linkLabelCreateReport2.AutoSize = true;
            this.linkLabelCreateReport2.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport2.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport2.Name = "linkLabelCreateReport2";
            this.linkLabelCreateReport2.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport2.TabIndex = 2;
            this.linkLabelCreateReport2.TabStop = true;
            this.linkLabelCreateReport2.Text = "Crear Informe";
            this.linkLabelCreateReport2.Click += new System.EventHandler(this.linkLabelCreateReport2_Click);
            // 
            // panelDayIterator
            // 
            this.panelDayIterator.Controls.Add(this.buttonBack);
            this.panelDayIterator.Controls.Add(this.buttonNext);
            this.panelDayIterator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDayIterator.Location = new System.Drawing.Point(0, 0);
            this.panelDayIterator.Name = "panelDayIterator";
            this.panelDayIterator.Size = new System.Drawing.Size(71, 49);
            this.panelDayIterator.TabIndex = 0;
            this.panelDayIterator.Visible = false;
            // 
            // buttonBack
            // 
            this.buttonBack.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.leftArrow;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonBack.Location = new System.Drawing.Point(13, 16);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(26, 18);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.rightArrow;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNext.Location = new System.Drawing.Point(45, 16);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(26, 18);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // splitContainerTabPage2Layer3
            // 
            this.splitContainerTabPage2Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerTabPage2Layer3.IsSplitterFixed = true;
            this.splitContainerTabPage2Layer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage2Layer3.Name = "splitContainerTabPage2Layer3";
            this.splitContainerTabPage2Layer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer3.Panel1
            // 
            this.splitContainerTabPage2Layer3.Panel1.Controls.Add(this.splitContainerTabPage2Layer4);
            // 
            // splitContainerTabPage2Layer3.Panel2
            // 
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.linkLabelDocumentReport);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonVoltageCurrent);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonActiveReactivePower);
            this.splitContainerTabPage2Layer3.Size = new System.Drawing.Size(762, 381);
            this.splitContainerTabPage2Layer3.SplitterDistance = 355;
            this.splitContainerTabPage2Layer3.SplitterWidth = 1;
            this.splitContainerTabPage2Layer3.TabIndex = 0;
            // 
            // splitContainerTabPage2Layer4
            // 
            this.splitContainerTabPage2Layer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer4.IsSplitterFixed = true;
            this.splitContainerTabPage2Layer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage2Layer4.Name = "splitContainerTabPage2Layer4";
            this.splitContainerTabPage2Layer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer4.Panel1
            // 
            this.splitContainerTabPage2Layer4.Panel1.Controls.Add(this.chartVoltages);
            // 
            // splitContainerTabPage2Layer4.Panel2
            // 
            this.splitContainerTabPage2Layer4.Panel2.Controls.Add(this.chartCurrents);
            this.splitContainerTabPage2Layer4.Size = new System.Drawing.Size(762, 355);
            this.splitContainerTabPage2Layer4.SplitterDistance = 180;
            this.splitContainerTabPage2Layer4.SplitterWidth = 1;
            this.splitContainerTabPage2Layer4.TabIndex = 0;
            // 
            // chartVoltages
            // 
            this.chartVoltages.BackColor = System.Drawing.Color.Transparent;
            this.chartVoltages.BackGradientStyle = GradientStyle.LeftRight;
            this.chartVoltages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartVoltages.Location = new System.Drawing.Point(0, 0);
            this.chartVoltages.Name = "chartVoltages";
            this.chartVoltages.Size = new System.Drawing.Size(762, 180);
            this.chartVoltages.TabIndex = 1;
            this.chartVoltages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartVoltages_MouseMove);
            // 
            // chartCurrents
            // 
            this.chartCurrents.BackColor = System.Drawing.Color.Transparent;
            this.chartCurrents.BackGradientStyle = GradientStyle.LeftRight;
            this.chartCurrents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCurrents.Location = new System.Drawing.Point(0, 0);
            this.chartCurrents.Name = "chartCurrents";
            this.chartCurrents.Size = new System.Drawing.Size(762, 174);
            this.chartCurrents.TabIndex = 1;
            this.chartCurrents.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartCurrents_MouseMove);
            // 
            // linkLabelDocumentReport
            // 
            this.linkLabelDocumentReport.AutoSize = true;
            this.linkLabelDocumentReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelDocumentReport.LinkColor = System.Drawing.Color.Black;
            this.linkLabelDocumentReport.Location = new System.Drawing.Point(728, 0);
            this.linkLabelDocumentReport.Name = "linkLabelDocumentReport";
            this.linkLabelDocumentReport.Size = new System.Drawing.Size(34, 13);
            this.linkLabelDocumentReport.TabIndex = 12;
            this.linkLabelDocumentReport.TabStop = true;
            this.linkLabelDocumentReport.Text = "Excel";
            this.linkLabelDocumentReport.Click += new System.EventHandler(this.linkLabelDocumentReport_Click);
            // 
            // radioButtonVoltageCurrent
            // 
            this.radioButtonVoltageCurrent.AutoSize = true;
            this.radioButtonVoltageCurrent.Checked = true;
            this.radioButtonVoltageCurrent.Location = new System.Drawing.Point(262, 4);
            this.radioButtonVoltageCurrent.Name = "radioButtonVoltageCurrent";
            this.radioButtonVoltageCurrent.Size = new System.Drawing.Size(88, 17);
            this.radioButtonVoltageCurrent.TabIndex = 10;
            this.radioButtonVoltageCurrent.TabStop = true;
            this.radioButtonVoltageCurrent.Text = "Tensión - Intensidad";
            this.radioButtonVoltageCurrent.UseVisualStyleBackColor = true;
            this.radioButtonVoltageCurrent.CheckedChanged += new System.EventHandler(this.radioButtonVoltageCurrent_CheckedChanged);
            // 
            // radioButtonActiveReactivePower
            // 
            this.radioButtonActiveReactivePower.AutoSize = true;
            this.radioButtonActiveReactivePower.Location = new System.Drawing.Point(366, 4);
            this.radioButtonActiveReactivePower.Name = "radioButtonActiveReactivePower";
            this.radioButtonActiveReactivePower.Size = new System.Drawing.Size(135, 17);
            this.radioButtonActiveReactivePower.TabIndex = 11;
            this.radioButtonActiveReactivePower.TabStop = true;
            this.radioButtonActiveReactivePower.Text = "Potencia Activa - Reactiva";
            this.radioButtonActiveReactivePower.UseVisualStyleBackColor = true;
            this.radioButtonActiveReactivePower.CheckedChanged += new System.EventHandler(this.radioButtonActiveReactive_CheckedChanged);
            // 
            // tabPageAlarms
            // 
            this.tabPageAlarms.Controls.Add(this.splitContainerTabPage3Layer2);
            this.tabPageAlarms.Location = new System.Drawing.Point(4, 22);
            this.tabPageAlarms.Name = "tabPageAlarms";
            this.tabPageAlarms.Size = new System.Drawing.Size(768, 437);
            this.tabPageAlarms.TabIndex = 2;
            this.tabPageAlarms.Text = "Alarmas";
            this.tabPageAlarms.UseVisualStyleBackColor = true;
            this.tabPageAlarms.Enter += new System.EventHandler(this.tabPageAlarms_Enter);
            // 
            // splitContainerTabPage3Layer2
            // 
            this.splitContainerTabPage3Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage3Layer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage3Layer2.IsSplitterFixed = true;
            this.splitContainerTabPage3Layer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage3Layer2.Name = "splitContainerTabPage3Layer2";
            this.splitContainerTabPage3Layer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage3Layer2.Panel1
            // 
            this.splitContainerTabPage3Layer2.Panel1.Controls.Add(this.labelReportInfo3);
            this.splitContainerTabPage3Layer2.Panel1.Controls.Add(this.linkLabelCreateReport3);
            // 
            // splitContainerTabPage3Layer2.Panel2
            // 
            this.splitContainerTabPage3Layer2.Panel2.Controls.Add(this.splitContainerTabPage3Layer3);
            this.splitContainerTabPage3Layer2.Size = new System.Drawing.Size(768, 437);
            this.splitContainerTabPage3Layer2.SplitterDistance = 47;
            this.splitContainerTabPage3Layer2.SplitterWidth = 1;
            this.splitContainerTabPage3Layer2.TabIndex = 0;
            // 
            // labelReportInfo3
            // 
            this.labelReportInfo3.AutoSize = true;
            this.labelReportInfo3.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo3.Name = "labelReportInfo3";
            this.labelReportInfo3.Size = new System.Drawing.Size(213, 13);
            this.labelReportInfo3.TabIndex = 1;
            this.labelReportInfo3.Text = "Please select Start and End date to list alarms";
            // 
            // linkLabelCreateReport3
            // 
            this.linkLabelCreateReport3.AutoSize = true;
            this.linkLabelCreateReport3.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport3.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport3.Name = "linkLabelCreateReport3";
            this.linkLabelCreateReport3.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport3.TabIndex = 0;
            this.linkLabelCreateReport3.TabStop = true;
            this.linkLabelCreateReport3.Text = "Crear Informe";
            this.linkLabelCreateReport3.Click += new System.EventHandler(this.linkLabelCreateReport3_Click);
            // 
            // splitContainerTabPage3Layer3
            // 
            this.splitContainerTabPage3Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage3Layer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage3Layer3.IsSplitterFixed = true;
            this.splitContainerTabPage3Layer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage3Layer3.Name = "splitContainerTabPage3Layer3";
            this.splitContainerTabPage3Layer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage3Layer3.Panel1
            // 
            this.splitContainerTabPage3Layer3.Panel1.Controls.Add(this.splitContainerTabPage3Layer5);
            // 
            // splitContainerTabPage3Layer3.Panel2
            // 
            this.splitContainerTabPage3Layer3.Panel2.Controls.Add(this.splitContainerTabPage3Layer4);
            this.splitContainerTabPage3Layer3.Size = new System.Drawing.Size(768, 389);
            this.splitContainerTabPage3Layer3.SplitterDistance = 72;
            this.splitContainerTabPage3Layer3.TabIndex = 0;
            // 
            // splitContainerTabPage3Layer5
            // 
            this.splitContainerTabPage3Layer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage3Layer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage3Layer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage3Layer5.Name = "splitContainerTabPage3Layer5";
            // 
            // splitContainerTabPage3Layer5.Panel1
            // 
            this.splitContainerTabPage3Layer5.Panel1.Controls.Add(this.panelGlobalAlarms);
            this.splitContainerTabPage3Layer5.Panel1.Controls.Add(this.panelPhaseAlarms);
            // 
            // splitContainerTabPage3Layer5.Panel2
            // 
            this.splitContainerTabPage3Layer5.Panel2.Controls.Add(this.radioButtonPhaseAlarms);
            this.splitContainerTabPage3Layer5.Panel2.Controls.Add(this.radioButtonGlobalAlarms);
            this.splitContainerTabPage3Layer5.Size = new System.Drawing.Size(768, 72);
            this.splitContainerTabPage3Layer5.SplitterDistance = 561;
            this.splitContainerTabPage3Layer5.SplitterWidth = 1;
            this.splitContainerTabPage3Layer5.TabIndex = 0;
            // 
            // panelGlobalAlarms
            // 
            this.panelGlobalAlarms.Controls.Add(this.checkBoxModbusEnteranceError);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxZeroStepWarning);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalOverCompensation);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxMissingConnector3);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxChangeStepWarning);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxPhaseVoltageConnectionError);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxMissingConnector2);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxMissingConnector1);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxSystemError);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxOverHeatBit);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalUnderCompensation);
            this.panelGlobalAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGlobalAlarms.Location = new System.Drawing.Point(0, 0);
            this.panelGlobalAlarms.Name = "panelGlobalAlarms";
            this.panelGlobalAlarms.Size = new System.Drawing.Size(561, 72);
            this.panelGlobalAlarms.TabIndex = 6;
            // 
            // checkBoxModbusEnteranceError
            // 
            this.checkBoxModbusEnteranceError.AutoSize = true;
            this.checkBoxModbusEnteranceError.Checked = true;
            this.checkBoxModbusEnteranceError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxModbusEnteranceError.Location = new System.Drawing.Point(255, 52);
            this.checkBoxModbusEnteranceError.Name = "checkBoxModbusEnteranceError";
            this.checkBoxModbusEnteranceError.Size = new System.Drawing.Size(159, 17);
            this.checkBoxModbusEnteranceError.TabIndex = 32;
            this.checkBoxModbusEnteranceError.Text = "Entrada de Modbus Inválida";
            this.checkBoxModbusEnteranceError.UseVisualStyleBackColor = true;
            this.checkBoxModbusEnteranceError.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxZeroStepWarning
            // 
            this.checkBoxZeroStepWarning.AutoSize = true;
            this.checkBoxZeroStepWarning.Checked = true;
            this.checkBoxZeroStepWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxZeroStepWarning.Location = new System.Drawing.Point(257, 29);
            this.checkBoxZeroStepWarning.Name = "checkBoxZeroStepWarning";
            this.checkBoxZeroStepWarning.Size = new System.Drawing.Size(119, 17);
            this.checkBoxZeroStepWarning.TabIndex = 31;
            this.checkBoxZeroStepWarning.Text = "Cambio a cero pasos";
            this.checkBoxZeroStepWarning.UseVisualStyleBackColor = true;
            this.checkBoxZeroStepWarning.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxTotalOverCompensation
            // 
            this.checkBoxTotalOverCompensation.AutoSize = true;
            this.checkBoxTotalOverCompensation.Checked = true;
            this.checkBoxTotalOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTotalOverCompensation.Location = new System.Drawing.Point(402, 6);
            this.checkBoxTotalOverCompensation.Name = "checkBoxTotalOverCompensation";
            this.checkBoxTotalOverCompensation.Size = new System.Drawing.Size(115, 17);
            this.checkBoxTotalOverCompensation.TabIndex = 25;
            this.checkBoxTotalOverCompensation.Text = "Sobrecomp. General";
            this.checkBoxTotalOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxMissingConnector3
            // 
            this.checkBoxMissingConnector3.AutoSize = true;
            this.checkBoxMissingConnector3.Checked = true;
            this.checkBoxMissingConnector3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMissingConnector3.Location = new System.Drawing.Point(8, 52);
            this.checkBoxMissingConnector3.Name = "checkBoxMissingConnector3";
            this.checkBoxMissingConnector3.Size = new System.Drawing.Size(110, 17);
            this.checkBoxMissingConnector3.TabIndex = 24;
            this.checkBoxMissingConnector3.Text = "Falta Conector 3";
            this.checkBoxMissingConnector3.UseVisualStyleBackColor = true;
            this.checkBoxMissingConnector3.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxChangeStepWarning
            // 
            this.checkBoxChangeStepWarning.AutoSize = true;
            this.checkBoxChangeStepWarning.Checked = true;
            this.checkBoxChangeStepWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxChangeStepWarning.Location = new System.Drawing.Point(257, 6);
            this.checkBoxChangeStepWarning.Name = "checkBoxChangeStepWarning";
            this.checkBoxChangeStepWarning.Size = new System.Drawing.Size(139, 17);
            this.checkBoxChangeStepWarning.TabIndex = 30;
            this.checkBoxChangeStepWarning.Text = "Cambio de pasos";
            this.checkBoxChangeStepWarning.UseVisualStyleBackColor = true;
            this.checkBoxChangeStepWarning.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxPhaseVoltageConnectionError
            // 
            this.checkBoxPhaseVoltageConnectionError.AutoSize = true;
            this.checkBoxPhaseVoltageConnectionError.Checked = true;
            this.checkBoxPhaseVoltageConnectionError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPhaseVoltageConnectionError.Location = new System.Drawing.Point(123, 52);
            this.checkBoxPhaseVoltageConnectionError.Name = "checkBoxPhaseVoltageConnectionError";
            this.checkBoxPhaseVoltageConnectionError.Size = new System.Drawing.Size(126, 17);
            this.checkBoxPhaseVoltageConnectionError.TabIndex = 29;
            this.checkBoxPhaseVoltageConnectionError.Text = "Cambio de pasos";
            this.checkBoxPhaseVoltageConnectionError.UseVisualStyleBackColor = true;
            this.checkBoxPhaseVoltageConnectionError.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxMissingConnector2
            // 
            this.checkBoxMissingConnector2.AutoSize = true;
            this.checkBoxMissingConnector2.Checked = true;
            this.checkBoxMissingConnector2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMissingConnector2.Location = new System.Drawing.Point(8, 29);
            this.checkBoxMissingConnector2.Name = "checkBoxMissingConnector2";
            this.checkBoxMissingConnector2.Size = new System.Drawing.Size(110, 17);
            this.checkBoxMissingConnector2.TabIndex = 23;
            this.checkBoxMissingConnector2.Text = "Falta Conector 2";
            this.checkBoxMissingConnector2.UseVisualStyleBackColor = true;
            this.checkBoxMissingConnector2.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxMissingConnector1
            // 
            this.checkBoxMissingConnector1.AutoSize = true;
            this.checkBoxMissingConnector1.Checked = true;
            this.checkBoxMissingConnector1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMissingConnector1.Location = new System.Drawing.Point(8, 6);
            this.checkBoxMissingConnector1.Name = "checkBoxMissingConnector1";
            this.checkBoxMissingConnector1.Size = new System.Drawing.Size(110, 17);
            this.checkBoxMissingConnector1.TabIndex = 22;
            this.checkBoxMissingConnector1.Text = "Falta Conector 1";
            this.checkBoxMissingConnector1.UseVisualStyleBackColor = true;
            this.checkBoxMissingConnector1.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxSystemError
            // 
            this.checkBoxSystemError.AutoSize = true;
            this.checkBoxSystemError.Checked = true;
            this.checkBoxSystemError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSystemError.Location = new System.Drawing.Point(124, 6);
            this.checkBoxSystemError.Name = "checkBoxSystemError";
            this.checkBoxSystemError.Size = new System.Drawing.Size(90, 17);
            this.checkBoxSystemError.TabIndex = 27;
            this.checkBoxSystemError.Text = "Error del sistema";
            this.checkBoxSystemError.UseVisualStyleBackColor = true;
            this.checkBoxSystemError.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverHeatBit
            // 
            this.checkBoxOverHeatBit.AutoSize = true;
            this.checkBoxOverHeatBit.Checked = true;
            this.checkBoxOverHeatBit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverHeatBit.Location = new System.Drawing.Point(123, 29);
            this.checkBoxOverHeatBit.Name = "checkBoxOverHeatBit";
            this.checkBoxOverHeatBit.Size = new System.Drawing.Size(85, 17);
            this.checkBoxOverHeatBit.TabIndex = 28;
            this.checkBoxOverHeatBit.Text = "Sobrecal.";
            this.checkBoxOverHeatBit.UseVisualStyleBackColor = true;
            this.checkBoxOverHeatBit.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxTotalUnderCompensation
            // 
            this.checkBoxTotalUnderCompensation.AutoSize = true;
            this.checkBoxTotalUnderCompensation.Checked = true;
            this.checkBoxTotalUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTotalUnderCompensation.Location = new System.Drawing.Point(402, 29);
            this.checkBoxTotalUnderCompensation.Name = "checkBoxTotalUnderCompensation";
            this.checkBoxTotalUnderCompensation.Size = new System.Drawing.Size(132, 17);
            this.checkBoxTotalUnderCompensation.TabIndex = 26;
            this.checkBoxTotalUnderCompensation.Text = "Baja-compens.";
            this.checkBoxTotalUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // panelPhaseAlarms
            // 
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverHDC);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverTHDC);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverHDV);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverTHDV);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxMissingPhase);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxUnderCompensation);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverCompensation);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverCurrent);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxUnderVoltage);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverVoltage);
            this.panelPhaseAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhaseAlarms.Location = new System.Drawing.Point(0, 0);
            this.panelPhaseAlarms.Name = "panelPhaseAlarms";
            this.panelPhaseAlarms.Size = new System.Drawing.Size(561, 72);
            this.panelPhaseAlarms.TabIndex = 5;
            // 
            // checkBoxOverHDC
            // 
            this.checkBoxOverHDC.AutoSize = true;
            this.checkBoxOverHDC.Checked = true;
            this.checkBoxOverHDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverHDC.Location = new System.Drawing.Point(309, 30);
            this.checkBoxOverHDC.Name = "checkBoxOverHDC";
            this.checkBoxOverHDC.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDC.TabIndex = 29;
            this.checkBoxOverHDC.Text = "HDI max";
            this.checkBoxOverHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverHDC.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDC
            // 
            this.checkBoxOverTHDC.AutoSize = true;
            this.checkBoxOverTHDC.Checked = true;
            this.checkBoxOverTHDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverTHDC.Location = new System.Drawing.Point(189, 30);
            this.checkBoxOverTHDC.Name = "checkBoxOverTHDC";
            this.checkBoxOverTHDC.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDC.TabIndex = 28;
            this.checkBoxOverTHDC.Text = "THDI max";
            this.checkBoxOverTHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDC.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverHDV
            // 
            this.checkBoxOverHDV.AutoSize = true;
            this.checkBoxOverHDV.Checked = true;
            this.checkBoxOverHDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverHDV.Location = new System.Drawing.Point(105, 30);
            this.checkBoxOverHDV.Name = "checkBoxOverHDV";
            this.checkBoxOverHDV.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDV.TabIndex = 27;
            this.checkBoxOverHDV.Text = "HDU max";
            this.checkBoxOverHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverHDV.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDV
            // 
            this.checkBoxOverTHDV.AutoSize = true;
            this.checkBoxOverTHDV.Checked = true;
            this.checkBoxOverTHDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverTHDV.Location = new System.Drawing.Point(8, 30);
            this.checkBoxOverTHDV.Name = "checkBoxOverTHDV";
            this.checkBoxOverTHDV.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDV.TabIndex = 26;
            this.checkBoxOverTHDV.Text = "THDU max";
            this.checkBoxOverTHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDV.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxMissingPhase
            // 
            this.checkBoxMissingPhase.AutoSize = true;
            this.checkBoxMissingPhase.Checked = true;
            this.checkBoxMissingPhase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMissingPhase.Location = new System.Drawing.Point(-160, 25);
            this.checkBoxMissingPhase.Name = "checkBoxMissingPhase";
            this.checkBoxMissingPhase.Size = new System.Drawing.Size(72, 17);
            this.checkBoxMissingPhase.TabIndex = 25;
            this.checkBoxMissingPhase.Text = "Falta Fase";
            this.checkBoxMissingPhase.UseVisualStyleBackColor = true;
            // 
            // checkBoxUnderCompensation
            // 
            this.checkBoxUnderCompensation.AutoSize = true;
            this.checkBoxUnderCompensation.Checked = true;
            this.checkBoxUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnderCompensation.Location = new System.Drawing.Point(309, 8);
            this.checkBoxUnderCompensation.Name = "checkBoxUnderCompensation";
            this.checkBoxUnderCompensation.Size = new System.Drawing.Size(132, 17);
            this.checkBoxUnderCompensation.TabIndex = 24;
            this.checkBoxUnderCompensation.Text = "Baja-compens.";
            this.checkBoxUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverCompensation
            // 
            this.checkBoxOverCompensation.AutoSize = true;
            this.checkBoxOverCompensation.Checked = true;
            this.checkBoxOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverCompensation.Location = new System.Drawing.Point(189, 6);
            this.checkBoxOverCompensation.Name = "checkBoxOverCompensation";
            this.checkBoxOverCompensation.Size = new System.Drawing.Size(120, 17);
            this.checkBoxOverCompensation.TabIndex = 23;
            this.checkBoxOverCompensation.Text = "Sobrecompens.";
            this.checkBoxOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverCurrent
            // 
            this.checkBoxOverCurrent.AutoSize = true;
            this.checkBoxOverCurrent.Checked = true;
            this.checkBoxOverCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverCurrent.Location = new System.Drawing.Point(105, 6);
            this.checkBoxOverCurrent.Name = "checkBoxOverCurrent";
            this.checkBoxOverCurrent.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverCurrent.TabIndex = 22;
            this.checkBoxOverCurrent.Text = "Sobreimp.";
            this.checkBoxOverCurrent.UseVisualStyleBackColor = true;
            this.checkBoxOverCurrent.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxUnderVoltage
            // 
            this.checkBoxUnderVoltage.AutoSize = true;
            this.checkBoxUnderVoltage.Checked = true;
            this.checkBoxUnderVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnderVoltage.Location = new System.Drawing.Point(8, 6);
            this.checkBoxUnderVoltage.Name = "checkBoxUnderVoltage";
            this.checkBoxUnderVoltage.Size = new System.Drawing.Size(91, 17);
            this.checkBoxUnderVoltage.TabIndex = 21;
            this.checkBoxUnderVoltage.Text = "Bajatensión";
            this.checkBoxUnderVoltage.UseVisualStyleBackColor = true;
            this.checkBoxUnderVoltage.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverVoltage
            // 
            this.checkBoxOverVoltage.AutoSize = true;
            this.checkBoxOverVoltage.Checked = true;
            this.checkBoxOverVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverVoltage.Location = new System.Drawing.Point(-160, 1);
            this.checkBoxOverVoltage.Name = "checkBoxOverVoltage";
            this.checkBoxOverVoltage.Size = new System.Drawing.Size(79, 17);
            this.checkBoxOverVoltage.TabIndex = 20;
            this.checkBoxOverVoltage.Text = "Sobretensión";
            this.checkBoxOverVoltage.UseVisualStyleBackColor = true;
            // 
            // radioButtonPhaseAlarms
            // 
            this.radioButtonPhaseAlarms.AutoSize = true;
            this.radioButtonPhaseAlarms.Dock = System.Windows.Forms.DockStyle.Right;
            this.radioButtonPhaseAlarms.Location = new System.Drawing.Point(27, 0);
            this.radioButtonPhaseAlarms.Name = "radioButtonPhaseAlarms";
            this.radioButtonPhaseAlarms.Size = new System.Drawing.Size(84, 72);
            this.radioButtonPhaseAlarms.TabIndex = 11;
            this.radioButtonPhaseAlarms.TabStop = true;
            this.radioButtonPhaseAlarms.Text = "Por Fase";
            this.radioButtonPhaseAlarms.UseVisualStyleBackColor = true;
            this.radioButtonPhaseAlarms.CheckedChanged += new System.EventHandler(this.radioButtonPhaseAlarms_CheckedChanged);
            // 
            // radioButtonGlobalAlarms
            // 
            this.radioButtonGlobalAlarms.AutoSize = true;
            this.radioButtonGlobalAlarms.Dock = System.Windows.Forms.DockStyle.Right;
            this.radioButtonGlobalAlarms.Location = new System.Drawing.Point(111, 0);
            this.radioButtonGlobalAlarms.Name = "radioButtonGlobalAlarms";
            this.radioButtonGlobalAlarms.Size = new System.Drawing.Size(95, 72);
            this.radioButtonGlobalAlarms.TabIndex = 10;
            this.radioButtonGlobalAlarms.TabStop = true;
            this.radioButtonGlobalAlarms.Text = "Alarmas Cond.";
            this.radioButtonGlobalAlarms.UseVisualStyleBackColor = true;
            this.radioButtonGlobalAlarms.CheckedChanged += new System.EventHandler(this.radioButtonGlobalAlarms_CheckedChanged);
            // 
            // splitContainerTabPage3Layer4
            // 
            this.splitContainerTabPage3Layer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage3Layer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage3Layer4.Name = "splitContainerTabPage3Layer4";
            // 
            // splitContainerTabPage3Layer4.Panel1
            // 
            this.splitContainerTabPage3Layer4.Panel1.Controls.Add(this.dataGridViewAlarms);
            // 
            // splitContainerTabPage3Layer4.Panel2
            // 
            this.splitContainerTabPage3Layer4.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerTabPage3Layer4.Size = new System.Drawing.Size(768, 313);
            this.splitContainerTabPage3Layer4.SplitterDistance = 256;
            this.splitContainerTabPage3Layer4.TabIndex = 0;
            // 
            // dataGridViewAlarms
            // 
            this.dataGridViewAlarms.AllowUserToAddRows = false;
            this.dataGridViewAlarms.AllowUserToDeleteRows = false;
            this.dataGridViewAlarms.AllowUserToResizeRows = false;
            this.dataGridViewAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColumnAlarmDate,
        this.ColumnPhase,
        this.ColumnAlarmType,
        this.ColumnAlarmIndex});
            this.dataGridViewAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAlarms.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAlarms.MultiSelect = false;
            this.dataGridViewAlarms.Name = "dataGridViewAlarms";
            this.dataGridViewAlarms.ReadOnly = true;
            this.dataGridViewAlarms.RowHeadersVisible = false;
            this.dataGridViewAlarms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAlarms.Size = new System.Drawing.Size(256, 313);
            this.dataGridViewAlarms.TabIndex = 2;
            this.dataGridViewAlarms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarms_CellDoubleClick);
            // 
            // ColumnAlarmDate
            // 
            this.ColumnAlarmDate.HeaderText = "Descripción";
            this.ColumnAlarmDate.Name = "ColumnAlarmDate";
            this.ColumnAlarmDate.ReadOnly = true;
            this.ColumnAlarmDate.Width = 120;
            // 
            // ColumnPhase
            // 
            this.ColumnPhase.HeaderText = "Fase";
            this.ColumnPhase.Name = "ColumnPhase";
            this.ColumnPhase.ReadOnly = true;
            this.ColumnPhase.Width = 50;
            // 
            // ColumnAlarmType
            // 
            this.ColumnAlarmType.HeaderText = "Alarma";
            this.ColumnAlarmType.Name = "ColumnAlarmType";
            this.ColumnAlarmType.ReadOnly = true;
            this.ColumnAlarmType.Width = 138;
            // 
            // ColumnAlarmIndex
            // 
            this.ColumnAlarmIndex.HeaderText = "Índice";
            this.ColumnAlarmIndex.Name = "ColumnAlarmIndex";
            this.ColumnAlarmIndex.ReadOnly = true;
            this.ColumnAlarmIndex.Visible = false;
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
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewAlarmDetails);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelReportInfoAlarmDetail);
            this.splitContainer1.Size = new System.Drawing.Size(508, 313);
            this.splitContainer1.SplitterDistance = 284;
            this.splitContainer1.TabIndex = 4;
            // 
            // dataGridViewAlarmDetails
            // 
            this.dataGridViewAlarmDetails.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAlarmDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlarmDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAlarmDetails.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAlarmDetails.Name = "dataGridViewAlarmDetails";
            this.dataGridViewAlarmDetails.RowHeadersVisible = false;
            this.dataGridViewAlarmDetails.Size = new System.Drawing.Size(508, 284);
            this.dataGridViewAlarmDetails.TabIndex = 3;
            // 
            // labelReportInfoAlarmDetail
            // 
            this.labelReportInfoAlarmDetail.AutoSize = true;
            this.labelReportInfoAlarmDetail.Location = new System.Drawing.Point(3, 10);
            this.labelReportInfoAlarmDetail.Name = "labelReportInfoAlarmDetail";
            this.labelReportInfoAlarmDetail.Size = new System.Drawing.Size(132, 13);
            this.labelReportInfoAlarmDetail.TabIndex = 0;
            this.labelReportInfoAlarmDetail.Text = "labelReportInfoAlarmDetail";
            // 
            // tabPageSteps
            // 
            this.tabPageSteps.Controls.Add(this.splitContainerTabPage4Layer2);
            this.tabPageSteps.Location = new System.Drawing.Point(4, 22);
            this.tabPageSteps.Name = "tabPageSteps";
            this.tabPageSteps.Size = new System.Drawing.Size(768, 437);
            this.tabPageSteps.TabIndex = 3;
            this.tabPageSteps.Text = "Pasos de Conmutación";
            this.tabPageSteps.UseVisualStyleBackColor = true;
            this.tabPageSteps.Enter += new System.EventHandler(this.tabPageSteps_Enter);
            // 
            // splitContainerTabPage4Layer2
            // 
            this.splitContainerTabPage4Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage4Layer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage4Layer2.IsSplitterFixed = true;
            this.splitContainerTabPage4Layer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage4Layer2.Name = "splitContainerTabPage4Layer2";
            this.splitContainerTabPage4Layer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage4Layer2.Panel1
            // 
            this.splitContainerTabPage4Layer2.Panel1.Controls.Add(this.labelReportInfo4);
            this.splitContainerTabPage4Layer2.Panel1.Controls.Add(this.linkLabelCreateReport4);
            // 
            // splitContainerTabPage4Layer2.Panel2
            // 
            this.splitContainerTabPage4Layer2.Panel2.Controls.Add(this.splitContainerTabPage4Layer3);
            this.splitContainerTabPage4Layer2.Size = new System.Drawing.Size(768, 437);
            this.splitContainerTabPage4Layer2.SplitterDistance = 47;
            this.splitContainerTabPage4Layer2.SplitterWidth = 1;
            this.splitContainerTabPage4Layer2.TabIndex = 0;
            // 
            // labelReportInfo4
            // 
            this.labelReportInfo4.AutoSize = true;
            this.labelReportInfo4.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo4.Name = "labelReportInfo4";
            this.labelReportInfo4.Size = new System.Drawing.Size(226, 13);
            this.labelReportInfo4.TabIndex = 3;
            this.labelReportInfo4.Text = "Please select date and time to view the report";
            // 
            // linkLabelCreateReport4
            // 
            this.linkLabelCreateReport4.AutoSize = true;
            this.linkLabelCreateReport4.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport4.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport4.Name = "linkLabelCreateReport4";
            this.linkLabelCreateReport4.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport4.TabIndex = 2;
            this.linkLabelCreateReport4.TabStop = true;
            this.linkLabelCreateReport4.Text = "Crear Informe";
            this.linkLabelCreateReport4.Click += new System.EventHandler(this.linkLabelCreateReport4_Click);
            // 
            // splitContainerTabPage4Layer3
            // 
            this.splitContainerTabPage4Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage4Layer3.IsSplitterFixed = true;
            this.splitContainerTabPage4Layer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage4Layer3.Name = "splitContainerTabPage4Layer3";
            this.splitContainerTabPage4Layer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage4Layer3.Panel1
            // 
            this.splitContainerTabPage4Layer3.Panel1.Controls.Add(this.dataGridViewSteps);
            // 
            // splitContainerTabPage4Layer3.Panel2
            // 
            this.splitContainerTabPage4Layer3.Panel2.Controls.Add(this.chartSteps);
            this.splitContainerTabPage4Layer3.Size = new System.Drawing.Size(768, 389);
            this.splitContainerTabPage4Layer3.SplitterDistance = 193;
            this.splitContainerTabPage4Layer3.SplitterWidth = 1;
            this.splitContainerTabPage4Layer3.TabIndex = 0;
            // 
            // dataGridViewSteps
            // 
            this.dataGridViewSteps.AllowUserToAddRows = false;
            this.dataGridViewSteps.AllowUserToDeleteRows = false;
            this.dataGridViewSteps.AllowUserToOrderColumns = true;
            this.dataGridViewSteps.AllowUserToResizeColumns = false;
            this.dataGridViewSteps.AllowUserToResizeRows = false;
            this.dataGridViewSteps.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSteps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColumnDateTime,
        this.ColumnStep,
        this.ColumnPhase1,
        this.ColumnPhase2,
        this.ColumnPhase3,
        this.ColumnUsageTime,
        this.ColumnSwitchOnNumber});
            this.dataGridViewSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSteps.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSteps.Name = "dataGridViewSteps";
            this.dataGridViewSteps.ReadOnly = true;
            this.dataGridViewSteps.RowHeadersVisible = false;
            this.dataGridViewSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSteps.Size = new System.Drawing.Size(768, 193);
            this.dataGridViewSteps.TabIndex = 2;
            this.dataGridViewSteps.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSteps_CellDoubleClick);
            // 
            // ColumnDateTime
            // 
            this.ColumnDateTime.HeaderText = "Descripción";
            this.ColumnDateTime.Name = "ColumnDateTime";
            this.ColumnDateTime.ReadOnly = true;
            this.ColumnDateTime.Width = 120;
            // 
            // ColumnStep
            // 
            this.ColumnStep.HeaderText = "Paso";
            this.ColumnStep.Name = "ColumnStep";
            this.ColumnStep.ReadOnly = true;
            this.ColumnStep.Width = 120;
            // 
            // ColumnPhase1
            // 
            this.ColumnPhase1.HeaderText = "Fase 1";
            this.ColumnPhase1.Name = "ColumnPhase1";
            this.ColumnPhase1.ReadOnly = true;
            this.ColumnPhase1.Width = 120;
            // 
            // ColumnPhase2
            // 
            this.ColumnPhase2.HeaderText = "Fase 2";
            this.ColumnPhase2.Name = "ColumnPhase2";
            this.ColumnPhase2.ReadOnly = true;
            this.ColumnPhase2.Width = 120;
            // 
            // ColumnPhase3
            // 
            this.ColumnPhase3.HeaderText = "Fase 3";
            this.ColumnPhase3.Name = "ColumnPhase3";
            this.ColumnPhase3.ReadOnly = true;
            this.ColumnPhase3.Width = 120;
            // 
            // ColumnUsageTime
            // 
            this.ColumnUsageTime.HeaderText = "Tiempo de Uso [H]";
            this.ColumnUsageTime.Name = "ColumnUsageTime";
            this.ColumnUsageTime.ReadOnly = true;
            this.ColumnUsageTime.Width = 120;
            // 
            // ColumnSwitchOnNumber
            // 
            this.ColumnSwitchOnNumber.HeaderText = "Número de Conexiones";
            this.ColumnSwitchOnNumber.Name = "ColumnSwitchOnNumber";
            this.ColumnSwitchOnNumber.ReadOnly = true;
            this.ColumnSwitchOnNumber.Width = 120;
            // 
            // chartSteps
            // 
            this.chartSteps.BackColor = System.Drawing.Color.Transparent;
            this.chartSteps.BackGradientStyle = GradientStyle.LeftRight;
            chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.IsStaggered = true;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            this.chartSteps.ChartAreas.Add(chartArea1);
            this.chartSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Name = "Legend1";
            this.chartSteps.Legends.Add(legend1);
            this.chartSteps.Location = new System.Drawing.Point(0, 0);
            this.chartSteps.Name = "chartSteps";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.LegendText = "L1";
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.LegendText = "L2";
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.LegendText = "L3";
            series3.Name = "Series3";
            this.chartSteps.Series.Add(series1);
            this.chartSteps.Series.Add(series2);
            this.chartSteps.Series.Add(series3);
            this.chartSteps.Size = new System.Drawing.Size(768, 195);
            this.chartSteps.TabIndex = 1;
            this.chartSteps.Text = "chart1";
            title1.Name = "Title1";
            title1.Text = "[A]";
            this.chartSteps.Titles.Add(title1);
            // 
            // FormStatisticsV18
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 517);
            this.Controls.Add(this.splitContainerLayer1);
            this.Name = "FormStatisticsV18";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Statistics";
            this.Resize += new System.EventHandler(this.FormStatisticsV18_2_Resize);
            this.splitContainerLayer1.Panel1.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.PerformLayout();
            this.splitContainerLayer1.Panel2.ResumeLayout(false);
            this.splitContainerLayer1.ResumeLayout(false);
            this.tabControlStatistics.ResumeLayout(false);
            this.tabPageCompensation.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.PerformLayout();
            this.splitContainerLayer2.Panel2.ResumeLayout(false);
            this.splitContainerLayer2.ResumeLayout(false);
            this.splitContainerLayer3.Panel1.ResumeLayout(false);
            this.splitContainerLayer3.Panel2.ResumeLayout(false);
            this.splitContainerLayer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).EndInit();
            this.splitContainerLayer4.Panel1.ResumeLayout(false);
            this.splitContainerLayer4.Panel2.ResumeLayout(false);
            this.splitContainerLayer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.splitContainerLayer6.Panel1.ResumeLayout(false);
            this.splitContainerLayer6.Panel1.PerformLayout();
            this.splitContainerLayer6.Panel2.ResumeLayout(false);
            this.splitContainerLayer6.Panel2.PerformLayout();
            this.splitContainerLayer6.ResumeLayout(false);
            this.tabPageMeasuremnets.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.PerformLayout();
            this.splitContainerLayer5.Panel2.ResumeLayout(false);
            this.splitContainerLayer5.ResumeLayout(false);
            this.panelDayIterator.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.PerformLayout();
            this.splitContainerTabPage2Layer3.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).EndInit();
            this.tabPageAlarms.ResumeLayout(false);
            this.splitContainerTabPage3Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage3Layer2.Panel1.PerformLayout();
            this.splitContainerTabPage3Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage3Layer2.ResumeLayout(false);
            this.splitContainerTabPage3Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage3Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage3Layer3.ResumeLayout(false);
            this.splitContainerTabPage3Layer5.Panel1.ResumeLayout(false);
            this.splitContainerTabPage3Layer5.Panel2.ResumeLayout(false);
            this.splitContainerTabPage3Layer5.Panel2.PerformLayout();
            this.splitContainerTabPage3Layer5.ResumeLayout(false);
            this.panelGlobalAlarms.ResumeLayout(false);
            this.panelGlobalAlarms.PerformLayout();
            this.panelPhaseAlarms.ResumeLayout(false);
            this.panelPhaseAlarms.PerformLayout();
            this.splitContainerTabPage3Layer4.Panel1.ResumeLayout(false);
            this.splitContainerTabPage3Layer4.Panel2.ResumeLayout(false);
            this.splitContainerTabPage3Layer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmDetails)).EndInit();
            this.tabPageSteps.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.Panel1.PerformLayout();
            this.splitContainerTabPage4Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.ResumeLayout(false);
            this.splitContainerTabPage4Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage4Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage4Layer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSteps)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion




    }
}
