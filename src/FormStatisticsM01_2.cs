/*
 * Shows statistics for one M01 device on two tabs: a compensation tab with a read-only grid and a
 * column chart (chart1), and a measurements tab with two stacked line charts (chartVoltages above,
 * chartCurrents below). The constructor creates the device wrapper, a date range set to now and
 * seventeen empty dictionaries keyed by label text, then builds the controls, styles the charts
 * with init0 and init1, and translates the texts. Each "Create Report" link opens a modal
 * selection dialog that receives those same dictionary instances. After the dialog closes, a
 * radio-button handler is triggered so the chart series are rebound from the dictionaries. On a
 * daily report the back and next buttons shift the range by one day, reload the instant values
 * from that year's database and rebind the same way, while mouse moves over the line charts show a
 * tooltip for the data point under the cursor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;
using Data = System.Data;
using System.ComponentModel;


namespace Norvavan.Tracking
{
    /// <summary>
    /// Control fields are split between this top block and a second block after
    /// Init_dataGridViewCompensation; InitializeComponent, init0 and init1 assign them all.
    /// </summary>
    public class FormStatisticsM01_2 : System.Windows.Forms.Form
    {

        /// <summary>
        /// chartArea1, legend1 and series0 to series2 belong to chart1 and are created by init0;
        /// the compensation handlers later rewrite their titles, legend texts, chart types and
        /// points.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend1;
        private System.Windows.Forms.DataVisualization.Charting.Series series0;
        private System.Windows.Forms.DataVisualization.Charting.Series series1;
        private System.Windows.Forms.DataVisualization.Charting.Series series2;
        /// <summary>
        /// chartArea2, legend2 and series3 to series5 belong to chartCurrents; chartArea3, legend3
        /// and series6 to series8 belong to chartVoltages. All of them are created in init1.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend2;
        private System.Windows.Forms.DataVisualization.Charting.Series series3;
        private System.Windows.Forms.DataVisualization.Charting.Series series4;
        private System.Windows.Forms.DataVisualization.Charting.Series series5;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend3;
        private System.Windows.Forms.DataVisualization.Charting.Series series6;
        private System.Windows.Forms.DataVisualization.Charting.Series series7;
        private System.Windows.Forms.DataVisualization.Charting.Series series8;
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose checks it for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewCompensation;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCurrents;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartVoltages;
        private LinkLabel linkLabelDocumentReport;
        private Button buttonNext;
        private SplitContainer splitContainerTabPage2Layer4;
        private SplitContainer splitContainerTabPage2Layer3;
        private Label labelReportInfo1;
        private TabPage tabPageCompensation;

        /// <summary>
        /// 初始化
        /// </summary>
        private void init0()
        {
            // init0 must run after InitializeComponent, which creates chart1; the chart1 accesses
            // below would throw a NullReferenceException on a null field. The area, legend and
            // series objects are new here.
            this.chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.series0 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series2 = new System.Windows.Forms.DataVisualization.Charting.Series();

            // Enabling the cursor and selection on both axes lets the user place a cursor and drag
            // out a range selection in the chart area.
            this.chartArea1.CursorX.IsUserEnabled = true;
            this.chartArea1.CursorX.IsUserSelectionEnabled = true;
            this.chartArea1.CursorY.IsUserEnabled = true;
            this.chartArea1.CursorY.IsUserSelectionEnabled = true;

            // 无覆盖背景色，设置为透明
            this.chartArea1.BackColor = System.Drawing.Color.Transparent;
            // X轴可变的数量
            this.chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            // X轴自适应
            this.chartArea1.AxisX.IsLabelAutoFit = true ;

            this.chartArea1.AxisX.IsMarginVisible = false; // 从0点开始显示
            this.chartArea1.AxisX.LabelStyle.IsStaggered = true; // 斜着水平排列的日期标签（不重叠）
            // The series and the legend refer to this area by the name string "ChartArea", so
            // renaming it means renaming the ChartArea value of series0 to series2 as well.
            this.chartArea1.Name = "ChartArea";
            this.chart1.ChartAreas.Add(this.chartArea1);
            this.legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Right;
            this.legend1.Name = "Legend";
            this.legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.legend1.BackColor = System.Drawing.Color.Transparent; // 透明背景
            // Attaches the legend to chartArea1 by its name, so this must come after
            // chartArea1.Name is set.
            this.legend1.DockedToChartArea = chartArea1.Name;
            this.chart1.Legends.Add(this.legend1);
            // These bounds replace the ones InitializeComponent set, but chart1 is docked Fill, so
            // docking decides the final size.
            this.chart1.Location = new System.Drawing.Point(6, 12);
            this.chart1.Name = "chart1";
            this.series0.ChartArea = "ChartArea";
            this.series0.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series0.Legend = "Legend";
            this.series0.LegendText = "Import inductive reactive power"; // 在图表小标上显示名称
            // Series names must be unique within one chart; series0 to series2 use "Series1" to
            // "Series3".
            this.series0.Name = "Series1";
            this.series1.ChartArea = "ChartArea";
            this.series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series1.Legend = "Legend";
            this.series1.LegendText = "Import capacitive reactive power";
            this.series1.Name = "Series2";
            this.series2.ChartArea = "ChartArea";
            this.series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series2.Legend = "Legend";
            this.series2.LegendText = "Import reactive power";
            this.series2.Name = "Series3";

            // All three series are added here. The compensation radio handlers later clear
            // chart1.Series and re-add only the series they show.
            this.chart1.Series.Add(this.series0);
            this.chart1.Series.Add(this.series1);
            this.chart1.Series.Add(this.series2);
            this.chart1.Size = new System.Drawing.Size(867, 209);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void init1()
        {
            // Builds the two measurement charts the same way init0 builds chart1, and likewise
            // needs chartCurrents and chartVoltages already created by InitializeComponent.
            this.chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.series8 = new System.Windows.Forms.DataVisualization.Charting.Series();

            this.chartArea2.CursorX.IsUserEnabled = true;
            this.chartArea2.CursorX.IsUserSelectionEnabled = true;
            this.chartArea2.CursorY.IsUserEnabled = true;
            this.chartArea2.CursorY.IsUserSelectionEnabled = true;

            // 无覆盖背景色，设置为透明
            this.chartArea2.BackColor = System.Drawing.Color.Transparent;
            // X轴可变的数量
            this.chartArea2.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            // X轴自适应
            this.chartArea2.AxisX.IsLabelAutoFit = true ;

            this.chartArea2.AxisX.IsMarginVisible = false; // 从0点开始显示
            this.chartArea2.AxisX.LabelStyle.IsStaggered = true; // 斜着水平排列的日期标签（不重叠）
            // Both measurement areas are named "ChartArea" and both legends "Legend". This works
            // because each belongs to a different Chart, and series look up names only within
            // their own chart.
            this.chartArea2.Name = "ChartArea";
            this.chartCurrents.ChartAreas.Add(this.chartArea2);
            this.legend2.Name = "Legend";
            this.legend2.BackColor = System.Drawing.Color.Transparent; // 透明背景
            this.legend2.DockedToChartArea = chartArea2.Name;
            this.chartCurrents.Legends.Add(this.legend2);
            this.chartCurrents.Location = new System.Drawing.Point(6, 17);
            this.chartCurrents.Name = "chartCurrents";
            this.series3.ChartArea = "ChartArea";
            this.series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series3.Legend = "Legend";
            // These "[mA]" legend texts are overwritten with "Value" by SetText and with "L1" to
            // "L3" by the voltage/current and power handlers.
            this.series3.LegendText = "phase L-1 [mA]";
            // The names "Series2" to "Series4" repeat in both charts without conflict. The
            // handlers reach these series by index, Series[0] to Series[2], in the order they are
            // added below.
            this.series3.Name = "Series2";
            this.series4.ChartArea = "ChartArea";
            this.series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series4.Legend = "Legend";
            this.series4.LegendText = "phase L-2 [mA]";
            this.series4.Name = "Series3";
            this.series5.ChartArea = "ChartArea";
            this.series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series5.Legend = "Legend";
            this.series5.LegendText = "phase L-3 [mA]";
            this.series5.Name = "Series4";
            // Adding order sets the indexes the handlers use: series3 is Series[0], series4 is
            // Series[1], series5 is Series[2] of chartCurrents.
            this.chartCurrents.Series.Add(this.series3);
            this.chartCurrents.Series.Add(this.series4);
            this.chartCurrents.Series.Add(this.series5);
            this.chartCurrents.Size = new System.Drawing.Size(867, 250);
            this.chartCurrents.TabIndex = 0;
            this.chartCurrents.Text = "analyse diagram";
            this.chartArea3.CursorX.IsUserEnabled = true;
            this.chartArea3.CursorX.IsUserSelectionEnabled = true;
            this.chartArea3.CursorY.IsUserEnabled = true;
            this.chartArea3.CursorY.IsUserSelectionEnabled = true;

            // 无覆盖背景色，设置为透明
            this.chartArea3.BackColor = System.Drawing.Color.Transparent;
            // X轴可变的数量
            this.chartArea3.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            // X轴自适应
            this.chartArea3.AxisX.IsLabelAutoFit = true ;

            this.chartArea3.AxisX.IsMarginVisible = false; // 从0点开始显示
            this.chartArea3.AxisX.LabelStyle.IsStaggered = true; // 斜着水平排列的日期标签（不重叠）
            this.chartArea3.Name = "ChartArea";
            this.chartVoltages.ChartAreas.Add(this.chartArea3);
            this.legend3.Name = "Legend";
            this.legend3.BackColor = System.Drawing.Color.Transparent; // 透明背景
            this.legend3.DockedToChartArea = chartArea3.Name;
            this.legend3.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.chartVoltages.Legends.Add(this.legend3);
            this.chartVoltages.Location = new System.Drawing.Point(6, 17);
            this.chartVoltages.Name = "chartVoltages";
            this.series6.ChartArea = "ChartArea";
            this.series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series6.Legend = "Legend";
            this.series6.LegendText = "phase L-1 [V]";
            this.series6.Name = "Series2";
            this.series7.ChartArea = "ChartArea";
            this.series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series7.Legend = "Legend";
            this.series7.LegendText = "phase L-2 [V]";
            this.series7.Name = "Series3";
            this.series8.ChartArea = "ChartArea";
            this.series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            this.series8.Legend = "Legend";
            this.series8.LegendText = "phase L-3 [V]";
            this.series8.Name = "Series4";
            // Likewise series6 to series8 become Series[0] to Series[2] of chartVoltages, which
            // the handlers bind to phases 1 to 3.
            this.chartVoltages.Series.Add(this.series6);
            this.chartVoltages.Series.Add(this.series7);
            this.chartVoltages.Series.Add(this.series8);
            this.chartVoltages.Size = new System.Drawing.Size(867, 250);
            this.chartVoltages.TabIndex = 0;
            this.chartVoltages.Text = "analyse diagram";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The two tooltips are field initializers and are not placed in components, so they
            // are disposed here by hand, and only on explicit disposal.
            if (disposing)
            {
                tooltipVoltages.Dispose();
                tooltipCurrents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗口界面初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewCompensation = new System.Windows.Forms.DataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportInductive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportCapacitive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartCurrents = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartVoltages = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.linkLabelDocumentReport = new System.Windows.Forms.LinkLabel();
            this.buttonNext = new System.Windows.Forms.Button();
            this.splitContainerTabPage2Layer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTabPage2Layer3 = new System.Windows.Forms.SplitContainer();
            this.radioButtonVoltageCurrent = new System.Windows.Forms.RadioButton();
            this.radioButtonActiveReactive = new System.Windows.Forms.RadioButton();
            this.labelReportInfo1 = new System.Windows.Forms.Label();
            this.tabPageCompensation = new System.Windows.Forms.TabPage();
            this.splitContainerLayer2 = new System.Windows.Forms.SplitContainer();
            this.linkLabelCreateReport1 = new System.Windows.Forms.LinkLabel();
            this.splitContainerLayer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer4 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.splitContainerLayer6 = new System.Windows.Forms.SplitContainer();
            this.radioButtonImportActiveInductiveCapacitive = new System.Windows.Forms.RadioButton();
            this.radioButtonImportInductiveCapacitiveRate = new System.Windows.Forms.RadioButton();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.tabControlStatistics = new System.Windows.Forms.TabControl();
            this.tabPageMeasuremnets = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage2Layer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer5 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo2 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport2 = new System.Windows.Forms.LinkLabel();
            this.panelDayIterator = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.splitContainerLayer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).BeginInit();
            this.splitContainerTabPage2Layer4.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer4.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer4.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer3.SuspendLayout();
            this.tabPageCompensation.SuspendLayout();
            this.splitContainerLayer2.Panel1.SuspendLayout();
            this.splitContainerLayer2.Panel2.SuspendLayout();
            this.splitContainerLayer2.SuspendLayout();
            this.splitContainerLayer3.Panel1.SuspendLayout();
            this.splitContainerLayer3.Panel2.SuspendLayout();
            this.splitContainerLayer3.SuspendLayout();
            this.splitContainerLayer4.Panel1.SuspendLayout();
            this.splitContainerLayer4.Panel2.SuspendLayout();
            this.splitContainerLayer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.splitContainerLayer6.Panel1.SuspendLayout();
            this.splitContainerLayer6.Panel2.SuspendLayout();
            this.splitContainerLayer6.SuspendLayout();
            this.tabControlStatistics.SuspendLayout();
            this.tabPageMeasuremnets.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer2.SuspendLayout();
            this.splitContainerLayer5.Panel1.SuspendLayout();
            this.splitContainerLayer5.Panel2.SuspendLayout();
            this.splitContainerLayer5.SuspendLayout();
            this.panelDayIterator.SuspendLayout();
            this.splitContainerLayer1.Panel1.SuspendLayout();
            this.splitContainerLayer1.Panel2.SuspendLayout();
            this.splitContainerLayer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewCompensation
            // 
            this.dataGridViewCompensation.AllowUserToAddRows = false;
            this.dataGridViewCompensation.AllowUserToDeleteRows = false;
            this.dataGridViewCompensation.AllowUserToOrderColumns = true;
            this.dataGridViewCompensation.AllowUserToResizeColumns = false;
            this.dataGridViewCompensation.AllowUserToResizeRows = false;
            this.dataGridViewCompensation.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCompensation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewCompensation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCompensation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDescription,
            this.ColumnImportActive,
            this.ColumnImportInductive,
            this.ColumnImportCapacitive});
            this.dataGridViewCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCompensation.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCompensation.Name = "dataGridViewCompensation";
            this.dataGridViewCompensation.ReadOnly = true;
            this.dataGridViewCompensation.RowHeadersVisible = false;
            this.dataGridViewCompensation.Size = new System.Drawing.Size(892, 235);
            this.dataGridViewCompensation.TabIndex = 2;
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.HeaderText = "&nbsp;";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            this.ColumnDescription.Width = 150;
            // 
            // ColumnImportActive
            // 
            this.ColumnImportActive.HeaderText = "Import";
            this.ColumnImportActive.Name = "ColumnImportActive";
            this.ColumnImportActive.ReadOnly = true;
            this.ColumnImportActive.Width = 150;
            // 
            // ColumnImportInductive
            // 
            this.ColumnImportInductive.HeaderText = "Import";
            this.ColumnImportInductive.Name = "ColumnImportInductive";
            this.ColumnImportInductive.ReadOnly = true;
            this.ColumnImportInductive.Width = 150;
            // 
            // ColumnImportCapacitive
            // 
            this.ColumnImportCapacitive.HeaderText = "Import";
            this.ColumnImportCapacitive.Name = "ColumnImportCapacitive";
            this.ColumnImportCapacitive.ReadOnly = true;
            this.ColumnImportCapacitive.Width = 150;
            // 
            // chartCurrents
            // 
            this.chartCurrents.BackColor = System.Drawing.Color.Transparent;
            this.chartCurrents.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chartCurrents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCurrents.Location = new System.Drawing.Point(0, 0);
            this.chartCurrents.Name = "chartCurrents";
            this.chartCurrents.Size = new System.Drawing.Size(892, 225);
            this.chartCurrents.TabIndex = 1;
            this.chartCurrents.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartCurrents_MouseMove);
            // 
            // chartVoltages
            // 
            this.chartVoltages.BackColor = System.Drawing.Color.Transparent;
            this.chartVoltages.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chartVoltages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartVoltages.Location = new System.Drawing.Point(0, 0);
            this.chartVoltages.Name = "chartVoltages";
            this.chartVoltages.Size = new System.Drawing.Size(892, 232);
            this.chartVoltages.TabIndex = 1;
            this.chartVoltages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartVoltages_MouseMove);
            // 
            // linkLabelDocumentReport
            // 
            this.linkLabelDocumentReport.AutoSize = true;
            this.linkLabelDocumentReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelDocumentReport.LinkColor = System.Drawing.Color.Black;
            this.linkLabelDocumentReport.Location = new System.Drawing.Point(858, 0);
            this.linkLabelDocumentReport.Name = "linkLabelDocumentReport";
            this.linkLabelDocumentReport.Size = new System.Drawing.Size(34, 13);
            this.linkLabelDocumentReport.TabIndex = 12;
            this.linkLabelDocumentReport.TabStop = true;
            this.linkLabelDocumentReport.Text = "Report";
            this.linkLabelDocumentReport.Visible = false;
            // 
            // buttonNext
            // 
            this.buttonNext.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.rightArrow;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNext.Location = new System.Drawing.Point(42, 16);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(26, 18);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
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
            this.splitContainerTabPage2Layer4.Size = new System.Drawing.Size(892, 458);
            this.splitContainerTabPage2Layer4.SplitterDistance = 232;
            this.splitContainerTabPage2Layer4.SplitterWidth = 1;
            this.splitContainerTabPage2Layer4.TabIndex = 0;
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
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonVoltageCurrent);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonActiveReactive);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.linkLabelDocumentReport);
            this.splitContainerTabPage2Layer3.Size = new System.Drawing.Size(892, 484);
            this.splitContainerTabPage2Layer3.SplitterDistance = 458;
            this.splitContainerTabPage2Layer3.SplitterWidth = 1;
            this.splitContainerTabPage2Layer3.TabIndex = 0;
            // 
            // radioButtonVoltageCurrent
            // 
            this.radioButtonVoltageCurrent.AutoSize = true;
            this.radioButtonVoltageCurrent.Location = new System.Drawing.Point(327, 4);
            this.radioButtonVoltageCurrent.Name = "radioButtonVoltageCurrent";
            this.radioButtonVoltageCurrent.Size = new System.Drawing.Size(88, 17);
            this.radioButtonVoltageCurrent.TabIndex = 13;
            this.radioButtonVoltageCurrent.TabStop = true;
            this.radioButtonVoltageCurrent.Text = "Voltage, Current";
            this.radioButtonVoltageCurrent.UseVisualStyleBackColor = true;
            this.radioButtonVoltageCurrent.CheckedChanged += new System.EventHandler(this.radioButtonVoltageCurrent_CheckedChanged);
            // 
            // radioButtonActiveReactive
            // 
            this.radioButtonActiveReactive.AutoSize = true;
            this.radioButtonActiveReactive.Location = new System.Drawing.Point(431, 4);
            this.radioButtonActiveReactive.Name = "radioButtonActiveReactive";
            this.radioButtonActiveReactive.Size = new System.Drawing.Size(135, 17);
            this.radioButtonActiveReactive.TabIndex = 14;
            this.radioButtonActiveReactive.TabStop = true;
            this.radioButtonActiveReactive.Text = "Active, Reactive Power";
            this.radioButtonActiveReactive.UseVisualStyleBackColor = true;
            this.radioButtonActiveReactive.CheckedChanged += new System.EventHandler(this.radioButtonActiveReactive_CheckedChanged);
            // 
            // labelReportInfo1
            // 
            this.labelReportInfo1.AutoSize = true;
            this.labelReportInfo1.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo1.Name = "labelReportInfo1";
            this.labelReportInfo1.Size = new System.Drawing.Size(248, 13);
            this.labelReportInfo1.TabIndex = 0;
            this.labelReportInfo1.Text = "Choose time period to create measurements report";
            this.labelReportInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageCompensation
            // 
            this.tabPageCompensation.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCompensation.Controls.Add(this.splitContainerLayer2);
            this.tabPageCompensation.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompensation.Name = "tabPageCompensation";
            this.tabPageCompensation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCompensation.Size = new System.Drawing.Size(898, 540);
            this.tabPageCompensation.TabIndex = 0;
            this.tabPageCompensation.Text = "Compensation";
            this.tabPageCompensation.UseVisualStyleBackColor = true;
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
            this.splitContainerLayer2.Size = new System.Drawing.Size(892, 534);
            this.splitContainerLayer2.SplitterDistance = 43;
            this.splitContainerLayer2.SplitterWidth = 1;
            this.splitContainerLayer2.TabIndex = 0;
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
            this.linkLabelCreateReport1.Text = "Create Report";
            this.linkLabelCreateReport1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateReport1_LinkClicked);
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
            this.splitContainerLayer3.Size = new System.Drawing.Size(892, 490);
            this.splitContainerLayer3.SplitterDistance = 235;
            this.splitContainerLayer3.SplitterWidth = 1;
            this.splitContainerLayer3.TabIndex = 0;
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
            this.splitContainerLayer4.Size = new System.Drawing.Size(892, 254);
            this.splitContainerLayer4.SplitterDistance = 228;
            this.splitContainerLayer4.SplitterWidth = 1;
            this.splitContainerLayer4.TabIndex = 0;
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            this.chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(892, 228);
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
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonImportActiveInductiveCapacitive);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonImportInductiveCapacitiveRate);
            // 
            // splitContainerLayer6.Panel2
            // 
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton3D);
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton2D);
            this.splitContainerLayer6.Size = new System.Drawing.Size(892, 25);
            this.splitContainerLayer6.SplitterDistance = 767;
            this.splitContainerLayer6.TabIndex = 6;
            // 
            // radioButtonImportActiveInductiveCapacitive
            // 
            this.radioButtonImportActiveInductiveCapacitive.AutoSize = true;
            this.radioButtonImportActiveInductiveCapacitive.Location = new System.Drawing.Point(127, 7);
            this.radioButtonImportActiveInductiveCapacitive.Name = "radioButtonImportActiveInductiveCapacitive";
            this.radioButtonImportActiveInductiveCapacitive.Size = new System.Drawing.Size(143, 17);
            this.radioButtonImportActiveInductiveCapacitive.TabIndex = 14;
            this.radioButtonImportActiveInductiveCapacitive.Text = "Import: Active, Inductive, Capacitive";
            this.radioButtonImportActiveInductiveCapacitive.UseVisualStyleBackColor = true;
            this.radioButtonImportActiveInductiveCapacitive.CheckedChanged += new System.EventHandler(this.radioButtonImportActiveInductiveCapacitive_CheckedChanged);
            // 
            // radioButtonImportInductiveCapacitiveRate
            // 
            this.radioButtonImportInductiveCapacitiveRate.AutoSize = true;
            this.radioButtonImportInductiveCapacitiveRate.Checked = true;
            this.radioButtonImportInductiveCapacitiveRate.Location = new System.Drawing.Point(8, 5);
            this.radioButtonImportInductiveCapacitiveRate.Name = "radioButtonImportInductiveCapacitiveRate";
            this.radioButtonImportInductiveCapacitiveRate.Size = new System.Drawing.Size(103, 17);
            this.radioButtonImportInductiveCapacitiveRate.TabIndex = 13;
            this.radioButtonImportInductiveCapacitiveRate.TabStop = true;
            this.radioButtonImportInductiveCapacitiveRate.Text = "Import: Inductive, Capacitive";
            this.radioButtonImportInductiveCapacitiveRate.UseVisualStyleBackColor = true;
            this.radioButtonImportInductiveCapacitiveRate.CheckedChanged += new System.EventHandler(this.radioButtonImportInductiveCapacitiveRate_CheckedChanged);
            // 
            // radioButton3D
            // 
            this.radioButton3D.AutoSize = true;
            this.radioButton3D.Location = new System.Drawing.Point(83, 3);
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.Size = new System.Drawing.Size(38, 17);
            this.radioButton3D.TabIndex = 1;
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
            // tabControlStatistics
            // 
            this.tabControlStatistics.Controls.Add(this.tabPageCompensation);
            this.tabControlStatistics.Controls.Add(this.tabPageMeasuremnets);
            this.tabControlStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlStatistics.Location = new System.Drawing.Point(0, 0);
            this.tabControlStatistics.Name = "tabControlStatistics";
            this.tabControlStatistics.SelectedIndex = 0;
            this.tabControlStatistics.Size = new System.Drawing.Size(906, 566);
            this.tabControlStatistics.TabIndex = 0;
            // 
            // tabPageMeasuremnets
            // 
            this.tabPageMeasuremnets.Controls.Add(this.splitContainerTabPage2Layer2);
            this.tabPageMeasuremnets.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasuremnets.Name = "tabPageMeasuremnets";
            this.tabPageMeasuremnets.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasuremnets.Size = new System.Drawing.Size(898, 540);
            this.tabPageMeasuremnets.TabIndex = 1;
            this.tabPageMeasuremnets.Text = "Measurements";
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
            this.splitContainerTabPage2Layer2.Size = new System.Drawing.Size(892, 534);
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
            this.splitContainerLayer5.Size = new System.Drawing.Size(892, 49);
            this.splitContainerLayer5.SplitterDistance = 834;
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
            this.labelReportInfo2.Text = "Choose a day with more then 30 minutes of work";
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
            this.linkLabelCreateReport2.Text = "Create Report";
            this.linkLabelCreateReport2.Click += new System.EventHandler(this.linkLabelCreateReport2_Click);
            // 
            // panelDayIterator
            // 
            this.panelDayIterator.Controls.Add(this.buttonBack);
            this.panelDayIterator.Controls.Add(this.buttonNext);
            this.panelDayIterator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDayIterator.Location = new System.Drawing.Point(0, 0);
            this.panelDayIterator.Name = "panelDayIterator";
            this.panelDayIterator.Size = new System.Drawing.Size(57, 49);
            this.panelDayIterator.TabIndex = 0;
            this.panelDayIterator.Visible = false;
            // 
            // buttonBack
            // 
            this.buttonBack.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.leftArrow;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonBack.Location = new System.Drawing.Point(10, 16);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(26, 18);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("MS Reference Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(8, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(145, 31);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Measurements";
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
            this.splitContainerLayer1.Size = new System.Drawing.Size(906, 620);
            this.splitContainerLayer1.SplitterDistance = 53;
            this.splitContainerLayer1.SplitterWidth = 1;
            this.splitContainerLayer1.TabIndex = 2;
            // 
            // FormStatisticsM01_2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 620);
            this.Controls.Add(this.splitContainerLayer1);
            this.Name = "FormStatisticsM01_2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormStatisticsM01_2";
            this.Resize += new System.EventHandler(this.FormStatisticsM01_2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).EndInit();
            this.splitContainerTabPage2Layer4.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.PerformLayout();
            this.splitContainerTabPage2Layer3.ResumeLayout(false);
            this.tabPageCompensation.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.PerformLayout();
            this.splitContainerLayer2.Panel2.ResumeLayout(false);
            this.splitContainerLayer2.ResumeLayout(false);
            this.splitContainerLayer3.Panel1.ResumeLayout(false);
            this.splitContainerLayer3.Panel2.ResumeLayout(false);
            this.splitContainerLayer3.ResumeLayout(false);
            this.splitContainerLayer4.Panel1.ResumeLayout(false);
            this.splitContainerLayer4.Panel2.ResumeLayout(false);
            this.splitContainerLayer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.splitContainerLayer6.Panel1.ResumeLayout(false);
            this.splitContainerLayer6.Panel1.PerformLayout();
            this.splitContainerLayer6.Panel2.ResumeLayout(false);
            this.splitContainerLayer6.Panel2.PerformLayout();
            this.splitContainerLayer6.ResumeLayout(false);
            this.tabControlStatistics.ResumeLayout(false);
            this.tabPageMeasuremnets.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.PerformLayout();
            this.splitContainerLayer5.Panel2.ResumeLayout(false);
            this.splitContainerLayer5.ResumeLayout(false);
            this.panelDayIterator.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.PerformLayout();
            this.splitContainerLayer1.Panel2.ResumeLayout(false);
            this.splitContainerLayer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Spreads the grid width evenly over its columns, one pixel less each, so the columns fit
        /// without a horizontal scrollbar; called from the constructor and from Resize.
        /// </summary>
        private void Init_dataGridViewCompensation()
        {
            // The count is held as float so the division below is floating point. For example,
            // width 892 with 4 columns gives 892 / 4 = 223, and each column gets 222; with no
            // columns the loop has nothing to resize.
            float allColumnWidths = dataGridViewCompensation.Columns.Count;
            int colWidth = (int)(dataGridViewCompensation.Size.Width / allColumnWidths);
            foreach (DataGridViewColumn column in dataGridViewCompensation.Columns)
               column.Width = colWidth - 1;
        }

        /// <summary>
        /// Second block of control fields, all assigned in InitializeComponent.
        /// </summary>
        private SplitContainer splitContainerLayer2;
        private LinkLabel linkLabelCreateReport1;
        private SplitContainer splitContainerLayer3;
        private SplitContainer splitContainerLayer4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private SplitContainer splitContainerLayer6;
        private RadioButton radioButtonImportActiveInductiveCapacitive;
        private RadioButton radioButtonImportInductiveCapacitiveRate;
        private RadioButton radioButton3D;
        private RadioButton radioButton2D;
        private TabControl tabControlStatistics;
        private TabPage tabPageMeasuremnets;
        private SplitContainer splitContainerTabPage2Layer2;
        private Panel panelDayIterator;
        private SplitContainer splitContainerLayer5;
        private LinkLabel linkLabelCreateReport2;
        private Button buttonBack;
        private Label labelReportInfo2;
        private Label labelTitle;
        private SplitContainer splitContainerLayer1;
        private DataGridViewTextBoxColumn ColumnDescription;
        private DataGridViewTextBoxColumn ColumnImportActive;
        private DataGridViewTextBoxColumn ColumnImportInductive;
        private DataGridViewTextBoxColumn ColumnImportCapacitive;
        private RadioButton radioButtonVoltageCurrent;
        private RadioButton radioButtonActiveReactive;

        /// <summary>
        /// linkLabelCreateReport1
        /// linkLabelCreateReport1_LinkClicked
        /// 点击链接“Create Report”,打开报表时间段选择窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelCreateReport1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog receives the grid, the info label and the five compensation dictionaries
            // by reference. ShowDialog blocks until it closes, so the code below sees whatever it
            // left in them.
            FormStatisticsM01ReportSelection1 formSelection = new FormStatisticsM01ReportSelection1(_deviceM01,this.labelReportInfo1,this.dataGridViewCompensation,dataImportInductiveRate,dataImportCapacitiveRate,dataImportActive,dataImportInductive,dataImportCapacitive);
            formSelection.ShowDialog();
			// Switches chart1 to 3D through radioButton3D_CheckedChanged; radioButton2D shares the
			// panel and is unchecked.
			radioButton3D.Checked = true;
            // Setting Checked to true while it is already true raises no CheckedChanged, so the
            // handler is called directly to rebind. Otherwise, setting Checked fires it through
            // the event.
            if (radioButtonImportInductiveCapacitiveRate.Checked == true)
			    radioButtonImportInductiveCapacitiveRate_CheckedChanged(null,null);
			else
				radioButtonImportInductiveCapacitiveRate.Checked = true;
        }
        /// <summary>
        /// Shows the inductive and capacitive rate dictionaries as two column series.
        /// CheckedChanged fires for both checking and unchecking, so the guard ignores the
        /// unchecking call.
        /// </summary>
        private void radioButtonImportInductiveCapacitiveRate_CheckedChanged(object sender, EventArgs e) 
        {
            if(radioButtonImportInductiveCapacitiveRate.Checked == true)
            {
                chartArea1.AxisY.Title = "Measurement: " + Language.getInstance().GetString("start diagram");
                series1.LegendText = "Measurement: " + Language.getInstance().GetString("inductive reactive power (Import)");
                series2.LegendText = "Measurement: " + Language.getInstance().GetString("capacitive reactive power (Import)");
                // Clearing chart1.Series drops series0 from the chart while keeping it in its
                // field; only the other compensation handler adds it back.
                chart1.Series.Clear();
                series1.Points.Clear();
                series2.Points.Clear();
                series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                chart1.Series.Add(series1);
                chart1.Series.Add(series2);
                // DataBindXY takes the string keys as X values, so points are laid out in key
                // order and labelled with the key text. An empty dictionary leaves the series
                // without points.
                series1.Points.DataBindXY(dataImportInductiveRate.Keys, dataImportInductiveRate.Values);
                series2.Points.DataBindXY(dataImportCapacitiveRate.Keys, dataImportCapacitiveRate.Values);
            }
        }
        /// <summary>
        /// Shows active, inductive and capacitive import as three column series, rebuilt from
        /// scratch each time this button becomes checked.
        /// </summary>
        private void radioButtonImportActiveInductiveCapacitive_CheckedChanged(object sender, EventArgs e) 
        {
            if(radioButtonImportActiveInductiveCapacitive.Checked == true)
            {
                // This axis title is fixed text, while the legend texts below go through Language.
                chartArea1.AxisY.Title =  "Measurement: avg diagram";
                series0.LegendText = Language.getInstance().GetString("Active (Import)");
                series1.LegendText = Language.getInstance().GetString("Inductive (Import)");
                series2.LegendText = Language.getInstance().GetString("Capacitive (Import)");
                chart1.Series.Clear();
                series0.Points.Clear();
                series1.Points.Clear();
                series2.Points.Clear();
                series0.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                chart1.Series.Add(series0);
                chart1.Series.Add(series1);
                chart1.Series.Add(series2);
                // Each series is filled from its own dictionary; the three may hold different key
                // sets.
                series0.Points.DataBindXY(dataImportActive.Keys, dataImportActive.Values);
                series1.Points.DataBindXY(dataImportInductive.Keys, dataImportInductive.Values);
                series2.Points.DataBindXY(dataImportCapacitive.Keys, dataImportCapacitive.Values);
            }
        }

        /// <summary>
        /// 改变窗体大小，会调整dataGridView的大小，防止横向滚动条出现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStatisticsM01_2_Resize(object sender, System.EventArgs e)
        {
            // A minimized window is skipped. Restoring it raises Resize again, and then the widths
            // are recomputed; the maximized and normal branches do the same work.
            if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                // nothing to do here
            }
            else if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                Init_dataGridViewCompensation();
            }
            else // non-minimized mode
            {
                Init_dataGridViewCompensation();
            }
        }

        /// <summary>
        /// The 2D and 3D buttons change only chartArea1, so they affect the compensation chart and
        /// not the measurement charts.
        /// </summary>
        private void radioButton2D_CheckedChanged(object sender, System.EventArgs e) 
        {
            if(radioButton2D.Checked == true)
            {
                chartArea1.Area3DStyle.Enable3D = false;
            }
        }
        private void radioButton3D_CheckedChanged(object sender, System.EventArgs e) 
        {
            if(radioButton3D.Checked == true)
            {
                chartArea1.Area3DStyle.Enable3D = true;
            }
        }
        /// <summary>
        /// Binds phase voltages to the upper chart and phase currents to the lower one by series
        /// index. The day buttons and the report link force this to run by unchecking and then
        /// rechecking the button.
        /// </summary>
        private void radioButtonVoltageCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if(radioButtonVoltageCurrent.Checked == true)
            {
                // Axis titles use the current Language setting, which the constructor restored to
                // SettingLanguage.Language after SetText. They can therefore be in a different
                // language from the one passed to the constructor.
                chartArea3.AxisY.Title = Language.getInstance().GetString("Voltage")+" [V]";
                chartArea2.AxisY.Title = Language.getInstance().GetString("Current")+" [A]";
                // Replaces the legend texts from init1 and SetText with plain phase names on both
                // charts.
                series3.LegendText = "L1";
                series4.LegendText = "L2";
                series5.LegendText = "L3";
                series6.LegendText = "L1";
                series7.LegendText = "L2";
                series8.LegendText = "L3";
                // Each DataBindXY call replaces the existing points of that series with the
                // dictionary's current contents.
                chartVoltages.Series[0].Points.DataBindXY(dataInstantVoltagePhase1.Keys, dataInstantVoltagePhase1.Values);
                chartVoltages.Series[1].Points.DataBindXY(dataInstantVoltagePhase2.Keys, dataInstantVoltagePhase2.Values);
                chartVoltages.Series[2].Points.DataBindXY(dataInstantVoltagePhase3.Keys, dataInstantVoltagePhase3.Values);


                chartCurrents.Series[0].Points.DataBindXY(dataInstantCurrentPhase1.Keys, dataInstantCurrentPhase1.Values);
                chartCurrents.Series[1].Points.DataBindXY(dataInstantCurrentPhase2.Keys, dataInstantCurrentPhase2.Values);
                chartCurrents.Series[2].Points.DataBindXY(dataInstantCurrentPhase3.Keys, dataInstantCurrentPhase3.Values);
            }
        }
        /// <summary>
        /// Reuses the same two charts: chartVoltages shows active power per phase and chartCurrents
        /// shows reactive power, so in this mode the chart names do not describe their content.
        /// </summary>
        private void radioButtonActiveReactive_CheckedChanged(object sender , EventArgs e)
        {
            if(radioButtonActiveReactive.Checked== true)
            {
                chartArea3.AxisY.Title = Language.getInstance().GetString("Active Power")+" [kVA]";
                chartArea2.AxisY.Title = Language.getInstance().GetString("Reactive Power")+" [var]";
                series3.LegendText = "L1";
                series4.LegendText = "L2";
                series5.LegendText = "L3";
                series6.LegendText = "L1";
                series7.LegendText = "L2";
                series8.LegendText = "L3";
                // 显示有功功率,无功功率
                chartVoltages.Series[0].Points.DataBindXY(dataInstantActivePhase1.Keys, dataInstantActivePhase1.Values);
                chartVoltages.Series[1].Points.DataBindXY(dataInstantActivePhase2.Keys, dataInstantActivePhase2.Values);
                chartVoltages.Series[2].Points.DataBindXY(dataInstantActivePhase3.Keys, dataInstantActivePhase3.Values);


                // The lower chart's series 0 to 2 take the reactive power data for phases 1 to 3.
                chartCurrents.Series[0].Points.DataBindXY(dataInstantReactivePhase1.Keys, dataInstantReactivePhase1.Values);
                chartCurrents.Series[1].Points.DataBindXY(dataInstantReactivePhase1.Keys, dataInstantReactivePhase2.Values);
                chartCurrents.Series[2].Points.DataBindXY(dataInstantReactivePhase1.Keys, dataInstantReactivePhase3.Values);               
            }
        }

        /// <summary>
        /// 设备对象
        /// </summary>
        private DeviceM01 _deviceM01;
        /// <summary>
        /// 日期时间对象
        /// </summary>
        private WrapperDateTime _wDateTime;
        /// <summary>
        /// The compensation dictionaries are created once in the constructor and never replaced.
        /// They are passed to FormStatisticsM01ReportSelection1 and read by the compensation radio
        /// handlers, with keys used as X labels.
        /// </summary>
        private Dictionary<string, float> dataImportInductiveRate;
        private Dictionary<string, float> dataImportCapacitiveRate;
        private Dictionary<string, float> dataImportActive;
        private Dictionary<string, float> dataImportInductive;
        private Dictionary<string, float> dataImportCapacitive;
        /// <summary>
        /// The per-phase instant-value dictionaries are shared with
        /// FormStatisticsM01ReportSelection2. The day buttons only clear and refill them, so every
        /// holder of a reference sees the same contents.
        /// </summary>
        private Dictionary<string, float> dataInstantVoltagePhase1;
        private Dictionary<string, float> dataInstantVoltagePhase2;
        private Dictionary<string, float> dataInstantVoltagePhase3;
        private Dictionary<string, float> dataInstantCurrentPhase1;
        private Dictionary<string, float> dataInstantCurrentPhase2;
        private Dictionary<string, float> dataInstantCurrentPhase3;
        private Dictionary<string, float> dataInstantActivePhase1;
        private Dictionary<string, float> dataInstantActivePhase2;
        private Dictionary<string, float> dataInstantActivePhase3;
        private Dictionary<string, float> dataInstantReactivePhase1;
        private Dictionary<string, float> dataInstantReactivePhase2;
        private Dictionary<string, float> dataInstantReactivePhase3;

        /// <summary>
        /// Opens the statistics of the M01 device of rdd0, titled with its description (rdd1); the
        /// window's texts are set in the given language.
        /// </summary>
        public FormStatisticsM01_2(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language)
        {
            // Only rdd0.Id is used to build the device; rdd1 supplies just the description in the
            // window title.
            _deviceM01 = new DeviceM01(rdd0.Id);
            _wDateTime = new WrapperDateTime();
            // Start and End both begin at the current time. The second report dialog receives this
            // same object, and the day buttons only shift it.
            _wDateTime.Start = _wDateTime.End = DateTime.Now;
            // All seventeen dictionaries are created here and never reassigned; the dialogs and
            // handlers share these instances.
            dataImportInductiveRate = new Dictionary<string, float>();
            dataImportCapacitiveRate = new Dictionary<string, float>();
            dataImportActive = new Dictionary<string, float>();
            dataImportInductive = new Dictionary<string, float>();
            dataImportCapacitive = new Dictionary<string, float>();
            dataInstantVoltagePhase1 = new Dictionary<string, float>();
            dataInstantVoltagePhase2 = new Dictionary<string, float>();
            dataInstantVoltagePhase3 = new Dictionary<string, float>();
            dataInstantCurrentPhase1 = new Dictionary<string, float>();
            dataInstantCurrentPhase2 = new Dictionary<string, float>();
            dataInstantCurrentPhase3 = new Dictionary<string, float>();
            dataInstantActivePhase1 = new Dictionary<string, float>();
            dataInstantActivePhase2 = new Dictionary<string, float>();
            dataInstantActivePhase3 = new Dictionary<string, float>();
            dataInstantReactivePhase1 = new Dictionary<string, float>();
            dataInstantReactivePhase2 = new Dictionary<string, float>();
            dataInstantReactivePhase3 = new Dictionary<string, float>();
            // InitializeComponent creates chart1, chartCurrents and chartVoltages, which init0 and
            // init1 then configure, so these three calls must stay in this order.
            InitializeComponent();
            init0();
            init1();
            // The given language is active only while SetText runs; the global setting is then
            // restored, so lookups in later handlers use SettingLanguage.Language.
            Language.getInstance().SetLanguage(language);
            SetText();
            Language.getInstance().SetLanguage(SettingLanguage.Language);
            // SetText has just translated labelTitle, so the caption is the translated title, " -
            // ", and the device description.
            this.Text = labelTitle.Text + " - " + rdd1.Description;
            // Sizes the grid columns once before any Resize event has occurred.
            Init_dataGridViewCompensation();
        }

        /// <summary>
        /// 添加日期至图像显示
        /// linkLabelCreateReport2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelCreateReport2_Click(object sender, System.EventArgs e)
        {          
            // The dialog gets the twelve instant-value dictionaries, the info label and _wDateTime
            // by reference. ShowDialog blocks until it closes.
            FormStatisticsM01ReportSelection2 formSelection = new FormStatisticsM01ReportSelection2(_deviceM01,this.labelReportInfo2,dataInstantVoltagePhase1,dataInstantVoltagePhase2,dataInstantVoltagePhase3,dataInstantCurrentPhase1,dataInstantCurrentPhase2,dataInstantCurrentPhase3,dataInstantActivePhase1,dataInstantActivePhase2,dataInstantActivePhase3,dataInstantReactivePhase1,dataInstantReactivePhase2,dataInstantReactivePhase3,_wDateTime);
            formSelection.ShowDialog();
            // Unchecking and then checking raises CheckedChanged with Checked true even if the
            // button was already selected, so radioButtonVoltageCurrent_CheckedChanged rebinds
            // both charts; voltage/current also becomes the shown mode after every report.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
            // Day navigation is shown only while _wDateTime is flagged as a daily report.
            panelDayIterator.Visible = _wDateTime.IsDailyReport;
        }
        /// <summary>
        /// buttonBack_Click
        /// 工作日向前一天查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Without a daily report, nothing is cleared, shifted or loaded.
            if (!_wDateTime.IsDailyReport)
                return;

            // clear data lists
            dataInstantVoltagePhase1.Clear();
            dataInstantVoltagePhase2.Clear() ;
            dataInstantVoltagePhase3.Clear() ;
            dataInstantCurrentPhase1.Clear() ;
            dataInstantCurrentPhase2.Clear();
            dataInstantCurrentPhase3.Clear();
            dataInstantActivePhase1.Clear();
            dataInstantActivePhase2.Clear();
            dataInstantActivePhase3.Clear();
            dataInstantReactivePhase1.Clear();
            dataInstantReactivePhase2.Clear();
            dataInstantReactivePhase3.Clear();
                
            // Both ends move by one day, so the span is kept; for example, 08:00 to 18:00 becomes
            // 08:00 to 18:00 of the previous day.
            _wDateTime.Start = _wDateTime.Start.AddDays(-1.0);
            _wDateTime.End = _wDateTime.End.AddDays(-1.0);

            // The "{0}" in the translated text is replaced with the new start date formatted as
            // yyyy-MM-dd.
            this.labelReportInfo2.Text = Language.getInstance().GetString("Measurements: {0}").Replace("{0}", _wDateTime.Start.ToString("yyyy-MM-dd"));


            // Database files are looked up per device and year using the start's year, so stepping
            // back from 1 January asks for the previous year's file.
            RecordDeviceDatabaseFile databaseFileRecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, _wDateTime.Start.Year);

            // On a missing file, the dictionaries are already cleared and the dates already
            // shifted, but the charts are not rebound.
            if (databaseFileRecord == null)
            {
                MessageBox.Show(Language.getInstance().GetString("No database was found for the selected device."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(databaseFileRecord);

            // Reads the records in the shifted Start to End range from the database just set on
            // the device.
            List<RecordInstantValuesM01> records = ((DatabaseDeviceM01)_deviceM01.DbDevice).TableInstantValues.GetRecords(_wDateTime.Start, _wDateTime.End);

            // A null result ends the handler before rebinding. An empty list continues, so the
            // charts are rebound with empty series.
            if (records == null)
                return ;

            foreach (RecordInstantValuesM01 record in records)
            {
                // Each record is converted inside its own try, so a failing record is logged and
                // the loop moves on. Adds made for that record before the failure stay, so the
                // dictionaries can end up with different lengths.
                try
                {
                    // Worked scaling: with Values32[1] = 10 and Values32[2] = 2300, voltageFactor
                    // is 10 × 0.1 = 1.0 and the phase 1 voltage is 2300 × 1.0 × 0.1 = 230.
                    float voltageFactor = record.Values32[1] * (float).1;
                    // currentFactor is Values32[0] unscaled. With Values32[0] = 5 and Values32[8]
                    // = 400, the phase 1 current is 400 × 5 × 0.001 = 2.
                    float currentFactor = record.Values32[0];
                    
                    // The key is the time of day only. Two records in the same second, or the same
                    // clock time on two days, make Add throw ArgumentException, which the catch
                    // below logs.
                    dataInstantVoltagePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[2] * voltageFactor * (float).1);
                    dataInstantVoltagePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[3] * voltageFactor * (float).1);
                    dataInstantVoltagePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[4] * voltageFactor * (float).1);
                    dataInstantCurrentPhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[8] * currentFactor * (float).001);
                    dataInstantCurrentPhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[9] * currentFactor * (float).001);
                    dataInstantCurrentPhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[10] * currentFactor * (float).001);
                    // Power values multiply both factors. With currentFactor 5, voltageFactor 1.0
                    // and Values32[11] = 1000, phase 1 active power is 1000 × 5 × 1.0 × 0.001 = 5.
                    dataInstantActivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[11] * currentFactor * voltageFactor * (float).001);
                    dataInstantActivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[12] * currentFactor * voltageFactor * (float).001);
                    dataInstantActivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[13] * currentFactor * voltageFactor * (float).001);
                    dataInstantReactivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[14] * currentFactor * voltageFactor * (float).001);
                    dataInstantReactivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[15] * currentFactor * voltageFactor * (float).001);   
                    dataInstantReactivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[16] * currentFactor * voltageFactor * (float).001);
                }
                catch (Exception ex)
                {
                    // Logs the device id, the fixed names "FormStatisticsM01" and
                    // "buttonBack_Click", and the exception message only.
                    Logger.getInstance().Error(_deviceM01.Info.rdd0.Id, "FormStatisticsM01", "buttonBack_Click", ex.Message);
                }
            }

            // Forces the voltage/current rebinding as linkLabelCreateReport2_Click does, which
            // also leaves power mode if it was selected.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }
        /// <summary>
        /// buttonNext_Click
        /// 工作日向后一天查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
			// buttonNext repeats buttonBack with a shift of +1 day. Any change to the loading,
			// keys or scaling must be made in both handlers.
			if (!_wDateTime.IsDailyReport)
                return;

            // clear data lists
            dataInstantVoltagePhase1.Clear();
            dataInstantVoltagePhase2.Clear() ;
            dataInstantVoltagePhase3.Clear() ;
            dataInstantCurrentPhase1.Clear() ;
            dataInstantCurrentPhase2.Clear();
            dataInstantCurrentPhase3.Clear();
            dataInstantActivePhase1.Clear();
            dataInstantActivePhase2.Clear();
            dataInstantActivePhase3.Clear();
            dataInstantReactivePhase1.Clear();
            dataInstantReactivePhase2.Clear();
            dataInstantReactivePhase3.Clear();
                
            // Shifts both ends forward by one day, keeping the span.
            _wDateTime.Start = _wDateTime.Start.AddDays(1.0);
            _wDateTime.End = _wDateTime.End.AddDays(1.0);

            this.labelReportInfo2.Text = Language.getInstance().GetString("Measurements: {0}").Replace("{0}", _wDateTime.Start.ToString("yyyy-MM-dd"));

            // Uses the new start's year, so stepping forward from 31 December asks for the next
            // year's database file.
            RecordDeviceDatabaseFile databaseFileRecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, _wDateTime.Start.Year);

            if (databaseFileRecord == null)
            {
                MessageBox.Show(Language.getInstance().GetString("No database was found for the selected device."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(databaseFileRecord);
            // Loads records for the new range from the database selected just above.
            List<RecordInstantValuesM01> records = ((DatabaseDeviceM01)_deviceM01.DbDevice).TableInstantValues.GetRecords(_wDateTime.Start, _wDateTime.End);
            if (records == null)
                return ;

            foreach (RecordInstantValuesM01 record in records)
            {
                try
                {
                    // Same scaling as in buttonBack_Click: Values32[1] × 0.1 is the voltage
                    // multiplier and Values32[0] is the current multiplier.
                    float voltageFactor = record.Values32[1] * (float).1;
                    float currentFactor = record.Values32[0];
                    
                    dataInstantVoltagePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[2] * voltageFactor * (float).1);
                    dataInstantVoltagePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[3] * voltageFactor * (float).1);
                    dataInstantVoltagePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[4] * voltageFactor * (float).1);
                    dataInstantCurrentPhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[8] * currentFactor * (float).001);
                    dataInstantCurrentPhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[9] * currentFactor * (float).001);
                    dataInstantCurrentPhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[10] * currentFactor * (float).001);
                    dataInstantActivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[11] * currentFactor * voltageFactor * (float).001);
                    dataInstantActivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[12] * currentFactor * voltageFactor * (float).001);
                    dataInstantActivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[13] * currentFactor * voltageFactor * (float).001);
                    dataInstantReactivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[14] * currentFactor * voltageFactor * (float).001);
                    dataInstantReactivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[15] * currentFactor * voltageFactor * (float).001);
                    dataInstantReactivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[16] * currentFactor * voltageFactor * (float).001);
                }
                catch (Exception ex)
                {
                    // Logged under the name "buttonNext_Click"; a failing record is skipped as in
                    // buttonBack_Click.
                    Logger.getInstance().Error(_deviceM01.Info.rdd0.Id, "FormStatisticsM01", "buttonNext_Click", ex.Message);
                }
            }

            // Rechecking forces radioButtonVoltageCurrent_CheckedChanged to rebind both charts to
            // the refilled dictionaries.
            radioButtonVoltageCurrent.Checked = false;
            radioButtonVoltageCurrent.Checked = true;
        }

        /// <summary>
        /// 设置窗口名及选项卡名
        /// </summary>
        private void SetText()
        {
            // Runs while the constructor's language is active, so every string fetched here is in
            // that language.
            this.labelTitle.Text                                = Language.getInstance().GetString("Measurements");
            this.tabPageCompensation.Text                       = Language.getInstance().GetString("Compensation");
            this.linkLabelCreateReport1.Text                    = Language.getInstance().GetString("Create Report");
            this.labelReportInfo1.Text                          = Language.getInstance().GetString("Choose time period to create measurements report");


            // The "Import: " prefix is fixed; only the two power names are translated.
            this.radioButtonImportInductiveCapacitiveRate.Text = "Import: " + Language.getInstance().GetString("inductive reactive power (Import)") + " / " + Language.getInstance().GetString("capacitive reactive power (Import)");
            this.radioButtonImportActiveInductiveCapacitive.Text = Language.getInstance().GetString("etw") + " / " + Language.getInstance().GetString("btw") + " / " + Language.getInstance().GetString("rtw");
            this.radioButton2D.Text = Language.getInstance().GetString("2D");
            this.radioButton3D.Text = Language.getInstance().GetString("3D");

            this.ColumnDescription.HeaderText = Language.getInstance().GetString("Description");
            // The three import column headers stay fixed and are not translated.
            this.ColumnImportActive.HeaderText = "Import";
            this.ColumnImportInductive.HeaderText = "Import";
            this.ColumnImportCapacitive.HeaderText = "Import";
            
            // These "Value" legends show until a handler sets the mode-specific texts.
            this.series0.LegendText = "Value";
            this.series1.LegendText = "Value";
            this.series2.LegendText = "Value";

            


            this.tabPageMeasuremnets.Text = Language.getInstance().GetString("Measuremnets");
            this.linkLabelCreateReport2.Text = Language.getInstance().GetString("Create Report");
            this.labelReportInfo2.Text = Language.getInstance().GetString("Choose a day with more then 30 minutes of work");
            
            // Both measurement button captions join two translated words with " / ".
            this.radioButtonVoltageCurrent.Text = Language.getInstance().GetString("Voltage") + " / " + Language.getInstance().GetString("Current");
            this.radioButtonActiveReactive.Text = Language.getInstance().GetString("Active Power") + " / " + Language.getInstance().GetString("Reactive Power");


            this.linkLabelDocumentReport.Text = Language.getInstance().GetString("Report");
            // Like the compensation series, the measurement legends read "Value" until a mode
            // handler replaces them with "L1" to "L3".
            this.series3.LegendText = "Value";
            this.series4.LegendText = "Value";
            this.series5.LegendText = "Value";
            this.series6.LegendText = "Value";
            this.series7.LegendText = "Value";
            this.series8.LegendText = "Value";            

        }
        /// <summary>
        /// Last mouse position over chartVoltages; it is null until the first move and is used to
        /// ignore repeated events at the same point.
        /// </summary>
        private Point? prevPositionVoltages = null;
        /// <summary>
        /// One tooltip per chart, created with the form and disposed in Dispose.
        /// </summary>
        private readonly ToolTip tooltipVoltages = new ToolTip();
        private void chartVoltages_MouseMove(object sender, MouseEventArgs e)
        {
            Point? prevPosition = prevPositionVoltages;
            ToolTip tooltip = tooltipVoltages;
            Point curPos = e.Location;

            // MouseMove can repeat without the pointer moving; returning early keeps the visible
            // tooltip instead of removing and re-showing it.
            if (prevPosition.HasValue && curPos == prevPosition.Value)
                return;
            else
            {
                // Any shown tip is removed first, so moving off a data point hides it.
                tooltip.RemoveAll();
                prevPositionVoltages = curPos;
                // HitTest is limited to data points at the cursor. Only results that are DataPoint
                // hits and carry a DataPoint object lead to a tooltip.
                var results = chartVoltages.HitTest(curPos.X, curPos.Y, false,
                    ChartElementType.DataPoint);
                foreach (var result in results)
                {
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        var prop = result.Object as DataPoint;
                        if (prop != null)
                        {
                            var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                            // Create story for the tooltip. 

                            string time = prop.AxisLabel;
                            // The tooltip lines are the point's legend text, its axis label (the
                            // key text bound as X), and its first Y value.
                            string dataValue = prop.LegendText;
                            string value = prop.YValues[0].ToString();
                            var yValueInPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);

                            // Shown 15 pixels above the cursor for 1000 ms. With several hits,
                            // each Show replaces the previous one, so the last one wins.
                            tooltip.Show(dataValue + Environment.NewLine + time + Environment.NewLine + string.Format("Value: {0}", value), this.chartVoltages,
                                               curPos.X, curPos.Y - 15, 1000);
                        }
                    }
                } 
            }
        }
        /// <summary>
        /// Counterpart state for chartCurrents, kept separate so moves over one chart do not affect
        /// the other's tooltip.
        /// </summary>
        private Point? prevPositionCurrents = null;
        private readonly ToolTip tooltipCurrents = new ToolTip();
        /// <summary>
        /// Same logic as chartVoltages_MouseMove, using chartCurrents, prevPositionCurrents and
        /// tooltipCurrents.
        /// </summary>
        private void chartCurrents_MouseMove(object sender, MouseEventArgs e)
        {
            Point? prevPosition = prevPositionCurrents;
            ToolTip tooltip = tooltipCurrents;
            Point curPos = e.Location;

            if (prevPosition.HasValue && curPos == prevPosition.Value)
                return;
            else
            {
                tooltip.RemoveAll();
                prevPositionCurrents = curPos;
                var results = chartCurrents.HitTest(curPos.X, curPos.Y, false,
                    ChartElementType.DataPoint);
                foreach (var result in results)
                {
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        var prop = result.Object as DataPoint;
                        if (prop != null)
                        {
                            var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                            // Create story for the tooltip. 

                            string time = prop.AxisLabel;
                            string dataValue = prop.LegendText;
                            string value = prop.YValues[0].ToString();
                            var yValueInPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);

                            tooltip.Show(dataValue + Environment.NewLine + time + Environment.NewLine + string.Format("Value: {0}", value), this.chartCurrents,
                                               curPos.X, curPos.Y - 15, 1000);
                        }
                    }
                } 
            }
        }
    }
}
