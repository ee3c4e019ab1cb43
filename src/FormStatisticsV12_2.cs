/*
 * Shows statistics for one V12 device in a four-tab window: compensation, per-phase measurements,
 * alarms and compensator steps. Each tab's report link opens a modal selection dialog that
 * receives this form's dictionaries, grids, labels or the shared _wDateTime range and fills them.
 * After the dialog closes, the form rebinds its charts by setting radio buttons, whose
 * CheckedChanged handlers bind dictionary keys as X labels and values as Y values. _wDateTime is
 * shared by the measurement, alarm and steps tabs, so the document report and the day arrows use
 * whichever range was written last. The constructor has to run InitializeComponent before
 * init0/init1 and the alarm helper, because those use the charts and check boxes it creates. Grid
 * column widths are recomputed on resize, on tab entry and after each fill by dividing the grid
 * width evenly.
 */
namespace Norvavan.Tracking {
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Linq;
   using System.Text;
   using System.Windows.Forms;
   using System.Windows.Forms.DataVisualization.Charting;
   
   
   /// <summary>
   /// Chart data lives in the dictionary fields below, each mapping a text X label to a float. The
   /// dialogs and the day arrows clear and refill these same instances, and the radio handlers bind
   /// the charts from them.
   /// </summary>
   public class FormStatisticsV12_2 : System.Windows.Forms.Form
   {
      /// <summary>
      /// Chart parts for chart1 on the compensation tab, built in init0. The two view handlers
      /// change the type, legend and points of series0-series2, and the 2D/3D buttons toggle the 3D
      /// style of chartArea1.
      /// </summary>
      private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
      private System.Windows.Forms.DataVisualization.Charting.Legend legend1;
      private System.Windows.Forms.DataVisualization.Charting.Series series0;
      private System.Windows.Forms.DataVisualization.Charting.Series series1;
      private System.Windows.Forms.DataVisualization.Charting.Series series2;
      /// <summary>
      /// chartArea2, legend2 and series3-series5 belong to chartCurrents (the lower chart);
      /// chartArea3, legend3 and series6-series8 belong to chartVoltages (the upper chart). All are
      /// built in init1, so chartArea3 titles the upper chart and chartArea2 the lower one.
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
      /// Device whose database every query on this form reads. Its DbDevice is cast to
      /// DatabaseDeviceV12 for table access, and the day arrows switch it to another database file.
      /// </summary>
      private DeviceV12 _deviceV12;
      /// <summary>
      /// Helper that loads and filters alarms. It is given this form and the two groups of alarm
      /// check boxes, and it writes into the public alarm grids.
      /// </summary>
      private OperationsFormStatisticsV12AlarmDataGridViews _operationAlarmDGV;
      /// <summary>
      /// Date range shared by the measurement, alarm and steps dialogs. The document report link
      /// and the day arrows read it, so the dialog that ran last decides the range they see.
      /// </summary>
      private WrapperDateTime _wDateTime;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.SplitContainer splitContainerLayer1;
      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.TabControl tabControlStatistics;
      private System.Windows.Forms.TabPage tabPageCompensation;
      private System.Windows.Forms.SplitContainer splitContainerLayer2;
      private System.Windows.Forms.Label labelReportInfo1;
      private System.Windows.Forms.LinkLabel linkLabelCreateReport1;
      private System.Windows.Forms.SplitContainer splitContainerLayer3;
      private System.Windows.Forms.DataGridView dataGridViewCompensation;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnActive;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInductive;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCapacitive;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInductivePercentage;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCapacitivePercentage;
      private System.Windows.Forms.SplitContainer splitContainerLayer4;
      private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
      private System.Windows.Forms.RadioButton radioButtonInductiveCapacitiveRate;
      private System.Windows.Forms.RadioButton radioButtonActiveInductiveCapacitive;
      private System.Windows.Forms.TabPage tabPageMeasuremnets;
      private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer2;
      private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer3;
      private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer4;
      private System.Windows.Forms.DataVisualization.Charting.Chart chartVoltages;
      private System.Windows.Forms.DataVisualization.Charting.Chart chartCurrents;
      private System.Windows.Forms.LinkLabel linkLabelDocumentReport;
      private System.Windows.Forms.RadioButton radioButtonVoltageCurrent;
      private System.Windows.Forms.RadioButton radioButtonActiveReactivePower;
      private System.Windows.Forms.TabPage tabPageAlarms;
      private System.Windows.Forms.SplitContainer splitContainerTabPage3Layer2;
      private System.Windows.Forms.Label labelReportInfo3;
      private System.Windows.Forms.LinkLabel linkLabelCreateReport3;
      private System.Windows.Forms.SplitContainer splitContainerTabPage3Layer3;
      private System.Windows.Forms.SplitContainer splitContainerTabPage3Layer5;
      private System.Windows.Forms.Panel panelGlobalAlarms;
      private System.Windows.Forms.Panel panelPhaseAlarms;
      public System.Windows.Forms.CheckBox checkBoxMissingPhase;
      public System.Windows.Forms.CheckBox checkBoxOverVoltage;
      public System.Windows.Forms.RadioButton radioButtonPhaseAlarms;
      public System.Windows.Forms.RadioButton radioButtonGlobalAlarms;
      private System.Windows.Forms.SplitContainer splitContainerTabPage3Layer4;
      public System.Windows.Forms.DataGridView dataGridViewAlarms;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarmDate;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhase;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarmType;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarmIndex;
      public System.Windows.Forms.DataGridView dataGridViewAlarmDetails;
      private System.Windows.Forms.TabPage tabPageSteps;
      private System.Windows.Forms.SplitContainer splitContainerTabPage4Layer2;
      private System.Windows.Forms.Label labelReportInfo4;
      private System.Windows.Forms.LinkLabel linkLabelCreateReport4;
      private System.Windows.Forms.SplitContainer splitContainerTabPage4Layer3;
      public System.Windows.Forms.DataVisualization.Charting.Chart chartSteps;
      public System.Windows.Forms.CheckBox checkBoxTotalOverCompensation;
      public System.Windows.Forms.CheckBox checkBoxSystemError;
      public System.Windows.Forms.CheckBox checkBoxOverHeatBit;
      public System.Windows.Forms.CheckBox checkBoxTotalUnderCompensation;
      public System.Windows.Forms.CheckBox checkBoxPhaseUnderCompensation;
      public System.Windows.Forms.CheckBox checkBoxPhaseOverCompensation;
      public System.Windows.Forms.CheckBox checkBoxPhaseMissingPhase;
      public System.Windows.Forms.CheckBox checkBoxPhaseOverCurrent;
      public System.Windows.Forms.CheckBox checkBoxPhaseUnderVoltage;
      public System.Windows.Forms.CheckBox checkBoxPhaseOverVoltage;
      public System.Windows.Forms.DataGridView dataGridViewSteps;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateTime;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStep;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhase1;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhase2;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhase3;
      private System.Windows.Forms.SplitContainer splitContainerLayer5;
      private System.Windows.Forms.Label labelReportInfo2;
      private System.Windows.Forms.LinkLabel linkLabelCreateReport2;
      private System.Windows.Forms.Panel panelDayIterator;
      private System.Windows.Forms.Button buttonBack;
      private System.Windows.Forms.Button buttonNext;
      private System.Windows.Forms.SplitContainer splitContainerLayer6;
      private System.Windows.Forms.RadioButton radioButton3D;
      private System.Windows.Forms.RadioButton radioButton2D;
      private System.Windows.Forms.SplitContainer splitContainer1;
      public System.Windows.Forms.Label labelReportInfoAlarmDetail;
      /// <summary>
      /// Compensation-tab series. The first report dialog receives these exact instances, and the
      /// two chart1 view handlers bind from them.
      /// </summary>
      private System.Collections.Generic.Dictionary<string, float> dataInductiveRate;
      private System.Collections.Generic.Dictionary<string, float> dataCapacitiveRate;
      private System.Collections.Generic.Dictionary<string, float> dataActive, dataInductive, dataCapacitive;
      // datos medidos
      private System.Collections.Generic.Dictionary<string, float> dataVoltagePhase1, dataVoltagePhase2, dataVoltagePhase3;
      /// <summary>
      /// Measurement-tab series, one per phase and quantity. When the day arrows load them they are
      /// keyed by time as dd.MM.yyyy HH:mm, all twelve get the same keys, and they are always
      /// cleared together.
      /// </summary>
      private System.Collections.Generic.Dictionary<string, float> dataCurrentPhase1, dataCurrentPhase2, dataCurrentPhase3;
      private System.Collections.Generic.Dictionary<string, float> dataActivePhase1, dataActivePhase2, dataActivePhase3;
      private System.Collections.Generic.Dictionary<string, float> dataReactivePhase1, dataReactivePhase2, dataReactivePhase3;
      /// <summary>
      /// One tooltip per measurement chart, created once with the form rather than on each mouse
      /// move. They are not in components, so Dispose releases them itself.
      /// </summary>
      private readonly ToolTip infoTtVoltages = new ToolTip(), infoTtCurrents = new ToolTip();
      /// <summary>
      /// Range copied after the steps dialog closes. A later dialog on another tab that rewrites
      /// _wDateTime therefore does not change which step records a double-click loads.
      /// </summary>
      private DateTime _stepsStart, _stepsEnd;

      /// <summary>
      /// Opens the statistics of the V12 device of rdd0, titled with its description (rdd1); the
      /// window's texts are set in the given language.
      /// </summary>
      public FormStatisticsV12_2(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language) {
         // The device is identified only by rdd0.Id; rdd1 supplies nothing but the title suffix.
         _deviceV12 = new DeviceV12(rdd0.Id);
         _wDateTime = new WrapperDateTime();
         // Start equals End, so every Start < End test (alarm refill, document report) stays false
         // until a dialog sets a real range.
         _wDateTime.Start = _wDateTime.End = DateTime.Now;
         // Every dictionary is created once here and later only cleared in place, never replaced,
         // because the dialogs and handlers work on these exact instances.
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
         // This must come before init0, init1 and the alarm helper. Those use chart1,
         // chartCurrents, chartVoltages and the check boxes, which exist only after this call;
         // calling them earlier throws a NullReferenceException.
         InitializeComponent();
         init0();
         init1();
         // The alarm check boxes go in two arrays: six phase boxes and four global boxes, each
         // group in a fixed order. checkBoxMissingPhase and checkBoxOverVoltage are in neither
         // array.
         _operationAlarmDGV = new OperationsFormStatisticsV12AlarmDataGridViews(this, _deviceV12,
            new CheckBox[] { checkBoxPhaseOverVoltage, checkBoxPhaseUnderVoltage, checkBoxPhaseOverCurrent,
                             checkBoxPhaseOverCompensation, checkBoxPhaseUnderCompensation, checkBoxPhaseMissingPhase },
            new CheckBox[] { checkBoxTotalOverCompensation, checkBoxTotalUnderCompensation, checkBoxSystemError, checkBoxOverHeatBit });
         // The requested language is active only while SetText runs. It is then set back to
         // SettingLanguage.Language, so later lookups elsewhere use the user's setting again.
         Language.getInstance().SetLanguage(language);
         SetText();
         Language.getInstance().SetLanguage(SettingLanguage.Language);
         // This reads the translated title text, so it has to come after SetText.
         this.Text = labelTitle.Text + " - " + rdd1.Description;
         // Runs once here; the resize handler does not recompute this grid's widths, only the
         // alarm, detail and steps grids.
         Init_dataGridViewCompensation();
      }

      /// <summary>
      /// Disposes the designer container if one exists, then the two tooltips, then the base form.
      /// The tooltips are disposed only when d is true, the managed-dispose path.
      /// </summary>
      protected override void Dispose(bool d) {
         if (d && (this.components != null)) {
            this.components.Dispose();
         }
         if (d) {
            this.infoTtVoltages.Dispose();
            this.infoTtCurrents.Dispose();
         }
         base.Dispose(d);
      }

      /// <summary>
      /// Builds the only chart area, the legend and three line series of chart1, which
      /// InitializeComponent creates without any area. The names "ChartArea1" and "Legend1" are
      /// what each series and the legend point to, so they must match.
      /// </summary>
      private void init0()
      {
         this.chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         this.legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         this.series0 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
         // 
         // chartArea1
         // 
         this.chartArea1.CursorX.IsUserEnabled = true;
         // User cursors and range selection are turned on for both axes, so the user can pick a
         // range on the X and Y axes by dragging.
         this.chartArea1.CursorX.IsUserSelectionEnabled = true;
         this.chartArea1.CursorY.IsUserEnabled = true;
         this.chartArea1.CursorY.IsUserSelectionEnabled = true;
         this.chartArea1.BackColor = System.Drawing.Color.Transparent;
         // A variable interval count, auto-fit labels and staggered labels keep long text X labels
         // readable when there are many points.
         this.chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
         this.chartArea1.AxisX.IsLabelAutoFit = true;
         this.chartArea1.AxisX.IsMarginVisible = false;
         this.chartArea1.AxisX.LabelStyle.IsStaggered = true;
         this.chartArea1.Name = "ChartArea1";
         // The area is added before the legend and series that name it.
         this.chart1.ChartAreas.Add(this.chartArea1);
         // 
         // legend1
         // 
         this.legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Right;
         this.legend1.Name = "Legend1";
         this.legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
         this.legend1.BackColor = System.Drawing.Color.Transparent;
         // The legend is docked inside ChartArea1, on the right, in the tall table style.
         this.legend1.DockedToChartArea = "ChartArea1";
         this.chart1.Legends.Add(this.legend1);
         // 
         // chart1
         // 
         this.chart1.Location = new System.Drawing.Point(6, 12);
         this.chart1.Name = "chart1";
         // 
         // series0
         // 
         this.series0.ChartArea = "ChartArea1";
         this.series0.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series0.Legend = "Legend1";
         // These legend texts are placeholders; SetText and the view handlers overwrite them.
         this.series0.LegendText = "Fase: 1";
         this.series0.Name = "Series1";
         // 
         // series1
         // 
         this.series1.ChartArea = "ChartArea1";
         this.series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series1.Legend = "Legend1";
         this.series1.LegendText = "Fase: 2";
         this.series1.Name = "Series2";
         // 
         // series2
         // 
         this.series2.ChartArea = "ChartArea1";
         this.series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series2.Legend = "Legend1";
         this.series2.LegendText = "Fase: 3";
         this.series2.Name = "Series3";
         // 
         this.chart1.Series.Add(this.series0);
         this.chart1.Series.Add(this.series1);
         this.chart1.Series.Add(this.series2);
         this.chart1.Size = new System.Drawing.Size(867, 209);
         this.chart1.TabIndex = 2;
         this.chart1.Text = "chart1";
      }
      /// <summary>
      /// Builds chartCurrents (series3-series5) and chartVoltages (series6-series8) the same way
      /// init0 builds chart1. Both areas are named "ChartArea1" and both legends "Legend1", since
      /// these names only need to be unique within one chart.
      /// </summary>
      private void init1()
      {
         this.chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         this.legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         this.series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
         // 
         // chartArea2
         // 
         this.chartArea2.CursorX.IsUserEnabled = true;
         this.chartArea2.CursorX.IsUserSelectionEnabled = true;
         this.chartArea2.CursorY.IsUserEnabled = true;
         this.chartArea2.CursorY.IsUserSelectionEnabled = true;
         this.chartArea2.BackColor = System.Drawing.Color.Transparent;
         this.chartArea2.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
         this.chartArea2.AxisX.IsLabelAutoFit = true;
         this.chartArea2.AxisX.IsMarginVisible = false;
         this.chartArea2.AxisX.LabelStyle.IsStaggered = true;
         this.chartArea2.Name = "ChartArea1";
         this.chartCurrents.ChartAreas.Add(this.chartArea2);
         // 
         // legend2
         // 
         this.legend2.Name = "Legend1";
         this.legend2.BackColor = System.Drawing.Color.Transparent;
         this.legend2.DockedToChartArea = "ChartArea1";
         this.chartCurrents.Legends.Add(this.legend2);
         // 
         // chartCurrents
         // 
         this.chartCurrents.Location = new System.Drawing.Point(6, 17);
         this.chartCurrents.Name = "chartCurrents";
         // 
         // series3
         // 
         this.series3.ChartArea = "ChartArea1";
         this.series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series3.Legend = "Legend1";
         this.series3.LegendText = "Fase: 1";
         this.series3.Name = "Series2";
         // 
         // series4
         // 
         this.series4.ChartArea = "ChartArea1";
         this.series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series4.Legend = "Legend1";
         this.series4.LegendText = "Fase: 2";
         this.series4.Name = "Series3";
         // 
         // series5
         // 
         this.series5.ChartArea = "ChartArea1";
         this.series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series5.Legend = "Legend1";
         this.series5.LegendText = "Fase: 3";
         this.series5.Name = "Series4";
         // 
         this.chartCurrents.Series.Add(this.series3);
         this.chartCurrents.Series.Add(this.series4);
         this.chartCurrents.Series.Add(this.series5);
         this.chartCurrents.Size = new System.Drawing.Size(867, 250);
         this.chartCurrents.TabIndex = 0;
         this.chartCurrents.Text = "chart1";
         this.chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         this.legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         this.series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
         this.series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
         // 
         // chartArea3
         // 
         this.chartArea3.CursorX.IsUserEnabled = true;
         this.chartArea3.CursorX.IsUserSelectionEnabled = true;
         this.chartArea3.CursorY.IsUserEnabled = true;
         this.chartArea3.CursorY.IsUserSelectionEnabled = true;
         this.chartArea3.BackColor = System.Drawing.Color.Transparent;
         this.chartArea3.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
         this.chartArea3.AxisX.IsLabelAutoFit = true;
         this.chartArea3.AxisX.IsMarginVisible = false;
         this.chartArea3.AxisX.LabelStyle.IsStaggered = true;
         this.chartArea3.Name = "ChartArea1";
         this.chartVoltages.ChartAreas.Add(this.chartArea3);
         // 
         // legend3
         // 
         this.legend3.Name = "Legend1";
         this.legend3.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
         this.legend3.BackColor = System.Drawing.Color.Transparent;
         this.legend3.DockedToChartArea = "ChartArea1";
         this.chartVoltages.Legends.Add(this.legend3);
         // 
         // chartVoltages
         // 
         this.chartVoltages.Location = new System.Drawing.Point(6, 17);
         this.chartVoltages.Name = "chartVoltages";
         // 
         // series6
         // 
         this.series6.ChartArea = "ChartArea1";
         this.series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series6.Legend = "Legend1";
         this.series6.LegendText = "Fase: 1";
         this.series6.Name = "Series2";
         // 
         // series7
         // 
         this.series7.ChartArea = "ChartArea1";
         this.series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series7.Legend = "Legend1";
         this.series7.LegendText = "Fase: 2";
         this.series7.Name = "Series3";
         // 
         // series8
         // 
         this.series8.ChartArea = "ChartArea1";
         this.series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         this.series8.Legend = "Legend1";
         this.series8.LegendText = "Fase: 3";
         this.series8.Name = "Series4";
         // 
         this.chartVoltages.Series.Add(this.series6);
         this.chartVoltages.Series.Add(this.series7);
         this.chartVoltages.Series.Add(this.series8);
         this.chartVoltages.Size = new System.Drawing.Size(867, 250);
         this.chartVoltages.TabIndex = 0;
         this.chartVoltages.Text = "chart1";
      }

      /// <summary>
      /// Designer layout: nested split containers for each tab, plus grids, charts, check boxes and
      /// event wiring. The locals chartArea1, legend1 and series1-series3 hide the fields with the
      /// same names and go only to chartSteps; the fields are filled later by init0.
      /// radioButtonInductiveCapacitiveRate is set to Checked before its handler is attached, so no
      /// view handler runs during construction. panelDayIterator starts hidden. Every alarm check
      /// box except checkBoxMissingPhase and checkBoxOverVoltage is wired to
      /// checkBoxChangeAlarm_CheckedChanged.
      /// </summary>
      private void InitializeComponent() {
         System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
         System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
         System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
         System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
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
         this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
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
         this.chartVoltages = new System.Windows.Forms.DataVisualization.Charting.Chart();
         this.chartCurrents = new System.Windows.Forms.DataVisualization.Charting.Chart();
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
         this.checkBoxTotalOverCompensation = new System.Windows.Forms.CheckBox();
         this.checkBoxSystemError = new System.Windows.Forms.CheckBox();
         this.checkBoxOverHeatBit = new System.Windows.Forms.CheckBox();
         this.checkBoxTotalUnderCompensation = new System.Windows.Forms.CheckBox();
         this.panelPhaseAlarms = new System.Windows.Forms.Panel();
         this.checkBoxPhaseUnderCompensation = new System.Windows.Forms.CheckBox();
         this.checkBoxPhaseOverCompensation = new System.Windows.Forms.CheckBox();
         this.checkBoxPhaseMissingPhase = new System.Windows.Forms.CheckBox();
         this.checkBoxPhaseOverCurrent = new System.Windows.Forms.CheckBox();
         this.checkBoxPhaseUnderVoltage = new System.Windows.Forms.CheckBox();
         this.checkBoxPhaseOverVoltage = new System.Windows.Forms.CheckBox();
         this.checkBoxMissingPhase = new System.Windows.Forms.CheckBox();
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
         this.chartSteps = new System.Windows.Forms.DataVisualization.Charting.Chart();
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
         this.splitContainerLayer1.Panel1.BackgroundImage = Norvavan.Tracking.Properties.Resources.backgroundtop;
         this.splitContainerLayer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.splitContainerLayer1.Panel1.Controls.Add(this.labelTitle);
         // 
         // splitContainerLayer1.Panel2
         // 
         this.splitContainerLayer1.Panel2.Controls.Add(this.tabControlStatistics);
         this.splitContainerLayer1.Size = new System.Drawing.Size(776, 517);
         this.splitContainerLayer1.SplitterDistance = 53;
         this.splitContainerLayer1.SplitterWidth = 1;
         this.splitContainerLayer1.TabIndex = 1;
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
         this.labelTitle.Text = "Statistics";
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
         this.tabPageCompensation.Text = "Compensation";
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
         this.labelReportInfo1.Text = "Report Info ";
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
         this.splitContainerLayer3.Size = new System.Drawing.Size(762, 387);
         this.splitContainerLayer3.SplitterDistance = 185;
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
         this.dataGridViewCompensation.Size = new System.Drawing.Size(762, 185);
         this.dataGridViewCompensation.TabIndex = 2;
         // 
         // ColumnDescription
         // 
         this.ColumnDescription.HeaderText = "Description";
         this.ColumnDescription.Name = "ColumnDescription";
         this.ColumnDescription.ReadOnly = true;
         this.ColumnDescription.Width = 56;
         // 
         // ColumnActive
         // 
         this.ColumnActive.HeaderText = "Active";
         this.ColumnActive.Name = "ColumnActive";
         this.ColumnActive.ReadOnly = true;
         this.ColumnActive.Width = 129;
         // 
         // ColumnInductive
         // 
         this.ColumnInductive.HeaderText = "Inductive (kVARLi)";
         this.ColumnInductive.Name = "ColumnInductive";
         this.ColumnInductive.ReadOnly = true;
         this.ColumnInductive.Width = 137;
         // 
         // ColumnCapacitive
         // 
         this.ColumnCapacitive.HeaderText = "Capacitive (kVARLc)";
         this.ColumnCapacitive.Name = "ColumnCapacitive";
         this.ColumnCapacitive.ReadOnly = true;
         this.ColumnCapacitive.Width = 138;
         // 
         // ColumnInductivePercentage
         // 
         this.ColumnInductivePercentage.HeaderText = "Inductive (%)";
         this.ColumnInductivePercentage.Name = "ColumnInductivePercentage";
         this.ColumnInductivePercentage.ReadOnly = true;
         this.ColumnInductivePercentage.Width = 104;
         // 
         // ColumnCapacitivePercentage
         // 
         this.ColumnCapacitivePercentage.HeaderText = "Capacitive (%)";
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
         this.splitContainerLayer4.Size = new System.Drawing.Size(762, 201);
         this.splitContainerLayer4.SplitterDistance = 175;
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
         this.chart1.Size = new System.Drawing.Size(762, 175);
         this.chart1.TabIndex = 1;
         // 
         // splitContainerLayer6
         // 
         this.splitContainerLayer6.Dock = System.Windows.Forms.DockStyle.Fill;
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
         this.splitContainerLayer6.SplitterDistance = 638;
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
         this.radioButtonInductiveCapacitiveRate.Text = "Inductive/Capacitive rate";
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
         this.radioButtonActiveInductiveCapacitive.Text = "Active/Inductive/Capacitive";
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
         this.splitContainerTabPage2Layer2.Size = new System.Drawing.Size(762, 431);
         this.splitContainerTabPage2Layer2.SplitterDistance = 49;
         this.splitContainerTabPage2Layer2.SplitterWidth = 1;
         this.splitContainerTabPage2Layer2.TabIndex = 0;
         // 
         // splitContainerLayer5
         // 
         this.splitContainerLayer5.Dock = System.Windows.Forms.DockStyle.Fill;
         this.splitContainerLayer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
         this.splitContainerLayer5.IsSplitterFixed = true;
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
         this.splitContainerLayer5.SplitterDistance = 685;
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
         this.labelReportInfo2.Text = "Report Info ";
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
         this.panelDayIterator.Size = new System.Drawing.Size(76, 49);
         this.panelDayIterator.TabIndex = 1;
         this.panelDayIterator.Visible = false;
         // 
         // buttonBack
         // 
         this.buttonBack.BackgroundImage = Norvavan.Tracking.Properties.Resources.leftArrow;
         this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.buttonBack.Location = new System.Drawing.Point(16, 16);
         this.buttonBack.Name = "buttonBack";
         this.buttonBack.Size = new System.Drawing.Size(26, 18);
         this.buttonBack.TabIndex = 3;
         this.buttonBack.UseVisualStyleBackColor = true;
         this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
         // 
         // buttonNext
         // 
         this.buttonNext.BackgroundImage = Norvavan.Tracking.Properties.Resources.rightArrow;
         this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.buttonNext.Location = new System.Drawing.Point(44, 16);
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
         this.splitContainerTabPage2Layer4.SplitterDistance = 179;
         this.splitContainerTabPage2Layer4.SplitterWidth = 1;
         this.splitContainerTabPage2Layer4.TabIndex = 0;
         // 
         // chartVoltages
         // 
         this.chartVoltages.BackColor = System.Drawing.Color.Transparent;
         this.chartVoltages.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
         this.chartVoltages.Dock = System.Windows.Forms.DockStyle.Fill;
         this.chartVoltages.Location = new System.Drawing.Point(0, 0);
         this.chartVoltages.Name = "chartVoltages";
         this.chartVoltages.Size = new System.Drawing.Size(762, 179);
         this.chartVoltages.TabIndex = 1;
         this.chartVoltages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartVoltages_MouseMove);
         // 
         // chartCurrents
         // 
         this.chartCurrents.BackColor = System.Drawing.Color.Transparent;
         this.chartCurrents.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
         this.chartCurrents.Dock = System.Windows.Forms.DockStyle.Fill;
         this.chartCurrents.Location = new System.Drawing.Point(0, 0);
         this.chartCurrents.Name = "chartCurrents";
         this.chartCurrents.Size = new System.Drawing.Size(762, 175);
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
         this.linkLabelDocumentReport.Text = "Report";
         this.linkLabelDocumentReport.Click += new System.EventHandler(this.linkLabelDocumentReport_Click);
         // 
         // radioButtonVoltageCurrent
         // 
         this.radioButtonVoltageCurrent.AutoSize = true;
         this.radioButtonVoltageCurrent.Location = new System.Drawing.Point(262, 4);
         this.radioButtonVoltageCurrent.Name = "radioButtonVoltageCurrent";
         this.radioButtonVoltageCurrent.Size = new System.Drawing.Size(88, 17);
         this.radioButtonVoltageCurrent.TabIndex = 10;
         this.radioButtonVoltageCurrent.TabStop = true;
         this.radioButtonVoltageCurrent.Text = "Voltage/Current";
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
         this.radioButtonActiveReactivePower.Text = "Active/Reactive Power";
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
         this.tabPageAlarms.Text = "Alarms";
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
         this.labelReportInfo3.Text = "Report Info ";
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
         this.linkLabelCreateReport3.Text = "Create Report";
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
         this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalOverCompensation);
         this.panelGlobalAlarms.Controls.Add(this.checkBoxSystemError);
         this.panelGlobalAlarms.Controls.Add(this.checkBoxOverHeatBit);
         this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalUnderCompensation);
         this.panelGlobalAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelGlobalAlarms.Location = new System.Drawing.Point(0, 0);
         this.panelGlobalAlarms.Name = "panelGlobalAlarms";
         this.panelGlobalAlarms.Size = new System.Drawing.Size(561, 72);
         this.panelGlobalAlarms.TabIndex = 6;
         // 
         // checkBoxTotalOverCompensation
         // 
         this.checkBoxTotalOverCompensation.AutoSize = true;
         this.checkBoxTotalOverCompensation.Checked = true;
         this.checkBoxTotalOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxTotalOverCompensation.Location = new System.Drawing.Point(8, 8);
         this.checkBoxTotalOverCompensation.Name = "checkBoxTotalOverCompensation";
         this.checkBoxTotalOverCompensation.Size = new System.Drawing.Size(115, 17);
         this.checkBoxTotalOverCompensation.TabIndex = 7;
         this.checkBoxTotalOverCompensation.Text = "Total Overcompensation";
         this.checkBoxTotalOverCompensation.UseVisualStyleBackColor = true;
         this.checkBoxTotalOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxSystemError
         // 
         this.checkBoxSystemError.AutoSize = true;
         this.checkBoxSystemError.Checked = true;
         this.checkBoxSystemError.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxSystemError.Location = new System.Drawing.Point(180, 8);
         this.checkBoxSystemError.Name = "checkBoxSystemError";
         this.checkBoxSystemError.Size = new System.Drawing.Size(90, 17);
         this.checkBoxSystemError.TabIndex = 9;
         this.checkBoxSystemError.Text = "System Error";
         this.checkBoxSystemError.UseVisualStyleBackColor = true;
         this.checkBoxSystemError.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxOverHeatBit
         // 
         this.checkBoxOverHeatBit.AutoSize = true;
         this.checkBoxOverHeatBit.Checked = true;
         this.checkBoxOverHeatBit.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxOverHeatBit.Location = new System.Drawing.Point(179, 31);
         this.checkBoxOverHeatBit.Name = "checkBoxOverHeatBit";
         this.checkBoxOverHeatBit.Size = new System.Drawing.Size(85, 17);
         this.checkBoxOverHeatBit.TabIndex = 10;
         this.checkBoxOverHeatBit.Text = "Overheating";
         this.checkBoxOverHeatBit.UseVisualStyleBackColor = true;
         this.checkBoxOverHeatBit.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxTotalUnderCompensation
         // 
         this.checkBoxTotalUnderCompensation.AutoSize = true;
         this.checkBoxTotalUnderCompensation.Checked = true;
         this.checkBoxTotalUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxTotalUnderCompensation.Location = new System.Drawing.Point(8, 31);
         this.checkBoxTotalUnderCompensation.Name = "checkBoxTotalUnderCompensation";
         this.checkBoxTotalUnderCompensation.Size = new System.Drawing.Size(132, 17);
         this.checkBoxTotalUnderCompensation.TabIndex = 8;
         this.checkBoxTotalUnderCompensation.Text = "Total Undercompensation";
         this.checkBoxTotalUnderCompensation.UseVisualStyleBackColor = true;
         this.checkBoxTotalUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // panelPhaseAlarms
         // 
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseUnderCompensation);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseOverCompensation);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseMissingPhase);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseOverCurrent);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseUnderVoltage);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxPhaseOverVoltage);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxMissingPhase);
         this.panelPhaseAlarms.Controls.Add(this.checkBoxOverVoltage);
         this.panelPhaseAlarms.Dock = System.Windows.Forms.DockStyle.Fill; 
         this.panelPhaseAlarms.Location = new System.Drawing.Point(0, 0);
         this.panelPhaseAlarms.Name = "panelPhaseAlarms";
         this.panelPhaseAlarms.Size = new System.Drawing.Size(561, 72);
         this.panelPhaseAlarms.TabIndex = 5;
         // 
         // checkBoxPhaseUnderCompensation
         // 
         this.checkBoxPhaseUnderCompensation.AutoSize = true;
         this.checkBoxPhaseUnderCompensation.Checked = true;
         this.checkBoxPhaseUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseUnderCompensation.Location = new System.Drawing.Point(213, 31);
         this.checkBoxPhaseUnderCompensation.Name = "checkBoxPhaseUnderCompensation";
         this.checkBoxPhaseUnderCompensation.Size = new System.Drawing.Size(132, 17);
         this.checkBoxPhaseUnderCompensation.TabIndex = 31;
         this.checkBoxPhaseUnderCompensation.Text = "Total Undercompensation";
         this.checkBoxPhaseUnderCompensation.UseVisualStyleBackColor = true;
         this.checkBoxPhaseUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxPhaseOverCompensation
         // 
         this.checkBoxPhaseOverCompensation.AutoSize = true;
         this.checkBoxPhaseOverCompensation.Checked = true;
         this.checkBoxPhaseOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseOverCompensation.Location = new System.Drawing.Point(213, 8);
         this.checkBoxPhaseOverCompensation.Name = "checkBoxPhaseOverCompensation";
         this.checkBoxPhaseOverCompensation.Size = new System.Drawing.Size(120, 17);
         this.checkBoxPhaseOverCompensation.TabIndex = 30;
         this.checkBoxPhaseOverCompensation.Text = "Total Overcompensation";
         this.checkBoxPhaseOverCompensation.UseVisualStyleBackColor = true;
         this.checkBoxPhaseOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxPhaseMissingPhase
         // 
         this.checkBoxPhaseMissingPhase.AutoSize = true;
         this.checkBoxPhaseMissingPhase.Checked = true;
         this.checkBoxPhaseMissingPhase.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseMissingPhase.Location = new System.Drawing.Point(123, 31);
         this.checkBoxPhaseMissingPhase.Name = "checkBoxPhaseMissingPhase";
         this.checkBoxPhaseMissingPhase.Size = new System.Drawing.Size(72, 17);
         this.checkBoxPhaseMissingPhase.TabIndex = 29;
         this.checkBoxPhaseMissingPhase.Text = "Missing";
         this.checkBoxPhaseMissingPhase.UseVisualStyleBackColor = true;
         this.checkBoxPhaseMissingPhase.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxPhaseOverCurrent
         // 
         this.checkBoxPhaseOverCurrent.AutoSize = true;
         this.checkBoxPhaseOverCurrent.Checked = true;
         this.checkBoxPhaseOverCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseOverCurrent.Location = new System.Drawing.Point(123, 8);
         this.checkBoxPhaseOverCurrent.Name = "checkBoxPhaseOverCurrent";
         this.checkBoxPhaseOverCurrent.Size = new System.Drawing.Size(71, 17);
         this.checkBoxPhaseOverCurrent.TabIndex = 28;
         this.checkBoxPhaseOverCurrent.Text = "Over (I)";
         this.checkBoxPhaseOverCurrent.UseVisualStyleBackColor = true;
         this.checkBoxPhaseOverCurrent.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxPhaseUnderVoltage
         // 
         this.checkBoxPhaseUnderVoltage.AutoSize = true;
         this.checkBoxPhaseUnderVoltage.Checked = true;
         this.checkBoxPhaseUnderVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseUnderVoltage.Location = new System.Drawing.Point(8, 31);
         this.checkBoxPhaseUnderVoltage.Name = "checkBoxPhaseUnderVoltage";
         this.checkBoxPhaseUnderVoltage.Size = new System.Drawing.Size(91, 17);
         this.checkBoxPhaseUnderVoltage.TabIndex = 27;
         this.checkBoxPhaseUnderVoltage.Text = "Under (V)";
         this.checkBoxPhaseUnderVoltage.UseVisualStyleBackColor = true;
         this.checkBoxPhaseUnderVoltage.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
         // 
         // checkBoxPhaseOverVoltage
         // 
         this.checkBoxPhaseOverVoltage.AutoSize = true;
         this.checkBoxPhaseOverVoltage.Checked = true;
         this.checkBoxPhaseOverVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxPhaseOverVoltage.Location = new System.Drawing.Point(8, 8);
         this.checkBoxPhaseOverVoltage.Name = "checkBoxPhaseOverVoltage";
         this.checkBoxPhaseOverVoltage.Size = new System.Drawing.Size(79, 17);
         this.checkBoxPhaseOverVoltage.TabIndex = 26;
         this.checkBoxPhaseOverVoltage.Text = "Over (V)";
         this.checkBoxPhaseOverVoltage.UseVisualStyleBackColor = true;
         this.checkBoxPhaseOverVoltage.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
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
         this.checkBoxMissingPhase.Text = "Missing";
         this.checkBoxMissingPhase.UseVisualStyleBackColor = true;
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
         this.checkBoxOverVoltage.Text = "Over (V)";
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
         this.radioButtonPhaseAlarms.Text = "Phase Alarms";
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
         this.radioButtonGlobalAlarms.Text = "Compensation Alarms";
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
         this.splitContainerTabPage3Layer4.SplitterDistance = 255;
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
         this.dataGridViewAlarms.Size = new System.Drawing.Size(255, 313);
         this.dataGridViewAlarms.TabIndex = 2;
         this.dataGridViewAlarms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarms_CellDoubleClick);
         // 
         // ColumnAlarmDate
         // 
         this.ColumnAlarmDate.HeaderText = "Date";
         this.ColumnAlarmDate.Name = "ColumnAlarmDate";
         this.ColumnAlarmDate.ReadOnly = true;
         this.ColumnAlarmDate.Width = 120;
         // 
         // ColumnPhase
         // 
         this.ColumnPhase.HeaderText = "Phase";
         this.ColumnPhase.Name = "ColumnPhase";
         this.ColumnPhase.ReadOnly = true;
         this.ColumnPhase.Width = 50;
         // 
         // ColumnAlarmType
         // 
         this.ColumnAlarmType.HeaderText = "Type of alarm";
         this.ColumnAlarmType.Name = "ColumnAlarmType";
         this.ColumnAlarmType.ReadOnly = true;
         this.ColumnAlarmType.Width = 138;
         // 
         // ColumnAlarmIndex
         // 
         this.ColumnAlarmIndex.HeaderText = "Index";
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
         this.splitContainer1.Size = new System.Drawing.Size(509, 313);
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
         this.dataGridViewAlarmDetails.Size = new System.Drawing.Size(509, 284);
         this.dataGridViewAlarmDetails.TabIndex = 3; 
         // 
         // labelReportInfoAlarmDetail
         // 
         this.labelReportInfoAlarmDetail.AutoSize = true;
         this.labelReportInfoAlarmDetail.Location = new System.Drawing.Point(3, 7);
         this.labelReportInfoAlarmDetail.Name = "labelReportInfoAlarmDetail";
         this.labelReportInfoAlarmDetail.Size = new System.Drawing.Size(35, 13);
         this.labelReportInfoAlarmDetail.TabIndex = 0;
         this.labelReportInfoAlarmDetail.Text = "Info";
         // 
         // tabPageSteps
         // 
         this.tabPageSteps.Controls.Add(this.splitContainerTabPage4Layer2);
         this.tabPageSteps.Location = new System.Drawing.Point(4, 22);
         this.tabPageSteps.Name = "tabPageSteps";
         this.tabPageSteps.Size = new System.Drawing.Size(768, 437);
         this.tabPageSteps.TabIndex = 3;
         this.tabPageSteps.Text = "Steps";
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
         this.labelReportInfo4.Text = "Report Info ";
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
         this.linkLabelCreateReport4.Text = "Create Report";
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
         this.splitContainerTabPage4Layer3.SplitterDistance = 192;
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
            this.ColumnPhase3});
         this.dataGridViewSteps.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dataGridViewSteps.Location = new System.Drawing.Point(0, 0);
         this.dataGridViewSteps.MultiSelect = false;
         this.dataGridViewSteps.Name = "dataGridViewSteps";
         this.dataGridViewSteps.ReadOnly = true;
         this.dataGridViewSteps.RowHeadersVisible = false;
         this.dataGridViewSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dataGridViewSteps.Size = new System.Drawing.Size(768, 192);
         this.dataGridViewSteps.TabIndex = 1;
         this.dataGridViewSteps.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSteps_CellDoubleClick);
         // 
         // ColumnDateTime
         // 
         this.ColumnDateTime.HeaderText = "Date";
         this.ColumnDateTime.Name = "ColumnDateTime";
         this.ColumnDateTime.ReadOnly = true;
         this.ColumnDateTime.Width = 120;
         // 
         // ColumnStep
         // 
         this.ColumnStep.HeaderText = "Step";
         this.ColumnStep.Name = "ColumnStep";
         this.ColumnStep.ReadOnly = true;
         this.ColumnStep.Width = 120;
         // 
         // ColumnPhase1
         // 
         this.ColumnPhase1.HeaderText = "Reactive Power (L1) [kVAR] [Measured step]";
         this.ColumnPhase1.Name = "ColumnPhase1";
         this.ColumnPhase1.ReadOnly = true;
         this.ColumnPhase1.Width = 120;
         // 
         // ColumnPhase2
         // 
         this.ColumnPhase2.HeaderText = "Reactive Power (L2) [kVAR] [Measured step]";
         this.ColumnPhase2.Name = "ColumnPhase2";
         this.ColumnPhase2.ReadOnly = true;
         this.ColumnPhase2.Width = 120;
         // 
         // ColumnPhase3
         // 
         this.ColumnPhase3.HeaderText = "Reactive Power (L3) [kVAR] [Measured step]";
         this.ColumnPhase3.Name = "ColumnPhase3";
         this.ColumnPhase3.ReadOnly = true;
         this.ColumnPhase3.Width = 120;
         // 
         // chartSteps
         // 
         this.chartSteps.BackColor = System.Drawing.Color.Transparent;
         this.chartSteps.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
         chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
         chartArea1.AxisX.IsLabelAutoFit = false;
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
         series1.LegendText = "Fase: 1";
         series1.Name = "Series1";
         series2.ChartArea = "ChartArea1";
         series2.Legend = "Legend1";
         series2.LegendText = "Fase: 2";
         series2.Name = "Series2";
         series3.ChartArea = "ChartArea1";
         series3.Legend = "Legend1";
         series3.LegendText = "Fase: 3";
         series3.Name = "Series3";
         this.chartSteps.Series.Add(series1);
         this.chartSteps.Series.Add(series2);
         this.chartSteps.Series.Add(series3);
         this.chartSteps.Size = new System.Drawing.Size(768, 196);
         this.chartSteps.TabIndex = 1;
         this.chartSteps.Text = "chart1";
         title1.Name = "Title1";
         title1.Text = "Actual step of compensator: [Reactive Power (L) * Delta VTAP]";
         this.chartSteps.Titles.Add(title1);
         // 
         // FormStatisticsV12_2
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(776, 517);
         this.Controls.Add(this.splitContainerLayer1);
         this.Name = "FormStatisticsV12_2";
         this.ShowIcon = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "FormStatisticsV12_2";
         this.Resize += new System.EventHandler(this.FormStatisticsV12_2_Resize);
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
      /// <summary>
      /// Splits the grid width evenly over its six columns, less one pixel each. For example, 762
      /// px / 6 = 127, so each column gets 126 px, which leaves 6 px spare.
      /// </summary>
      private void Init_dataGridViewCompensation() {
         float d = 6f;
         // Casting to int drops the fraction, so a width of 765 still gives 127.
         int iD = (int)((dataGridViewCompensation.Size.Width / d));
         foreach (System.Windows.Forms.DataGridViewColumn i in dataGridViewCompensation.Columns) {
            i.Width = iD - 1;
         }
      }

      /// <summary>
      /// Recomputes the widths of the alarm, detail and steps grids from their new sizes. Nothing
      /// is done while the window is minimized.
      /// </summary>
      private void FormStatisticsV12_2_Resize(object d, EventArgs e) {
         if ((WindowState == System.Windows.Forms.FormWindowState.Minimized)) {
            return;
         }
         if ((WindowState == System.Windows.Forms.FormWindowState.Maximized)) {
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
            Init_dataGridViewSteps();
         } else {
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
            Init_dataGridViewSteps();
         }
      }
      /// <summary>
      /// Shows active, inductive and capacitive values as three column series. The chart is cleared
      /// and all three series are re-added, which brings series0 back after the rate view removed
      /// it. The handler does nothing when the button becomes unchecked.
      /// </summary>
      private void radioButtonActiveInductiveCapacitive_CheckedChanged(object d, EventArgs e) {
         if (this.radioButtonActiveInductiveCapacitive.Checked) {
            // The axis title is a fixed string, while the legend texts are looked up through
            // Language.
            chartArea1.AxisY.Title = "Apparent Power [kVA]";
            series0.LegendText = Language.getInstance().GetString("De Activa");
            series1.LegendText = Language.getInstance().GetString("De Inductiva");
            series2.LegendText = Language.getInstance().GetString("De Capacitiva");
            // 
            chart1.Series.Clear();
            series0.Points.Clear();
            series1.Points.Clear();
            series2.Points.Clear();
            series0.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chart1.Series.Add(this.series0);
            chart1.Series.Add(this.series1);
            chart1.Series.Add(this.series2);
            // Keys become the X labels and values the Y values, one point per entry; an empty
            // dictionary gives an empty series.
            series0.Points.DataBindXY(dataActive.Keys, new System.Collections.IEnumerable[]{dataActive.Values});
            series1.Points.DataBindXY(dataInductive.Keys, new System.Collections.IEnumerable[]{dataInductive.Values});
            series2.Points.DataBindXY(dataCapacitive.Keys, new System.Collections.IEnumerable[]{dataCapacitive.Values});
         }
      }

      /// <summary>
      /// Rate view: shows only series1 and series2, the inductive and capacitive percentages, as
      /// columns. series0 stays out of the chart until the active/inductive/capacitive view re-adds
      /// it.
      /// </summary>
      private void radioButtonInductiveCapacitiveRate_CheckedChanged(object d, EventArgs e) {
         if (this.radioButtonInductiveCapacitiveRate.Checked) {
            chartArea1.AxisY.Title = "% " + Language.getInstance().GetString("Ind");
            // The legend text is the looked-up word with a "% " prefix, matching the axis title
            // format.
            series1.LegendText = "% " + Language.getInstance().GetString("Индуктивный");
            series2.LegendText = "% " + Language.getInstance().GetString("Емкостной");
            // 
            chart1.Series.Clear();
            series1.Points.Clear();
            series2.Points.Clear();
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chart1.Series.Add(this.series1);
            chart1.Series.Add(this.series2);
            series1.Points.DataBindXY(dataInductiveRate.Keys, new System.Collections.IEnumerable[]{dataInductiveRate.Values});
            series2.Points.DataBindXY(dataCapacitiveRate.Keys, new System.Collections.IEnumerable[]{dataCapacitiveRate.Values});
         }
      }

      /// <summary>
      /// Opens the compensation report dialog and hands it the grid, the info label and the five
      /// compensation dictionaries. ShowDialog blocks until the dialog closes; then the chart is
      /// switched to 3D and redrawn in the active/inductive/capacitive view.
      /// </summary>
      private void linkLabelCreateReport1_LinkClicked(object d, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
         FormStatisticsV12ReportSelection1 form1 = new FormStatisticsV12ReportSelection1(_deviceV12, labelReportInfo1, dataGridViewCompensation, dataInductiveRate, dataCapacitiveRate, dataActive, dataInductive, dataCapacitive);
         form1.ShowDialog();
         // Checking 3D raises radioButton3D_CheckedChanged, which turns on 3D for chartArea1.
         radioButton3D.Checked = true;
         // Setting Checked to the value it already has raises no CheckedChanged. So if this view
         // is already selected, its handler is called directly (it ignores both arguments);
         // otherwise checking the button raises the handler.
         if (radioButtonActiveInductiveCapacitive.Checked) {
            radioButtonActiveInductiveCapacitive_CheckedChanged(null, null);
         } else {
            radioButtonActiveInductiveCapacitive.Checked = true;
         }
      }

      /// <summary>
      /// Opens the measurement report dialog with the info label, all twelve per-phase dictionaries
      /// and the shared _wDateTime, then redraws the charts from whatever the dialog left in them.
      /// </summary>
      private void linkLabelCreateReport2_Click(object d, EventArgs e) {
         FormStatisticsV12ReportSelection2 form1 = new FormStatisticsV12ReportSelection2(_deviceV12, labelReportInfo2, dataVoltagePhase1, dataVoltagePhase2, dataVoltagePhase3, dataCurrentPhase1, dataCurrentPhase2, dataCurrentPhase3, dataActivePhase1, dataActivePhase2, dataActivePhase3, dataReactivePhase1, dataReactivePhase2, dataReactivePhase3, _wDateTime);
         form1.ShowDialog();
         // Unchecking and then checking always raises CheckedChanged with Checked true, even if
         // the button was already selected, so the charts rebind to the new data. Checking it also
         // unchecks the active/reactive button, which shares the same panel.
         radioButtonVoltageCurrent.Checked = false;
         radioButtonVoltageCurrent.Checked = true;
         // The day arrows are shown only for a daily report, the same condition buttonNext and
         // buttonBack check before doing anything.
         panelDayIterator.Visible = _wDateTime.IsDailyReport;
      }

      /// <summary>
      /// Voltage/current view: phase voltages go on the upper chart and phase currents on the lower
      /// chart, using the Series indices fixed by the Add order in init1.
      /// </summary>
      private void radioButtonVoltageCurrent_CheckedChanged(object d, EventArgs e) {
         if (this.radioButtonVoltageCurrent.Checked) {
            chartArea3.AxisY.Title = Language.getInstance().GetString("Напряжение") + " [V]";
            chartArea2.AxisY.Title = Language.getInstance().GetString("Ток") + " [A]";
            // Resets the legend texts that SetText set, since the active/reactive view uses the
            // same series.
            series3.LegendText = "Fase: 1";
            series4.LegendText = "Fase: 2";
            series5.LegendText = "Fase: 3";
            series6.LegendText = "Fase: 1";
            series7.LegendText = "Fase: 2";
            series8.LegendText = "Fase: 3";
            chartVoltages.Series[0].Points.DataBindXY(dataVoltagePhase1.Keys, new System.Collections.IEnumerable[]{dataVoltagePhase1.Values});
            chartVoltages.Series[1].Points.DataBindXY(dataVoltagePhase2.Keys, new System.Collections.IEnumerable[]{dataVoltagePhase2.Values});
            chartVoltages.Series[2].Points.DataBindXY(dataVoltagePhase3.Keys, new System.Collections.IEnumerable[]{dataVoltagePhase3.Values});
            chartCurrents.Series[0].Points.DataBindXY(dataCurrentPhase1.Keys, new System.Collections.IEnumerable[]{dataCurrentPhase1.Values});
            chartCurrents.Series[1].Points.DataBindXY(dataCurrentPhase2.Keys, new System.Collections.IEnumerable[]{dataCurrentPhase2.Values});
            chartCurrents.Series[2].Points.DataBindXY(dataCurrentPhase3.Keys, new System.Collections.IEnumerable[]{dataCurrentPhase3.Values});
         }
      }

      /// <summary>
      /// Active/reactive view: the same two charts now show per-phase active power (upper, kW) and
      /// reactive power (lower, kVAR), replacing the points left by the voltage/current view.
      /// </summary>
      private void radioButtonActiveReactive_CheckedChanged(object d, EventArgs e) {
         if (this.radioButtonActiveReactivePower.Checked) {
            chartArea3.AxisY.Title = Language.getInstance().GetString("Активная") + " [kW]";
            chartArea2.AxisY.Title = Language.getInstance().GetString("Реактивная") + " [kVAR]";
            series3.LegendText = "Fase: 1";
            series4.LegendText = "Fase: 2";
            series5.LegendText = "Fase: 3";
            series6.LegendText = "Fase: 1";
            series7.LegendText = "Fase: 2";
            series8.LegendText = "Fase: 3";
            chartVoltages.Series[0].Points.DataBindXY(dataActivePhase1.Keys, new System.Collections.IEnumerable[]{dataActivePhase1.Values});
            chartVoltages.Series[1].Points.DataBindXY(dataActivePhase2.Keys, new System.Collections.IEnumerable[]{dataActivePhase2.Values});
            chartVoltages.Series[2].Points.DataBindXY(dataActivePhase3.Keys, new System.Collections.IEnumerable[]{dataActivePhase3.Values});
            chartCurrents.Series[0].Points.DataBindXY(dataReactivePhase1.Keys, new System.Collections.IEnumerable[]{dataReactivePhase1.Values});
            chartCurrents.Series[1].Points.DataBindXY(dataReactivePhase1.Keys, new System.Collections.IEnumerable[]{dataReactivePhase2.Values});
            chartCurrents.Series[2].Points.DataBindXY(dataReactivePhase1.Keys, new System.Collections.IEnumerable[]{dataReactivePhase3.Values});
         }
      }

      /// <summary>
      /// Resets the range to now before the dialog, so the test after it passes only if the dialog
      /// set Start before End. When it passes, alarms are loaded for that range, the grid is
      /// filled, both filter panels are enabled and the column widths are recomputed.
      /// </summary>
      private void linkLabelCreateReport3_Click(object d, EventArgs e) {
         this._wDateTime.Start = DateTime.Now;
         _wDateTime.End = DateTime.Now;
         FormStatisticsV12ReportSelection3 form3 = new FormStatisticsV12ReportSelection3(_wDateTime);
         form3.ShowDialog();
         if ((this._wDateTime.Start < _wDateTime.End)) {
            // FillAlarms is the only call that gets the range, so it runs first;
            // FillDataGridViewAlarms then writes the grid.
            _operationAlarmDGV.FillAlarms(_wDateTime.Start, _wDateTime.End);
            _operationAlarmDGV.FillDataGridViewAlarms();
            this.panelGlobalAlarms.Enabled = true;
            this.panelPhaseAlarms.Enabled = true;
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
            // Refresh repaints the form at once instead of waiting for the next paint message.
            this.Refresh();
         }
      }

      /// <summary>
      /// Runs both when this button becomes checked and when the phase button unchecks it. In both
      /// cases the alarm and detail grids are emptied, the detail columns removed and the detail
      /// label cleared. Only when it is checked does it show the global filter panel, set the
      /// helper's global check boxes and refill the grid.
      /// </summary>
      private void radioButtonGlobalAlarms_CheckedChanged(object d, EventArgs e) {
         Init_dataGridViewAlarms();
         // The global view has no phase column, which is also why Init_dataGridViewAlarms splits
         // the width over two columns when the phase button is not checked.
         ColumnPhase.Visible = false;
         dataGridViewAlarms.Rows.Clear();
         dataGridViewAlarmDetails.Rows.Clear();
         // The detail grid has no designer columns; its columns come from the detail fill calls.
         // Removing them here leaves the grid blank until the next double-click.
         dataGridViewAlarmDetails.Columns.Clear();
         this.labelReportInfoAlarmDetail.Text = "";
         if (radioButtonGlobalAlarms.Checked) {
            this.panelGlobalAlarms.Visible = true;
            _operationAlarmDGV.SetGlobalAlarmsCheckBoxes();
            _operationAlarmDGV.FillDataGridViewAlarms();
         } else {
            this.panelGlobalAlarms.Visible = false;
         }
      }

      /// <summary>
      /// Mirror of the global handler for the phase view. It shows the phase column and the phase
      /// filter panel and sets the helper's phase check boxes before refilling.
      /// </summary>
      private void radioButtonPhaseAlarms_CheckedChanged(object d, EventArgs e) {
         Init_dataGridViewAlarms();
         ColumnPhase.Visible = true;
         dataGridViewAlarms.Rows.Clear();
         dataGridViewAlarmDetails.Rows.Clear();
         dataGridViewAlarmDetails.Columns.Clear();
         this.labelReportInfoAlarmDetail.Text = "";
         if (radioButtonPhaseAlarms.Checked) {
            this.panelPhaseAlarms.Visible = true;
            _operationAlarmDGV.SetPhaseAlarmsCheckBoxes();
            _operationAlarmDGV.FillDataGridViewAlarms();
         } else {
            this.panelPhaseAlarms.Visible = false;
         }
      }

      /// <summary>
      /// Loads the details of the one selected alarm row. The date, the hidden ColumnAlarmIndex
      /// value and, in the phase view, the phase are read as strings and passed to the helper.
      /// Which fill runs depends on the checked view, and nothing is loaded if neither view is
      /// checked.
      /// </summary>
      private void dataGridViewAlarms_CellDoubleClick(object d, System.Windows.Forms.DataGridViewCellEventArgs e) {
         // MultiSelect is off, so the count is 0 or 1; with no selected row nothing is done.
         if ((dataGridViewAlarms.SelectedRows.Count != 1)) {
            return;
         }
         // Widths are computed before and again after the fill; only the second pass sees the
         // detail columns the fill created.
         Init_dataGridViewAlarmDetails();
         if (radioButtonPhaseAlarms.Checked) {
            _operationAlarmDGV.FillDataGridViewPhaseAlarmDetails(dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(), dataGridViewAlarms.SelectedRows[0].Cells["ColumnPhase"].Value.ToString(), dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
         } else {
            if (radioButtonGlobalAlarms.Checked) {
               _operationAlarmDGV.FillDataGridViewGlobalAlarmDetails(dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(), dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
            }
         }
         Init_dataGridViewAlarms();
         Init_dataGridViewAlarmDetails();
      }

      /// <summary>
      /// Splits the alarm grid width over its visible columns: two in the global view, less 2 px
      /// each, or three in the phase view, less 1 px each. At 255 px the global view gives 255/2 =
      /// 127.5 → 127 → 125 px, and the phase view gives 255/3 = 85 → 84 px. Every column, the
      /// hidden ones included, gets that width.
      /// </summary>
      private void Init_dataGridViewAlarms() {
         float colNum = 2;
         int gotcha = 2;
      
         // Only the phase button is tested, so when neither view is checked the two-column global
         // split is used.
         if (radioButtonPhaseAlarms.Checked) {
            colNum = 3f;
            gotcha = 1;
         }
         int iD = (int)((dataGridViewAlarms.Size.Width / colNum));
         foreach (System.Windows.Forms.DataGridViewColumn i in dataGridViewAlarms.Columns) {
            i.Width = iD - gotcha;
         }
      }

      /// <summary>
      /// Counts the visible detail columns and divides the width among them, less 1 px each. For
      /// example, 509 px with three visible columns gives 169 → 168 px each.
      /// </summary>
      private void Init_dataGridViewAlarmDetails() {
         float colNum = 0;
         foreach (System.Windows.Forms.DataGridViewColumn i in dataGridViewAlarmDetails.Columns) {
            if (i.Visible) {
               colNum = colNum + 1f;
            }
         }
         // With no visible columns (as after the view handlers clear them), the method returns
         // before dividing by zero.
         if ((colNum == 0f)) {
            return;
         }
         int iD = (int)((dataGridViewAlarmDetails.Size.Width / colNum));
         foreach (System.Windows.Forms.DataGridViewColumn i in dataGridViewAlarmDetails.Columns) {
            i.Width = iD - 1;
         }
      }
      
      /// <summary>
      /// The steps grid always has five columns, so the split is fixed: 768 px / 5 = 153.6 → 153 →
      /// 152 px each.
      /// </summary>
      private void Init_dataGridViewSteps() {
         float d = 5f;
         int iD = (int)((dataGridViewSteps.Size.Width / d));
         foreach (System.Windows.Forms.DataGridViewColumn i in dataGridViewSteps.Columns) {
            i.Width = iD - 1;
         }
      }
      
      /// <summary>
      /// Shared by all ten wired alarm check boxes. Each toggle refills the grid through the
      /// helper, which holds the loaded alarms and both check box arrays.
      /// </summary>
      private void checkBoxChangeAlarm_CheckedChanged(object d, EventArgs e) {
         _operationAlarmDGV.FillDataGridViewAlarms();
      }

      private void linkLabelCreateReport4_Click(object d, EventArgs e) {
         // The range is reset before the dialog, which fills dataGridViewSteps and _wDateTime; the
         // range is kept for the double-click handler below.
         _wDateTime.Start = DateTime.Now;
         _wDateTime.End = DateTime.Now;
         FormStatisticsV12ReportSelection4 form4 = new FormStatisticsV12ReportSelection4(_deviceV12, _wDateTime, dataGridViewSteps);
         form4.ShowDialog();
         _stepsStart = _wDateTime.Start;
         _stepsEnd = _wDateTime.End;
      }

      /// <summary>
      /// Plots one step across the range saved after the steps dialog. For each step record at time
      /// t, three per-phase values for that step are each multiplied by Values32[0] of the
      /// measurement record at the same t.
      /// </summary>
      private void dataGridViewSteps_CellDoubleClick(object d, System.Windows.Forms.DataGridViewCellEventArgs e) {
         if ((dataGridViewSteps.SelectedRows.Count != 1)) {
            return;
         }
         // Column 1 is ColumnStep and must hold an integer string; otherwise int.Parse throws.
         int step = int.Parse(dataGridViewSteps.SelectedRows[0].Cells[1].Value.ToString());
         // Uses the saved _stepsStart/_stepsEnd rather than _wDateTime, which another tab's dialog
         // may have changed since.
         List<RecordSteps2V12> list = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableSteps2.GetRecords(_stepsStart, _stepsEnd);
         Dictionary<string, float> series1 = new Dictionary<string, float>();
         Dictionary<string, float> series2 = new Dictionary<string, float>();
         Dictionary<string, float> series3 = new Dictionary<string, float>();
         RecordMeasurementsV12 measurement;
         foreach (RecordSteps2V12 record in list) {
            measurement = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(record.Time);
            // Each step's values come in groups of four starting at (step-1)*4, with offsets 1-3
            // for phases 1-3. For step 2 that means indices 5, 6 and 7; if Values32[5] = 12 and
            // the measurement's Values32[0] = 40, the phase-1 point is 480. Keys are
            // record.Time.ToString(), so two records with the same time make Add throw.
            series1.Add(record.Time.ToString(), record.Values32[ ( ((step-1)*4) + 1)] * measurement.Values32[0]);
            series2.Add(record.Time.ToString(), record.Values32[((step-1)*4) + 2] * measurement.Values32[0]);
            series3.Add(record.Time.ToString(), record.Values32[((step-1)*4) + 3] * measurement.Values32[0]);
         }
         // Zero or one record is drawn as columns, because a line needs at least two points; two
         // or more records are drawn as lines.
         if((list.Count < 2)) {
            chartSteps.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chartSteps.Series[1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            chartSteps.Series[2].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
         } else {
            chartSteps.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartSteps.Series[1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartSteps.Series[2].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
         }
         // These local dictionaries hide the series fields; they are bound to chartSteps.Series by
         // index in the order the three series were added in InitializeComponent.
         chartSteps.Series[0].Points.DataBindXY(series1.Keys, new System.Collections.IEnumerable[]{series1.Values});
         chartSteps.Series[1].Points.DataBindXY(series2.Keys, new System.Collections.IEnumerable[]{series2.Values});
         chartSteps.Series[2].Points.DataBindXY(series3.Keys, new System.Collections.IEnumerable[]{series3.Values});
      }

      /// <summary>
      /// Recomputes both alarm grid widths each time the tab is entered.
      /// </summary>
      private void tabPageAlarms_Enter(object d, EventArgs e) {
         Init_dataGridViewAlarms();
         Init_dataGridViewAlarmDetails();
      }

      /// <summary>
      /// Recomputes the steps column widths each time the tab is entered.
      /// </summary>
      private void tabPageSteps_Enter(object d, EventArgs e) {
         Init_dataGridViewSteps();
      }

      private void tabPageCompensation_Enter(object d, EventArgs e) {
      }

      /// <summary>
      /// Opens the document report over the current _wDateTime, which the measurement, alarm or
      /// steps dialog may have set, whichever ran last. If Start is not before End, nothing opens.
      /// </summary>
      private void linkLabelDocumentReport_Click(object d, EventArgs e) {
         if ((this._wDateTime.Start < _wDateTime.End)) {
            FormReportV12 form1 = new FormReportV12(_wDateTime.Start, _wDateTime.End, _deviceV12);
            form1.ShowDialog();
         }
      }

      /// <summary>
      /// Moves the daily measurement view one day forward and reloads all twelve per-phase series
      /// from the device database. It does nothing unless the last measurement report was daily.
      /// </summary>
      private void buttonNext_Click(object d, EventArgs e) {
         if (!this._wDateTime.IsDailyReport) {
            return;
         }
         // The dictionaries are cleared in place rather than replaced, because the chart handlers
         // bind from these exact instances.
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
         //  диапазон      
         _wDateTime.Start = _wDateTime.Start.AddDays(1);
         _wDateTime.End = _wDateTime.End.AddDays(1);
         // The placeholder "__start__" in the looked-up text is replaced with the new start date
         // as dd.MM.yyyy.
         labelReportInfo2.Text = Language.getInstance().GetString("From __start__ to end of the day").Replace("__start__", _wDateTime.Start.ToString("dd.MM.yyyy"));
         // Database files are looked up by device id and the year of Start, so stepping from 31.12
         // to 01.01 picks the next year's file. If there is no file, a warning is shown and the
         // method returns without rebinding.
         RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, _wDateTime.Start.Year);
         if (record == null) {
            MessageBox.Show(Language.getInstance().GetString("Не удается найти файл с данными устройства в обозреваемом периоде"), Language.getInstance().GetString("Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         ((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(record);
         List<RecordMeasurementsV12> list = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
         // A null list returns here without rebinding the charts.
         if (list == null) {
            return;
         }
         foreach (RecordMeasurementsV12 record2 in list) {
            try {
               // Raw voltages are multiplied by 0.1: a raw 2304 becomes 230.4 on the [V] axis.
               dataVoltagePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[2] * 0.1f);
               dataVoltagePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[3] * 0.1f);
               dataVoltagePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[4] * 0.1f);
               // Currents, active power and reactive power are multiplied by 0.001 and by
               // Values32[0] of the same record: a raw 5000 with Values32[0] = 40 gives 5000 ×
               // 0.001 × 40 = 200.
               dataCurrentPhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[5] * 0.001f * record2.Values32[0]);
               dataCurrentPhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[6] * 0.001f * record2.Values32[0]);
               dataCurrentPhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[7] * 0.001f * record2.Values32[0]);
               dataActivePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[8] * record2.Values32[0] * 0.001f);
               dataActivePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[9] * record2.Values32[0] * 0.001f);
               dataActivePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[10] * record2.Values32[0] * 0.001f);
               dataReactivePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[11] * record2.Values32[0] * 0.001f);
               dataReactivePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[12] * record2.Values32[0] * 0.001f);
               dataReactivePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[13] * record2.Values32[0] * 0.001f);
            } catch (Exception ex) {
               Logger.getInstance().Error(_deviceV12.Info.rdd0.Id,  "Load data 2", "Exception", ex.Message);
            }
         }
         // Same uncheck/check step as after the measurement dialog: it forces the voltage/current
         // view to rebind to the reloaded data.
         radioButtonVoltageCurrent.Checked = false;
         radioButtonVoltageCurrent.Checked = true;
      }

      /// <summary>
      /// Mirror of buttonNext_Click that moves one day back, reading the same value indices with
      /// the same scaling and logging under its own label.
      /// </summary>
      private void buttonBack_Click(object d, EventArgs e) {
         if (!this._wDateTime.IsDailyReport) {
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
         //  диапазон      
         _wDateTime.Start = _wDateTime.Start.AddDays(-1);
         _wDateTime.End = _wDateTime.End.AddDays(-1);
         labelReportInfo2.Text = Language.getInstance().GetString("From __start__ to end of the day").Replace("__start__",   _wDateTime.Start.ToString("dd.MM.yyyy"));
         RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, _wDateTime.Start.Year);
         if (record == null) {
            MessageBox.Show(Language.getInstance().GetString("Не удается найти файл с данными устройства в обозреваемом периоде"), Language.getInstance().GetString("Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         ((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(record);
         List<RecordMeasurementsV12> list = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
         if (list == null) {
            return;
         }
         foreach (RecordMeasurementsV12 record2 in list) {
            try {
               dataVoltagePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[2] * 0.1f);
               dataVoltagePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[3] * 0.1f);
               dataVoltagePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[4] * 0.1f);
               dataCurrentPhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[5] * 0.001f * record2.Values32[0]);
               dataCurrentPhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[6] * 0.001f * record2.Values32[0]);
               dataCurrentPhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[7] * 0.001f * record2.Values32[0]);
               dataActivePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[8] * record2.Values32[0] * 0.001f);
               dataActivePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[9] * record2.Values32[0] * 0.001f);
               dataActivePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[10] * record2.Values32[0] * 0.001f);
               dataReactivePhase1.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[11] * record2.Values32[0] * 0.001f);
               dataReactivePhase2.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[12] * record2.Values32[0] * 0.001f);
               dataReactivePhase3.Add(record2.Time.ToString("dd.MM.yyyy HH:mm"), record2.Values32[13] * record2.Values32[0] * 0.001f);
            } catch (Exception ex) {
               Logger.getInstance().Error(_deviceV12.Info.rdd0.Id, "Load data 3", "Exception", ex.Message);
            }
         }
         // Forces the voltage/current view to rebind to the reloaded dictionaries.
         radioButtonVoltageCurrent.Checked = false;
         radioButtonVoltageCurrent.Checked = true;
      }

      /// <summary>
      /// Affects only chart1's area. These buttons sit in a different panel from the view buttons,
      /// so they switch independently of the view.
      /// </summary>
      private void radioButton2D_CheckedChanged(object d, EventArgs e) {
         if (radioButton2D.Checked) {
            this.chartArea1.Area3DStyle.Enable3D = false;
         }
      }

      /// <summary>
      /// Turns on 3D for chartArea1; the first report link checks this button after its dialog.
      /// </summary>
      private void radioButton3D_CheckedChanged(object d, EventArgs e) {
         if (radioButton3D.Checked) {
            this.chartArea1.Area3DStyle.Enable3D = true;
         }
      }

      /// <summary>
      /// Sets every visible text through Language lookups in whatever language is active at the
      /// call. A few headers (ColumnActive, ColumnInductive, ColumnCapacitive) get fixed strings
      /// without a lookup. Where a key is built with +, the parts are joined before the lookup, so
      /// the joined string is the key.
      /// </summary>
      private void SetText() {
         this.labelTitle.Text = Language.getInstance().GetString("Статистика");
         this.tabPageCompensation.Text = Language.getInstance().GetString("Компенсация");
         this.linkLabelCreateReport1.Text = Language.getInstance().GetString("Создать отчет");
         this.labelReportInfo1.Text = Language.getInstance().GetString("Нажмите для выбора файла Базы Данных для построения графиков компенсации:");
         this.radioButtonInductiveCapacitiveRate.Text = "% " + Language.getInstance().GetString("Индуктивный") + " / " + Language.getInstance().GetString("Емкостной");
         this.radioButtonActiveInductiveCapacitive.Text = Language.getInstance().GetString("Активный") + "/" + Language.getInstance().GetString("Индуктивный") + "/" + Language.getInstance().GetString("Емкостной");
         this.radioButton2D.Text = Language.getInstance().GetString("2D");
         this.radioButton3D.Text = Language.getInstance().GetString("3D");
         this.ColumnDescription.HeaderText = Language.getInstance().GetString("Описание");
         this.ColumnActive.HeaderText = "Активный";
         this.ColumnInductive.HeaderText = "Индуктивный";
         this.ColumnCapacitive.HeaderText = "Емкостной";
         this.ColumnInductivePercentage.HeaderText = "% " + Language.getInstance().GetString("Индуктивный");
         this.ColumnCapacitivePercentage.HeaderText = "% " + Language.getInstance().GetString("Емкостной");
         // These legend texts last only until a view handler runs, since each handler sets its
         // own.
         series0.LegendText = "Фаза:";
         series1.LegendText = "Фаза:";
         series2.LegendText = "Фаза:";
         tabPageMeasuremnets.Text = Language.getInstance().GetString("Изменения");
         linkLabelCreateReport2.Text = Language.getInstance().GetString("Создать отчет");
         labelReportInfo2.Text = Language.getInstance().GetString("Нажмите для выбора файла Базы Данных для построения графиков тока и напряжения");
         radioButtonVoltageCurrent.Text = Language.getInstance().GetString("Напряжение") + "/" + Language.getInstance().GetString("Ток");
         radioButtonActiveReactivePower.Text = Language.getInstance().GetString("Активная") + "/" + Language.getInstance().GetString("Реактивная");
         linkLabelDocumentReport.Text = Language.getInstance().GetString("Отчет");
         series3.LegendText = "Фаза:";
         series4.LegendText = "Фаза:";
         series5.LegendText = "Фаза:";
         series6.LegendText = "Фаза:";
         series7.LegendText = "Фаза:";
         series8.LegendText = "Фаза:";
         tabPageAlarms.Text = Language.getInstance().GetString("Тревоги");
         linkLabelCreateReport3.Text = Language.getInstance().GetString("Создать отчет");
         labelReportInfo3.Text = Language.getInstance().GetString("Щелкните, чтобы получить информацию");
         radioButtonPhaseAlarms.Text = Language.getInstance().GetString("Фаза" + " " + "Тревоги");
         radioButtonGlobalAlarms.Text = Language.getInstance().GetString("Компенсация" + " " + "Тревоги");
         checkBoxTotalOverCompensation.Text = Language.getInstance().GetString("Всего." + "Компенсация");
         checkBoxTotalUnderCompensation.Text = Language.getInstance().GetString("Всего." + "Компенсация");
         checkBoxSystemError.Text = Language.getInstance().GetString("Система.Ошибка");
         checkBoxOverHeatBit.Text = Language.getInstance().GetString("Перегревание");
         checkBoxPhaseOverVoltage.Text = Language.getInstance().GetString("Перенапряжение (V)");
         checkBoxPhaseUnderVoltage.Text = Language.getInstance().GetString("Под (V)");
         checkBoxPhaseOverCurrent.Text = Language.getInstance().GetString("Превышен ток (I)");
         checkBoxPhaseMissingPhase.Text = Language.getInstance().GetString("Пропущенный");
         checkBoxPhaseOverCompensation.Text = Language.getInstance().GetString("Всего." + "Компенсация"); 
         checkBoxPhaseUnderCompensation.Text = Language.getInstance().GetString("Всего." + "Компенсация"); 
         ColumnAlarmDate.HeaderText = Language.getInstance().GetString("Описание");
         ColumnPhase.HeaderText = Language.getInstance().GetString("Фаза");
         ColumnAlarmType.HeaderText = Language.getInstance().GetString("Тревожный" + " " + "Тип");
         tabPageSteps.Text = Language.getInstance().GetString("Шаги");
         linkLabelCreateReport4.Text = Language.getInstance().GetString("Создать отчет");
         labelReportInfo4.Text = Language.getInstance().GetString("Выберите файлы отчета о шагах Базы данных для построения графиков компенсатора");
         ColumnDateTime.HeaderText = Language.getInstance().GetString("Описание");
         ColumnStep.HeaderText = Language.getInstance().GetString("Шаг");
         ColumnPhase1.HeaderText = Language.getInstance().GetString("реактивная мощность") + " (L" + "1" + ") [kVAR]";
         ColumnPhase2.HeaderText = Language.getInstance().GetString("реактивная мощность") + " (L" + "2" + ") [kVAR]";
         ColumnPhase3.HeaderText = Language.getInstance().GetString("реактивная мощность") + " (L" + "3" + ") [kVAR]";
         // The title is found by the name "Title1" given in InitializeComponent; the two names
         // must stay the same.
         chartSteps.Titles["Title1"].Text = Language.getInstance().GetString("Фактический шаг компенсатора: [Реактивная мощность" + " (L" + ") * дельта VTAP]");
      }

      /// <summary>
      /// Shows a tooltip for about 1000 ms with the label and Y value of the data point under the
      /// mouse. lastXY is created fresh on each move, so it carries nothing over between calls;
      /// infoTt is one tooltip per chart, kept for the life of the form.
      /// </summary>
      private void chartVoltages_MouseMove(object d, MouseEventArgs e) {
         Point? lastXY = null;
         ToolTip infoTt = infoTtVoltages;
         Point curXY = e.Location;
         if (lastXY.HasValue && (curXY == lastXY.Value)) {
            return;
         }
         // Removes the tooltip text from the previous move before hit-testing, so only the newest
         // point's text is shown.
         infoTt.RemoveAll();
         lastXY = curXY;
         // Hit-testing is limited to data points. With ignoreTransparent set to false, transparent
         // elements are still tested.
         HitTestResult[] results = this.chartVoltages.HitTest(curXY.X, curXY.Y, false, new ChartElementType[]{ChartElementType.DataPoint});
         foreach(HitTestResult result in results) {
            if ((result.ChartElementType == ChartElementType.DataPoint)) {
               DataPoint dpt = result.Object as DataPoint;
               if ((dpt != null)) {
                  double pixelX = result.ChartArea.AxisX.ValueToPixelPosition(dpt.XValue);
                  string caption;
                  caption = dpt.AxisLabel;
                  string text = dpt.LegendText;
                  string value = dpt.YValues[0].ToString();
                  double pixelY = result.ChartArea.AxisY.ValueToPixelPosition(dpt.YValues[0]);
                  // The text is the point's legend text, its axis label (the time key) and its Y
                  // value, each after a fixed caption. It is shown 15 px above the cursor.
                  infoTt.Show(text + "Время:" + caption + "Значение:" + string.Format("{0}", value), this.chartVoltages, (curXY.X), (curXY.Y - 15), 1000);
               }
            }
         }
      }

      /// <summary>
      /// Same tooltip logic as chartVoltages_MouseMove, but it hit-tests chartCurrents and shows
      /// its text through infoTtCurrents.
      /// </summary>
      private void chartCurrents_MouseMove(object d, MouseEventArgs e) {
         Point? lastXY = null;
         ToolTip infoTt = infoTtCurrents;
         Point curXY = e.Location;
         if (lastXY.HasValue && (curXY == lastXY.Value)) {
            return;
         }
         infoTt.RemoveAll();
         lastXY = curXY;
         HitTestResult[] results = this.chartCurrents.HitTest(curXY.X, curXY.Y, false, new ChartElementType[]{ChartElementType.DataPoint});
         foreach(HitTestResult result in results) {
            if ((result.ChartElementType == ChartElementType.DataPoint)) {
               DataPoint dpt = result.Object as DataPoint;
               if ((dpt != null)) {
                  double pixelX = result.ChartArea.AxisX.ValueToPixelPosition(dpt.XValue);
                  string caption;
                  caption = dpt.AxisLabel;
                  string text = dpt.LegendText;
                  string value = dpt.YValues[0].ToString();
                  double pixelY = result.ChartArea.AxisY.ValueToPixelPosition(dpt.YValues[0]);
                  infoTt.Show(text + "Время:" + caption + "Значение:" + string.Format("{0}", value), this.chartCurrents, (curXY.X), (curXY.Y - 15), 1000);
               }
            }
         }
      }
   }
}
