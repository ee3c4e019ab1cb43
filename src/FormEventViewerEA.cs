/*
 * Shows the measurements and events of one device over a chosen time range as charts and, for the
 * event type shown as 3, as an on/off chart and a table of start-stop runs. A report selection
 * dialog fills a wrapper object that this form shares with it. InitFill then clears the controls
 * and switches the device database to the year of the range start. FillChart builds
 * timestamp-keyed value dictionaries and binds them to the event chart. For that type FillChart2
 * and FillDataGridView follow, and they depend on dataGeneral as FillChart leaves it. The back and
 * next buttons shift the range by a day and repeat the same steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ComponentModel;
using System.Data;

namespace Norvavan.Tracking {
  /// <summary>
  /// Displays the events of a device for a report time range as charts and, for event type 3, as a numerical report.
  /// </summary>
  public class FormEventViewerEA : Form {

    /// <summary>
    /// The unique id of the device (identical with the device id stored in the main device database) for which the report tables
    /// are opened.
    /// </summary>
    private int _deviceId;

    /// <summary>
    /// The device "database" which list all report tables (an abstraction layer for basic database access operations)
    /// </summary>
    private DatabaseDeviceEA dbDevice;

    /// <summary>
    /// Holds the requested event type, the event rule and the report time range.
    /// </summary>
    private WrapperEventDateTime _wEDateTime;

    /// <summary>
    /// Chart values of all measurements within the report time range, keyed by timestamp.
    /// </summary>
    private Dictionary<string, float> dataGeneral;

    /// <summary>
    /// Chart values of the measurements belonging to events, keyed by timestamp.
    /// </summary>
    private Dictionary<string, float> dataEvents;

    /// <summary>
    /// Values of the threshold 1 line.
    /// </summary>
    private List<float> dataThreshold1;

    /// <summary>
    /// Values of the threshold 2 line.
    /// </summary>
    private List<float> dataThreshold2;

    /// <summary>
    /// Threshold value 1 of the event rule.
    /// </summary>
    private int threshold1;

    /// <summary>
    /// Threshold value 2 of the event rule.
    /// </summary>
    private int threshold2;

    /// <summary>
    /// Hysteresis value of the event rule.
    /// </summary>
    private float _hysterisisValue;

    #region Controls and Initialization

    /// <summary>
    ///     A container for holding more Components for the form like GUI controls (buttons,..).
    /// </summary>
    private IContainer components;

    /// <summary>
    ///     The upper splitter container which splitts the form into one part fo the upper header (iwth title) and the form body
    ///     content below.
    /// </summary>
    private SplitContainer splitContainerLayer1;

    /// <summary>
    ///     The form header label which displays the translated title of the form type.
    /// </summary>
    private Label labelEventView;

    /// <summary>
    ///     Splits the form body into the report navigation row and the event content.
    /// </summary>
    private SplitContainer splitContainerLayer2;

    /// <summary>
    ///     Holds the report info and the report link in its left panel and the back and next buttons in its right panel.
    /// </summary>
    private SplitContainer splitContainerLayer4;

    /// <summary>
    ///     Holds the event content in its upper panel.
    /// </summary>
    private SplitContainer splitContainerLayer3;

    /// <summary>
    ///     The DataVisualization.Charting event report chart.
    /// </summary>
    private Chart chartEvents;

    /// <summary>
    ///     The most upper splitter container within the event body which divides the event body into two elements:
    ///     - The event details element containing the event icon with text information within it's upper partion
    ///     - The report tabs in the another element within the division.
    /// </summary>
    private SplitContainer splitContainerLayer5;

    /// <summary>
    ///     Displays the date of the shown report.
    /// </summary>
    private Label labelReportInfo1;

    /// <summary>
    ///     Opens the dialog for selecting the report to create.
    /// </summary>
    private LinkLabel linkLabelCreateReport1;

    /// <summary>
    ///     "Before" button which moves the report time range back by one day.
    /// </summary>
    private Button buttonBack;

    /// <summary>
    ///     "Next" button which moves the report time range forward by one day.
    /// </summary>
    private Button buttonNext;

    /// <summary>
    ///     The picture element which displays the appropriate event Picture in form body
    /// </summary>
    private PictureBox pictureBoxEvent;

    /// <summary>
    ///     The label element which display the event description in the form body.
    /// </summary>
    private Label labelEventDetails1;

    /// <summary>
    ///     Switches between the graphical and the numerical report pages.
    /// </summary>
    private TabControl tabControlReport;

    /// <summary>
    ///     The page of the graphical event report.
    /// </summary>
    private TabPage tabPageGraphicReport;

    /// <summary>
    ///     The page of the numerical event report.
    /// </summary>
    private TabPage tabPageNumericalReport;

    /// <summary>
    ///     The splitter container used for splitting the numerical report tab page into two parts
    /// </summary>
    private SplitContainer splitContainer1;

    /// <summary>
    ///     The DataGridView control element for displaying the numeric representation data
    /// </summary>
    private DataGridView dataGridViewNumericReport1;

    /// <summary>
    ///     Displays the total consumption value.
    /// </summary>
    private Label labelTotalConsumptionValue;

    /// <summary>
    ///     Description for the total consumption value of the event value.
    /// </summary>
    private Label labelTotalConsumption;

    /// <summary>
    ///     Total operating time value description container
    /// </summary>
    private Label labelTotalOperatingTimeValue;

    /// <summary>
    ///     Total operating time value description label
    /// </summary>
    private Label labelTotalOperatingTime;

    /// <summary>
    ///     Displays the total start-stop count.
    /// </summary>
    private Label labelTotalStartStopCountValue;

    /// <summary>
    ///     Total start-stop count of certain event value label for displaying thhe value text description.
    /// </summary>
    private Label labelTotalStartStopCount;

    /// <summary>
    ///     The column with the running event number.
    /// </summary>
    private DataGridViewTextBoxColumn ColumnEventNo;

    /// <summary>
    ///     The start-time column of the (DataGridView) element.
    /// </summary>
    private DataGridViewTextBoxColumn ColumnStartTime;

    /// <summary>
    ///     The stop-time column of the (DataGridView) element.
    /// </summary>
    private DataGridViewTextBoxColumn ColumnStopTime;

    /// <summary>
    ///     The operating-time column of the (DataGridView) element.
    /// </summary>
    private DataGridViewTextBoxColumn ColumnOperatingTime;

    /// <summary>
    ///     The consumption column of the (DataGridView) element.
    /// </summary>
    private DataGridViewTextBoxColumn ColumnConsumption;

    /// <summary>
    ///     The page of the second graphical event report.
    /// </summary>
    private TabPage tabPageGraphicReport2;

    /// <summary>
    ///     The chart of the second graphical event report.
    /// </summary>
    private Chart chartEvents2;

    #endregion

    /// <summary>
    /// Opens the event viewer of the EA device d on the database file of the current year; the second graphical
    /// page and the numerical page stay hidden until a type 3 report is created.
    /// </summary>
    /// <param name="d">The device id</param>
    public FormEventViewerEA(int d) {
      // InitializeComponent must run first, because SetText writes into the controls and chart
      // series that it creates, and Init_dataGridViewNumericReport1 needs the grid's columns.
      InitializeComponent();
      SetText();
      _deviceId = d;

      // Only the database file of the current calendar year is looked up here; without a record
      // dbDevice stays null, so every later InitFill returns false and no report can be drawn.
      RecordDeviceDatabaseFile r = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId, DateTime.Now.Year);
      if (r != null) {
        dbDevice = new DatabaseDeviceEA(r);
        // The window title becomes the device description only when a detail record exists;
        // otherwise the designer text stays.
        RecordDeviceDetail1 rdd = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(d);
        if (rdd != null) {
          Text = rdd.Description;
        }
      }

      // The four collections below are created once and then cleared and refilled for every
      // report, never replaced.
      _wEDateTime = new WrapperEventDateTime();
      dataGeneral = new Dictionary<string, float>();
      dataEvents = new Dictionary<string, float>();
      dataThreshold1 = new List<float>();
      dataThreshold2 = new List<float>();

      // After these removals only the first graphical page is visible; the link handler adds both
      // pages back for event type index 2.
      tabControlReport.TabPages.Remove(tabPageGraphicReport2);
      tabControlReport.TabPages.Remove(tabPageNumericalReport);
      // Widths are set once here and again on every resize of the form.
      Init_dataGridViewNumericReport1();
    }

    /// <summary>
    /// Opens the report selection and shows the selected report; the second graphical page and the numerical page
    /// are only shown for event type 3.
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The link click event arguments</param>
    private void linkLabelCreateReport1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

      // The dialog gets the same wrapper instance this form keeps, so the event type, rule record
      // id, range and CreateReport flag it writes are read straight afterwards by InitFill and the
      // fill methods.
      FormEventViewerEAReportSelection1 formReportSelection = new FormEventViewerEAReportSelection1(_deviceId,
        _wEDateTime);

      // The dialog result is not checked; whether a report is drawn depends only on what InitFill
      // finds in the wrapper.
      formReportSelection.ShowDialog();

      // FillChart has to run before FillChart2, because it leaves dataGeneral holding event values
      // with zeros elsewhere, which FillChart2 then turns into on/off states.
      if (InitFill()) {
        FillChart();
        // EventType is zero-based, as the detail label shows EventType + 1, so index 2 is the type
        // displayed as 3.
        if (_wEDateTime.EventType == 2) {
          // Both extra pages are always added and removed together, so testing the numerical page
          // alone tells whether both are present; adding graphic report 2 first puts its tab
          // before the numerical one.
          if (!tabControlReport.TabPages.Contains(tabPageNumericalReport)) {
            tabControlReport.TabPages.Add(tabPageGraphicReport2);
            tabControlReport.TabPages.Add(tabPageNumericalReport);
          }

          FillChart2();
          FillDataGridView();
        }
        else {
          // For every other type the two extra pages are taken out again, so they do not keep
          // showing the results of an earlier index 2 report.
          if (tabControlReport.TabPages.Contains(tabPageNumericalReport)) {

            tabControlReport.TabPages.Remove(tabPageGraphicReport2);
            tabControlReport.TabPages.Remove(tabPageNumericalReport);
          }
        }
      }
    }

    /// <summary>
    /// Spreads the columns of the numerical report evenly over the grid width.
    /// </summary>
    private void Init_dataGridViewNumericReport1() {

      // columnCount is a float, so the division keeps its fraction until the cast. With the
      // designer width 551 and five columns: (551 - 10) / 5 = 108.2, cast to 108, and each column
      // gets 107, which leaves 16 pixels of the grid width unused.
      float columnCount = dataGridViewNumericReport1.Columns.Count;
      int columnWidth = (int)((dataGridViewNumericReport1.Size.Width - 10) / columnCount);
      foreach (DataGridViewColumn dataGridViewColumn in dataGridViewNumericReport1.Columns) {
        dataGridViewColumn.Width = columnWidth - 1;
      }
    }

    /// <summary>
    /// Clears the report controls and opens the device database of the requested year.
    /// </summary>
    /// <returns>True if the report can be filled</returns>
    private bool InitFill() {

      // Returning before anything is cleared leaves the previous report untouched when no report
      // is requested.
      if (!_wEDateTime.CreateReport) {
        return false;
      }

      // All four event series, the one series of the second chart and the grid rows are emptied
      // before the later checks, so a false result still leaves these controls empty.
      if (chartEvents != null) {
        chartEvents.Series[0].Points.Clear();
        chartEvents.Series[1].Points.Clear();
        chartEvents.Series[2].Points.Clear();
        chartEvents.Series[3].Points.Clear();
      }

      if (chartEvents2 != null) {
        chartEvents2.Series[0].Points.Clear();
      }

      if (dataGridViewNumericReport1 != null) {
        dataGridViewNumericReport1.Rows.Clear();
      }

      // Without a database opened in the constructor there is nothing to switch, and the cleared
      // controls stay empty.
      if (dbDevice == null) {
        return false;
      }

      // The file is chosen only by the year of the range start, so the records of the whole range
      // are then read from that year's file.
      RecordDeviceDatabaseFile recordDeviceDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId,
        _wEDateTime.Start.Year);

      if (recordDeviceDatabaseFile == null) {
        // The %date% placeholder is filled with the range start formatted as dd/MM/yyyy, and the
        // false result stops the callers before any fill method runs.
        labelReportInfo1.Text = Language.getInstance().GetString("eventView.eventsReport.info")
          .Replace("%date%", _wEDateTime.Start.ToString("dd/MM/yyyy"));
        return false;
      }

      labelReportInfo1.Text = Language.getInstance().GetString("eventView.eventsReport2.info")
        .Replace("%date%", _wEDateTime.Start.ToString("dd/MM/yyyy"));

      // From here on every table of dbDevice used by FillChart and FillDataGridView reads from the
      // chosen year's file.
      dbDevice.SetDatabase(recordDeviceDatabaseFile);

      return true;
    }

    /// <summary>
    /// Fills the event chart with the measurements and events of the report time range.
    /// </summary>
    private void FillChart() {

      // Both dictionaries are reused across reports and Add throws on an existing key, so they
      // must be emptied first.
      dataGeneral.Clear();
      dataEvents.Clear();

      RecordMeasurementsEA measurementComplete;

      float voltage, current;

      /* Event Type 1&2: */

      if (_wEDateTime.EventType == 0 || _wEDateTime.EventType == 1) {

        // Indexes 0 and 1 use the rule table for types 1 and 2; every other index goes to the else
        // branch and the rule table for types 3 and 4. A missing rule ends the method before any
        // series is bound, so the charts stay as InitFill cleared them.
        RecordEvent_1_2_RuleEA rule = dbDevice.tableEvent_1_2_Rules.GetRecord(_wEDateTime.EventRecordId);

        if (rule == null) {
          return;
        }

        if (_wEDateTime.EventType == 0) {
          pictureBoxEvent.Image = Properties.Resources.EventType1_m;
        }
        else {
          pictureBoxEvent.Image = Properties.Resources.EventType2_m;
        }

        // The detail text is rebuilt from scratch for each report; index 0 shows the number 1.
        labelEventDetails1.Text = Language.getInstance().GetString("eventView.eventDetails.label")
          + ": "
          + (_wEDateTime.EventType + 1)
          + Environment.NewLine + Language.getInstance().GetString("eventView.eventDetails.unit")
          + ": "
          + Utility.GetUnitName(rule.Unit)
          + " (" + Utility.GetUnit2(rule.Unit) + ")";

        // Phase 4 gets no phase line; any other phase is shown as L plus Phase + 1, so Phase 0
        // reads L1.
        if (rule.Phase != 4) {
          labelEventDetails1.Text += Language.getInstance().GetString("eventView.eventDetails.phase")
          + ": L" + (rule.Phase + 1) + Environment.NewLine;
        }
          labelEventDetails1.Text += Language.getInstance().GetString("eventView.eventDetails.thresholdValue 1")
          + ": "
          + rule.Rule1 + Utility.GetUnit2(rule.Unit) + Environment.NewLine
          + Language.getInstance().GetString("eventView.eventDetails.duration")
          + ": "
          + rule.Rule3 + Language.getInstance().GetString("eventView.eventDetails.seconds") + Environment.NewLine
          + Language.getInstance().GetString("eventView.eventDetails.hysteresis")
          + ": "
          + rule.Hysteresis;

        chartEvents.ChartAreas[0].AxisY.Title = Utility.GetUnit(rule.Unit);
        // The legend of series 0 likewise carries the phase prefix only when Phase is not 4.
        chartEvents.Series[0].LegendText = (rule.Phase != 4 ? "L" + (rule.Phase + 1) + ": "
          + Utility.GetUnitName(rule.Unit) : Utility.GetUnitName(rule.Unit));
        chartEvents.Series[1].LegendText = Language.getInstance().GetString("eventView.chart.event");
        chartEvents.Series[2].LegendText = Language.getInstance().GetString("eventView.eventDetails.thresholdValue 1")
        + " " + rule.Rule1 + Utility.GetUnit2(rule.Unit);
        // Only the first threshold is shown for types 1 and 2, so series 3 is hidden; the else
        // branch enables it again.
        chartEvents.Series[3].Enabled = false;
        // threshold2 is not set in this branch, so it keeps the value of an earlier type 3/4
        // report, or 0, and the hidden series 3 is still bound to that value below.
        threshold1 = rule.Rule1;

        // A null result ends the method before any series is bound, which leaves the chart empty.
        List<RecordMeasurementsEA> measurements = dbDevice.tableMeasuremnets.GetRecords(_wEDateTime.Start, _wEDateTime.End);
        if (measurements == null) {
          return;
        }

        foreach (RecordMeasurementsEA measurement in measurements) {
          // The first slot is scaled by 0.1 and the second is used as is; both act as factors in
          // the per-unit values below.
          voltage = measurement.Values32[0] * 0.1f;
          current = measurement.Values32[1];
          try {
            // Units 0 to 4 read the slot at 3, 6, 9, 12 or 15 plus Phase, and units 5 to 7 read
            // the fixed slots 26 to 28; any other unit adds nothing. Example: unit 0, Phase 0,
            // Values32[0] = 2300 and Values32[3] = 40 give 40 * 230 * 0.1 = 920, while unit 1 with
            // Phase 2 reads Values32[8].
            switch (rule.Unit) {
              case 0:
              // Keys are timestamps to the second, so two measurements in the same second collide;
              // the second Add throws and is caught below.
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[3 + rule.Phase] * voltage * 0.1f);
              break;
              case 1:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[6 + rule.Phase] * current * 0.001f);
              break;
              case 2:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[9 + rule.Phase] * current * voltage);
              break;
              case 3:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[12 + rule.Phase] * current * voltage);
              break;
              case 4:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[15 + rule.Phase] * current * voltage);
              break;
              case 5:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[26] * current * voltage);
              break;
              case 6:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[27] * current * voltage);
              break;
              case 7:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[28] * current * voltage);
              break;
            }
          }
          catch (Exception ex) {
            // A too-short Values32 array or a duplicate key skips only this measurement; it is
            // logged and the loop goes on.
            Logger.getInstance().Error(_deviceId, "Communication", "Reading out event failed", ex.Message);
          }
        }

        // Events are fetched by the rule's record id within the range; each event's curve covers
        // the measurement records from its M1Id to its M3Id.
        List<RecordEvent_1_2_EA> events = dbDevice.tableEvents_1_2_.GetCompleteRecords(rule.RecordId,
          _wEDateTime.Start, _wEDateTime.End);

        if (events != null) {
          foreach (RecordEvent_1_2_EA eventRecord in events) {

            List<RecordMeasurementsEA> eventMeasurements = dbDevice.tableMeasuremnets.GetRecords(eventRecord.M1Id,
              eventRecord.M3Id);

            if (eventMeasurements != null) {
              for (int i = 0; i < eventMeasurements.Count; i++) {

                measurementComplete = eventMeasurements[i];

                try {

                  // The scaling matches the general curve, so an event point has the same value as
                  // the general point at the same timestamp.
                  float voltage1 = measurementComplete.Values32[0] * 0.1f,
                  current1 = measurementComplete.Values32[1];

                  switch (rule.Unit) {

                    case 0:
                    // Overlapping events yield the same timestamp twice; the repeated Add throws
                    // and only that point is skipped.
                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[3 + rule.Phase] * voltage1 * 0.1f);
                    break;

                    case 1:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[6 + rule.Phase] * current1 * 0.001f);
                    break;

                    case 2:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[9 + rule.Phase] * current1 * voltage1);
                    break;

                    case 3:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[12 + rule.Phase] * current1 * voltage1);
                    break;

                    case 4:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[15 + rule.Phase] * current1 * voltage1);
                    break;

                    case 5:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[26] * current1 * voltage1);
                    break;

                    case 6:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[27] * current1 * voltage1);
                    break;

                    case 7:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[28] * current1 * voltage1);
                    break;

                  }

                }
                catch (Exception ex) {
                  Logger.getInstance().Error(_deviceId, "Communication", "Reading out event failed", ex.Message);
                }
              }
            }
          }
        }
      }
      else {

        // Indexes 2 and 3, and any other index not handled above, use the rule table for types 3
        // and 4; a missing rule again ends the method before binding.
        RecordEvent_3_4_RuleEA rule = dbDevice.tableEvent_3_4_Rules.GetRecord(_wEDateTime.EventRecordId);

        if (rule == null) {
          return;
        }

        if (_wEDateTime.EventType == 2) {
          pictureBoxEvent.Image = Properties.Resources.EventType3_m;
        }
        else {
          pictureBoxEvent.Image = Properties.Resources.EventType4_m;
        }

        labelEventDetails1.Text = Language.getInstance().GetString("eventView.eventDetails.label")
          + ": "
          + (_wEDateTime.EventType + 1)
          + Environment.NewLine + Language.getInstance().GetString("eventView.eventDetails.unit")
          + ": "
          + Utility.GetUnitName(rule.Unit)
          + " (" + Utility.GetUnit2(rule.Unit) + ")";

        if (rule.Phase != 4) {

          labelEventDetails1.Text += Language.getInstance().GetString("eventView.eventDetails.phase")
            + ": L" + (rule.Phase + 1) + Environment.NewLine;
        }

          // The duration line shows the hysteresis text when Rule5 is 0 and the delta time text
          // otherwise, followed by Rule3 seconds.
          labelEventDetails1.Text += Language.getInstance().GetString("eventView.eventDetails.thresholdValue 1")
          + ": "
          + rule.Rule1 + Utility.GetUnit2(rule.Unit) + Environment.NewLine
          + Language
            .getInstance()
            .GetString("eventView.eventDetails.thresholdValue 2")
          + ": "
          + rule.Rule4 + Utility.GetUnit2(rule.Unit) + Environment.NewLine
          + Language.getInstance().GetString("eventView.eventDetails.duration")
          + ": "
          + Language.getInstance().GetString(rule.Rule5 == 0 ? "eventView.eventDetails.hysteresis"
           : "eventView.eventDetails.deltaTime")
          + " " + rule.Rule3 + Language.getInstance().GetString("eventView.eventDetails.seconds") +
          Environment.NewLine
          + Language.getInstance().GetString("eventView.eventDetails.hysteresis")
          + ": " + rule.Hysteresis;


        chartEvents.ChartAreas[0].AxisY.Title = Utility.GetUnit(rule.Unit);
        chartEvents.Series[0].LegendText = (rule.Phase == 4
          ? Utility.GetUnitName(rule.Unit)
          : "L" + (rule.Phase + 1) + ": "
            + Utility.GetUnitName(rule.Unit));
        chartEvents.Series[1].LegendText = Language.getInstance().GetString("eventView.chart.event");
        chartEvents.Series[2].LegendText = Language.getInstance().GetString("eventView.eventDetails.thresholdValue 1")
                                           + " "
                                           + rule.Rule1 + Utility.GetUnit2(rule.Unit);
        // A preceding type 1/2 report disables series 3, so it has to be enabled again here.
        chartEvents.Series[3].Enabled = true;
        chartEvents.Series[3].LegendText = Language.getInstance().GetString("eventView.eventDetails.thresholdValue 2")
                                           + " "
                                           + rule.Rule4 + Utility.GetUnit2(rule.Unit);
        // These three values are kept in fields for FillChart2, which runs right after this method
        // for index 2.
        threshold1 = rule.Rule1;
        threshold2 = rule.Rule4;
        _hysterisisValue = rule.HysteresisValue;

        // The general curve is built exactly as in the type 1/2 branch, only with the 3/4 rule's
        // unit and phase.
        List<RecordMeasurementsEA> measurements = dbDevice.tableMeasuremnets.GetRecords(_wEDateTime.Start, _wEDateTime.End);
        if (measurements == null) {
          return;
        }

        foreach (RecordMeasurementsEA measurement in measurements) {
          voltage = measurement.Values32[0] * 0.1f;
          current = measurement.Values32[1];
          try {
            switch (rule.Unit) {
              case 0:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[3 + rule.Phase] * voltage * 0.1f);
              break;
              case 1:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[6 + rule.Phase] * current * 0.001f);
              break;
              case 2:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[9 + rule.Phase] * current * voltage);
              break;
              case 3:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[12 + rule.Phase] * current * voltage);
              break;
              case 4:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[15 + rule.Phase] * current * voltage);
              break;
              case 5:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[26] * current * voltage);
              break;
              case 6:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[27] * current * voltage);
              break;
              case 7:
              dataGeneral.Add(measurement.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                measurement.Values32[28] * current * voltage);
              break;
            }
          }
          catch (Exception ex) {
            Logger.getInstance().Error(_deviceId, "Communication", "Reading out event failed", ex.Message);
          }
        }

        List<RecordEvent_3_4_EA> events = dbDevice.tableEvents_3_4_.GetCompleteRecords(rule.RecordId,
          _wEDateTime.Start,
          _wEDateTime.End);
        if (events != null) {
          foreach (RecordEvent_3_4_EA eventRecord in events) {
            // Events of types 3 and 4 span the measurement records from M1Id to M4Id, not to M3Id.
            List<RecordMeasurementsEA> eventMeasurements = dbDevice.tableMeasuremnets.GetRecords(eventRecord.M1Id,
              eventRecord.M4Id);
            if (eventMeasurements != null) {
              for (int i = 0; i < eventMeasurements.Count; i++) {
                measurementComplete = eventMeasurements[i];
                try {
                  float voltage1 = measurementComplete.Values32[0] * 0.1f,
                  current1 = measurementComplete.Values32[1];

                  switch (rule.Unit) {

                    case 0:

                    // As above, a duplicate timestamp or a short array makes Add or the index
                    // throw, and only that point is skipped.
                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[3 + rule.Phase] * voltage1 * 0.1f);
                    break;
                    case 1:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[6 + rule.Phase] * current1 * 0.001f);
                    break;

                    case 2:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[9 + rule.Phase] * current1 * voltage1);
                    break;

                    case 3:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[12 + rule.Phase] * current1 * voltage1);
                    break;

                    case 4:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[15 + rule.Phase] * current1 * voltage1);
                    break;

                    case 5:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[26] * current1 * voltage1);
                    break;

                    case 6:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[27] * current1 * voltage1);
                    break;

                    case 7:

                    dataEvents.Add(measurementComplete.Time.ToString("dd.MM.yyyy HH:mm:ss"),
                      measurementComplete.Values32[28] * current1 * voltage1);
                    break;
                  }
                }

                catch (Exception ex) {
                  Logger.getInstance().Error(_deviceId, "Communication", "Reading out event failed", ex.Message);
                }
              }
            }
          }
        }
      }

      /* End of Event 3 & 4 */

      chartEvents.Series[0].Points.DataBindXY(dataGeneral.Keys, dataGeneral.Values);

      // Series 0 was bound from dataGeneral before this loop, so it keeps the full measured
      // values. The keys are copied to an array because the loop writes values through the
      // indexer, which would break an enumeration over Keys.
      string[] array = dataGeneral.Keys.ToArray();
      // The threshold lists are rebuilt with one entry per timestamp, so each threshold line has
      // as many points as there are X values.
      dataThreshold1.Clear();
      dataThreshold2.Clear();

      for (int i = 0; i < array.Length; i++) {
        string str = array[i];

        // Every timestamp not in an event becomes 0, while event timestamps keep their measured
        // value. Example: keys t1, t2, t3 with only t2 in dataEvents end as 0, v2, 0. FillChart2
        // depends on this shape.
        if (!dataEvents.Keys.Contains(str)) {
          dataGeneral[str] = 0.0f;
        }

        dataThreshold1.Add(threshold1);
        dataThreshold2.Add(threshold2);
      }

      // Series 1 draws the zeroed copy, so event points stand apart from a run of zeros, and both
      // threshold series are flat lines over the same X values.
      chartEvents.Series[1].Points.DataBindXY(dataGeneral.Keys, dataGeneral.Values);
      chartEvents.Series[2].Points.DataBindXY(dataGeneral.Keys, dataThreshold1);
      // Series 3 is bound even while it is disabled, so its points are ready when it is shown.
      chartEvents.Series[3].Points.DataBindXY(dataGeneral.Keys, dataThreshold2);
    }

    /// <summary>
    /// Fills the second chart with the on/off state derived from the thresholds and the hysteresis (event type 3 only).
    /// </summary>
    private void FillChart2() {

      // These are plot levels for the on/off line, not measured values.
      float onValue = 100f;
      float offValue = 50f;

      // Only index 2 is drawn; for every other index the second chart stays as InitFill cleared
      // it.
      if (_wEDateTime.EventType == 2) {

        // isOn carries over from point to point, so each point's state depends on the points
        // before it.
        bool isOn = false;
        float stateValue = offValue;

        // Keys are copied because every value is overwritten inside the loop.
        var keys = dataGeneral.Keys.ToArray();

        foreach (string key in keys) {
          stateValue = offValue;

          // A zero point, meaning a point outside any event, is always drawn off but leaves isOn
          // unchanged, so the next event point continues the current state.
          if (dataGeneral[key] > 0.0) {
            if (!isOn) {

              // Switching on needs at least threshold1, and staying on needs at least threshold2
              // minus the hysteresis. Example with 100, 80 and 5: values 120, 90, 70, 0, 90 give
              // 100, 100, 50, 50, 50. The 70 is below 75 and clears isOn, so the last 90 would
              // need 100 again.
              if (dataGeneral[key] >= threshold1) {

                stateValue = onValue;
                isOn = true;
              }
            }
            else if (dataGeneral[key] >= threshold2 - _hysterisisValue) {
              stateValue = onValue;
            }
            else {
              isOn = false;
            }
          }

          // After this loop dataGeneral holds only states, no measured values; the next FillChart
          // clears and refills it.
          dataGeneral[key] = stateValue;
        }

        chartEvents2.Series[0].Points.DataBindXY(dataGeneral.Keys, dataGeneral.Values);
      }
    }

    /// <summary>
    /// Fills the numerical data into the data grid view of the numerical report page.
    /// </summary>
    private void FillDataGridView() {

      // Only index 2 is filled, the only case in which the numerical page is visible.
      if (_wEDateTime.EventType == 2) {

        // The rule is read again by the same record id as in FillChart; if it is missing, the
        // total labels keep the text of the previous report.
        RecordEvent_3_4_RuleEA rule = dbDevice.tableEvent_3_4_Rules
          .GetRecord(_wEDateTime.EventRecordId);

        if (rule != null) {

          // The totals add up only events whose measurement and energy records are all found.
          double totalConsumption = 0.0;
          double totalOperatingMinutes = 0.0;
          int eventCount = 0;

          List<RecordEvent_3_4_EA> events = dbDevice.tableEvents_3_4_.GetCompleteRecords(rule.RecordId,
            _wEDateTime.Start,
            _wEDateTime.End);
          if (events != null) {
            foreach (RecordEvent_3_4_EA eventRecord in events) {

              // Every event gets a row and a running number, even when its data is missing, so
              // eventCount counts all events, including those with empty time cells.
              DataGridViewRow dataGridViewRow = new DataGridViewRow();

              ++eventCount;
              dataGridViewRow.CreateCells(dataGridViewNumericReport1);
              dataGridViewRow.Cells[0].Value = eventCount;
              // Start and stop come from M2Id and M3Id, not from the M1Id to M4Id span that the
              // chart draws.
              RecordMeasurementsEA startMeasurement = dbDevice.tableMeasuremnets.GetRecord(eventRecord.M2Id);
              RecordMeasurementsEA stopMeasurement = dbDevice.tableMeasuremnets.GetRecord(eventRecord.M3Id);
              if (startMeasurement == null || stopMeasurement == null) {
                dataGridViewNumericReport1.Rows.Add(dataGridViewRow);
              }
              else {

                // The energy records are looked up by the times of the start and stop
                // measurements, not by record id.
                RecordEnergiesEA startEnergies = ((TableEnergiesEA)dbDevice.tableEnergies).GetRecord(startMeasurement
                  .Time);
                RecordEnergiesEA stopEnergies = ((TableEnergiesEA)dbDevice.tableEnergies).GetRecord(stopMeasurement
                  .Time);

                if (startEnergies == null || stopEnergies == null) {

                  // A row with only its number is added when either energy record is missing.
                  dataGridViewNumericReport1.Rows.Add(dataGridViewRow);
                }
                else {
                  double startVoltage = startMeasurement.Values32[0] * 0.1;
                  double startCurrent = startMeasurement.Values32[1];
                  double stopVoltage = stopMeasurement.Values32[0] * 0.1;
                  double stopCurrent = stopMeasurement.Values32[1];
                  // Each side is Values64[1] times voltage times current. Example: stop 300 * 230
                  // * 2 = 138000 and start 100 * 230 * 2 = 46000 give 92000, which the cell shows
                  // as 92000 / 3600000 = 0.0256, rounded to 0.03.
                  double consumption = stopEnergies.Values64[1] * stopVoltage * stopCurrent -
                    startEnergies.Values64[1] * startVoltage * startCurrent;

                  // Minutes keep their fraction, so a 90-second run gives 1.5.
                  double totalMinutes = stopMeasurement.Time.Subtract(startMeasurement.Time).TotalMinutes;

                  dataGridViewRow.Cells[1].Value = startMeasurement.Time.ToString("dd.MM.yyyy HH:mm:ss");
                  dataGridViewRow.Cells[2].Value = stopMeasurement.Time.ToString("dd.MM.yyyy HH:mm:ss");
                  dataGridViewRow.Cells[3].Value = totalMinutes;
                  // The cell shows the rounded figure, but the totals add the unrounded
                  // consumption, so the total can differ from the sum of the shown rows.
                  dataGridViewRow.Cells[4].Value = Math.Round(consumption / 3600000.0, 2);
                  dataGridViewNumericReport1.Rows.Add(dataGridViewRow);
                  totalConsumption = totalConsumption + consumption;
                  totalOperatingMinutes = totalOperatingMinutes + totalMinutes;
                }
              }
            }
          }

          // The units "minutes" and "kWh" are fixed text and are not taken from Language.
          labelTotalStartStopCountValue.Text = eventCount.ToString();
          labelTotalOperatingTimeValue.Text = totalOperatingMinutes.ToString() + " minutes";
          labelTotalConsumptionValue.Text = (Math.Round(totalConsumption / 3600000.0, 2)).ToString() + " kWh";
        }
      }
    }

    /// <summary>
    /// Moves the report time range back by one day and shows the report again.
    /// </summary>
    /// <param name="sender">The back button</param>
    /// <param name="e">The event arguments</param>
    private void buttonBack_Click(object sender, EventArgs e)
    {
      // Both buttons do nothing until the dialog has requested a report.
      if (!_wEDateTime.CreateReport) return;

      // Start and End move together, so the length of the range stays the same; crossing into
      // another year makes InitFill open that year's file.
      _wEDateTime.Start = _wEDateTime.Start.AddDays(-1);
      _wEDateTime.End = _wEDateTime.End.AddDays(-1);

      // Tab pages are not touched here, since EventType is unchanged since the last dialog and the
      // visible pages still match it.
      if (InitFill())
      {
        FillChart();

        /* Event type 3 also has the second chart and the numerical report */
        if (_wEDateTime.EventType == 2)
        {
          // The same order as in the link handler is needed, because FillChart2 reads dataGeneral
          // as FillChart leaves it.
          FillChart2();
          FillDataGridView();
        }
      }
    }

    /// <summary>
    /// Moves the report time range forward by one day and shows the report again.
    /// </summary>
    /// <param name="sender">The next button</param>
    /// <param name="e">The event arguments</param>
    private void buttonNext_Click(object sender, EventArgs e)
    {
      // This mirrors buttonBack_Click with the range moved forward one day.
      if (!_wEDateTime.CreateReport) return;

      // A failed InitFill, for example when the device has no file for the new year, leaves the
      // controls empty but the range shifted.
      _wEDateTime.Start = _wEDateTime.Start.AddDays(1);
      _wEDateTime.End = _wEDateTime.End.AddDays(1);

      if (InitFill())
      {
        FillChart();

        /* Event type 3 also has the second chart and the numerical report */
        if (_wEDateTime.EventType == 2)
        {
          FillChart2();
          FillDataGridView();
        }
      }
    }

    /// <summary>
    /// The GUI text initialization element.
    /// </summary>
    private void SetText()

    {
      // The header, link, tab and label texts are taken from Language, and SetText runs once from
      // the constructor.
      labelEventView.Text = Language.getInstance().GetString("eventView.label.eventDiagram");

      linkLabelCreateReport1.Text = Language.getInstance().GetString("eventView.hyperlink.reportCreate");

      // These legend texts are placeholders; FillChart replaces those of series 0 to 2 for every
      // report and that of series 3 for types 3 and 4.
      chartEvents.Series[0].LegendText = "eventView.chart.measurement";
      chartEvents.Series[1].LegendText = "eventView.chart.measurement";
      chartEvents.Series[2].LegendText = "eventView.chart.measurement";
      chartEvents.Series[3].LegendText = "eventView.chart.measurement";

      tabPageGraphicReport.Text = Language.getInstance().GetString("eventView.tabPage.graphic");
      tabPageGraphicReport2.Text = Language.getInstance().GetString("eventView.tabPage.graphic2");
      tabPageNumericalReport.Text = Language.getInstance().GetString("eventView.tabPage.numeric");

      // ColumnEventNo and ColumnConsumption keep the header text set in InitializeComponent.
      ColumnStartTime.HeaderText = Language.getInstance().GetString("eventView.startTime");
      ColumnStopTime.HeaderText = Language.getInstance().GetString("eventView.stopTime");
      ColumnOperatingTime.HeaderText = Language.getInstance().GetString("eventView.operatingTime");

      labelTotalStartStopCount.Text = Language.getInstance().GetString("eventView.totalStartStopCount");
      labelTotalOperatingTime.Text = Language.getInstance().GetString("eventView.totalOperatingTime");
      labelTotalConsumption.Text = Language.getInstance().GetString("eventView.totalConsumption");

      // The series is found by name; chartEvents also has a series named "seriesEvent", but this
      // lookup is on chartEvents2.
      chartEvents2.Series["seriesEvent"].LegendText = Language.getInstance().GetString("eventView.chart.event");
    }

    #region Resize Events

    /// <summary>
    /// Adapts the column widths of the numerical report when the form is resized.
    /// </summary>
    /// <param name="sender">The form</param>
    /// <param name="e">The event arguments</param>
    private void FormEventViewerEA_Resize(object sender, EventArgs e)
    {

      // The grid docks to fill its panel, so its width follows the form and the column widths are
      // spread again from the current width.
      Init_dataGridViewNumericReport1();

    }
    #endregion

    /// <summary>
    /// Releases the resources used by the form.
    /// </summary>
    /// <param name="disposing">True to release managed resources as well</param>
    protected override void Dispose(bool disposing)
    {
      // Components in the container are released only for an explicit dispose, and the base call
      // then releases the form and its controls.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Initialize the various GUI elements.
    /// </summary>
    private void InitializeComponent()
    {
      ChartArea chartArea = new ChartArea();
      Legend legend = new Legend();
      Series series1 = new Series();
      Series series2 = new Series();
      Series series3 = new Series();
      Series series4 = new Series();
      ChartArea chartArea2 = new ChartArea();
      Legend legend2 = new Legend();
      Series series5 = new Series();

      splitContainerLayer1 = new SplitContainer();
      labelEventView = new Label();
      splitContainerLayer2 = new SplitContainer();
      splitContainerLayer4 = new SplitContainer();
      labelReportInfo1 = new Label();
      linkLabelCreateReport1 = new LinkLabel();
      buttonBack = new Button();
      buttonNext = new Button();
      splitContainerLayer3 = new SplitContainer();
      splitContainerLayer5 = new SplitContainer();
      labelEventDetails1 = new Label();
      pictureBoxEvent = new PictureBox();
      tabControlReport = new TabControl();
      tabPageGraphicReport = new TabPage();
      chartEvents = new Chart();
      tabPageGraphicReport2 = new TabPage();
      chartEvents2 = new Chart();
      tabPageNumericalReport = new TabPage();
      splitContainer1 = new SplitContainer();
      dataGridViewNumericReport1 = new DataGridView();
      ColumnEventNo = new DataGridViewTextBoxColumn();
      ColumnStartTime = new DataGridViewTextBoxColumn();
      ColumnStopTime = new DataGridViewTextBoxColumn();
      ColumnOperatingTime = new DataGridViewTextBoxColumn();
      ColumnConsumption = new DataGridViewTextBoxColumn();
      labelTotalConsumptionValue = new Label();
      labelTotalConsumption = new Label();
      labelTotalOperatingTimeValue = new Label();
      labelTotalOperatingTime = new Label();
      labelTotalStartStopCountValue = new Label();
      labelTotalStartStopCount = new Label();
      splitContainerLayer1.Panel1.SuspendLayout();
      splitContainerLayer1.Panel2.SuspendLayout();
      splitContainerLayer1.SuspendLayout();
      splitContainerLayer2.Panel1.SuspendLayout();
      splitContainerLayer2.Panel2.SuspendLayout();
      splitContainerLayer2.SuspendLayout();
      splitContainerLayer4.Panel1.SuspendLayout();
      splitContainerLayer4.Panel2.SuspendLayout();
      splitContainerLayer4.SuspendLayout();
      splitContainerLayer3.Panel1.SuspendLayout();
      splitContainerLayer3.SuspendLayout();
      splitContainerLayer5.Panel1.SuspendLayout();
      splitContainerLayer5.Panel2.SuspendLayout();
      splitContainerLayer5.SuspendLayout();
      ((ISupportInitialize)pictureBoxEvent).BeginInit();
      tabControlReport.SuspendLayout();
      tabPageGraphicReport.SuspendLayout();
      ((ISupportInitialize)chartEvents).BeginInit();
      tabPageGraphicReport2.SuspendLayout();
      ((ISupportInitialize)chartEvents2).BeginInit();
      tabPageNumericalReport.SuspendLayout();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      ((ISupportInitialize)dataGridViewNumericReport1).BeginInit();
      SuspendLayout();
      // 
      // splitContainerLayer1
      // 
      splitContainerLayer1.Dock = DockStyle.Fill;
      splitContainerLayer1.FixedPanel = FixedPanel.Panel1;
      splitContainerLayer1.IsSplitterFixed = true;
      splitContainerLayer1.Location = new Point(0, 0);
      splitContainerLayer1.Name = "splitContainerLayer1";
      splitContainerLayer1.Orientation = Orientation.Horizontal;
      // 
      // splitContainerLayer1.Panel1
      // 
      splitContainerLayer1.Panel1.BackgroundImage = Properties.Resources.backgroundtop;
      splitContainerLayer1.Panel1.BackgroundImageLayout = ImageLayout.Stretch;
      splitContainerLayer1.Panel1.Controls.Add(labelEventView);
      // 
      // splitContainerLayer1.Panel2
      // 
      splitContainerLayer1.Panel2.Controls.Add(splitContainerLayer2);
      splitContainerLayer1.Size = new Size(826, 591);
      splitContainerLayer1.SplitterDistance = 67;
      splitContainerLayer1.SplitterWidth = 1;
      splitContainerLayer1.TabIndex = 0;
      // 
      // labelEventView
      // 
      labelEventView.AutoSize = true;
      labelEventView.BackColor = Color.Transparent;
      labelEventView.Font = new Font("Microsoft Sans Serif", 20.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
      labelEventView.ForeColor = Color.White;
      labelEventView.Location = new Point(12, 15);
      labelEventView.Name = "labelEventView";
      labelEventView.Size = new Size(221, 35);
      labelEventView.TabIndex = 0;
      labelEventView.Text = "Event diagram";
      // 
      // splitContainerLayer2
      // 
      splitContainerLayer2.Dock = DockStyle.Fill;
      splitContainerLayer2.FixedPanel = FixedPanel.Panel1;
      splitContainerLayer2.IsSplitterFixed = true;
      splitContainerLayer2.Location = new Point(0, 0);
      splitContainerLayer2.Name = "splitContainerLayer2";
      splitContainerLayer2.Orientation = Orientation.Horizontal;
      // 
      // splitContainerLayer2.Panel1
      // 
      splitContainerLayer2.Panel1.Controls.Add(splitContainerLayer4);
      // 
      // splitContainerLayer2.Panel2
      // 
      splitContainerLayer2.Panel2.Controls.Add(splitContainerLayer3);
      splitContainerLayer2.Size = new Size(826, 523);
      splitContainerLayer2.SplitterDistance = 54;
      splitContainerLayer2.TabIndex = 0;
      // 
      // splitContainerLayer4
      // 
      splitContainerLayer4.Dock = DockStyle.Fill;
      splitContainerLayer4.FixedPanel = FixedPanel.Panel2;
      splitContainerLayer4.IsSplitterFixed = true;
      splitContainerLayer4.Location = new Point(0, 0);
      splitContainerLayer4.Name = "splitContainerLayer4";
      // 
      // splitContainerLayer4.Panel1
      // 
      splitContainerLayer4.Panel1.Controls.Add(labelReportInfo1);
      splitContainerLayer4.Panel1.Controls.Add(linkLabelCreateReport1);
      // 
      // splitContainerLayer4.Panel2
      // 
      splitContainerLayer4.Panel2.Controls.Add(buttonBack);
      splitContainerLayer4.Panel2.Controls.Add(buttonNext);
      splitContainerLayer4.Size = new Size(826, 54);
      splitContainerLayer4.SplitterDistance = 771;
      splitContainerLayer4.SplitterWidth = 1;
      splitContainerLayer4.TabIndex = 0;
      // 
      // labelReportInfo1
      // 
      labelReportInfo1.AutoSize = true;
      labelReportInfo1.Location = new Point(12, 32);
      labelReportInfo1.Name = "labelReportInfo1";
      labelReportInfo1.Size = new Size(0, 15);
      labelReportInfo1.TabIndex = 4;
      labelReportInfo1.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // linkLabelCreateReport1
      // 
      linkLabelCreateReport1.AutoSize = true;
      linkLabelCreateReport1.LinkColor = Color.Black;
      linkLabelCreateReport1.Location = new Point(12, 10);
      linkLabelCreateReport1.Name = "linkLabelCreateReport1";
      linkLabelCreateReport1.Size = new Size(83, 15);
      linkLabelCreateReport1.TabIndex = 5;
      linkLabelCreateReport1.TabStop = true;
      linkLabelCreateReport1.Text = "Create report...";
      linkLabelCreateReport1.LinkClicked += linkLabelCreateReport1_LinkClicked;
      // 
      // buttonBack
      // 
      buttonBack.BackColor = Color.Transparent;
      buttonBack.BackgroundImage = Properties.Resources.leftArrow;
      buttonBack.BackgroundImageLayout = ImageLayout.Center;
      buttonBack.Location = new Point(-1, 18);
      buttonBack.Name = "buttonBack";
      buttonBack.Size = new Size(26, 18);
      buttonBack.TabIndex = 7;
      buttonBack.UseVisualStyleBackColor = false;
      buttonBack.Click += buttonBack_Click;
      // 
      // buttonNext
      // 
      buttonNext.BackColor = Color.Transparent;
      buttonNext.BackgroundImage = Properties.Resources.rightArrow;
      buttonNext.BackgroundImageLayout = ImageLayout.Center;
      buttonNext.Location = new Point(29, 18);
      buttonNext.Name = "buttonNext";
      buttonNext.Size = new Size(26, 18);
      buttonNext.TabIndex = 6;
      buttonNext.UseVisualStyleBackColor = false;
      buttonNext.Click += buttonNext_Click;
      // 
      // splitContainerLayer3
      // 
      splitContainerLayer3.Dock = DockStyle.Fill;
      splitContainerLayer3.FixedPanel = FixedPanel.Panel2;
      splitContainerLayer3.IsSplitterFixed = true;
      splitContainerLayer3.Location = new Point(0, 0);
      splitContainerLayer3.Name = "splitContainerLayer3";
      splitContainerLayer3.Orientation = Orientation.Horizontal;
      // 
      // splitContainerLayer3.Panel1
      // 
      splitContainerLayer3.Panel1.Controls.Add(splitContainerLayer5);
      splitContainerLayer3.Size = new Size(826, 465);
      splitContainerLayer3.SplitterDistance = 439;
      splitContainerLayer3.SplitterWidth = 1;
      splitContainerLayer3.TabIndex = 0;
      // 
      // splitContainerLayer5
      // 
      splitContainerLayer5.Dock = DockStyle.Fill;
      splitContainerLayer5.FixedPanel = FixedPanel.Panel1;
      splitContainerLayer5.IsSplitterFixed = true;
      splitContainerLayer5.Location = new Point(0, 0);
      splitContainerLayer5.Name = "splitContainerLayer5";
      splitContainerLayer5.Orientation = Orientation.Horizontal;
      // 
      // splitContainerLayer5.Panel1
      // 
      splitContainerLayer5.Panel1.Controls.Add(labelEventDetails1);
      splitContainerLayer5.Panel1.Controls.Add(pictureBoxEvent);
      // 
      // splitContainerLayer5.Panel2
      // 
      splitContainerLayer5.Panel2.Controls.Add(tabControlReport);
      splitContainerLayer5.Size = new Size(826, 439);
      splitContainerLayer5.SplitterDistance = 92;
      splitContainerLayer5.SplitterWidth = 1;
      splitContainerLayer5.TabIndex = 0;
      // 
      // labelEventDetails1
      // 
      labelEventDetails1.AutoSize = true;
      labelEventDetails1.Location = new Point(112, 36);
      labelEventDetails1.Name = "labelEventDetails1";
      labelEventDetails1.Size = new Size(0, 15);
      labelEventDetails1.TabIndex = 1;
      // 
      // pictureBoxEvent
      // 
      pictureBoxEvent.BackColor = Color.Transparent;
      pictureBoxEvent.Location = new Point(18, 14);
      pictureBoxEvent.Name = "pictureBoxEvent";
      pictureBoxEvent.Size = new Size(70, 70);
      pictureBoxEvent.TabIndex = 0;
      pictureBoxEvent.TabStop = false;
      // 
      // tabControlReport
      // 
      tabControlReport.Controls.Add(tabPageGraphicReport);
      tabControlReport.Controls.Add(tabPageGraphicReport2);
      tabControlReport.Controls.Add(tabPageNumericalReport);
      tabControlReport.Dock = DockStyle.Fill;
      tabControlReport.Location = new Point(0, 0);
      tabControlReport.Name = "tabControlReport";
      tabControlReport.SelectedIndex = 0;
      tabControlReport.Size = new Size(826, 346);
      tabControlReport.TabIndex = 1;
      // 
      // tabPageGraphicReport
      // 
      tabPageGraphicReport.Controls.Add(chartEvents);
      tabPageGraphicReport.Location = new Point(4, 22);
      tabPageGraphicReport.Name = "tabPageGraphicReport";
      tabPageGraphicReport.Padding = new Padding(3);
      tabPageGraphicReport.Size = new Size(818, 320);
      tabPageGraphicReport.TabIndex = 0;
      tabPageGraphicReport.Text = "Graphic report";
      tabPageGraphicReport.UseVisualStyleBackColor = true;
      // 
      // chartEvents
      // 
      chartEvents.BackColor = Color.Transparent;
      chartEvents.BackGradientStyle = GradientStyle.LeftRight;
      chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
      chartArea.AxisX.IsLabelAutoFit = false;
      chartArea.AxisX.IsMarginVisible = false;
      chartArea.AxisX.LabelStyle.IsStaggered = true;
      chartArea.AxisY.IsLabelAutoFit = false;
      chartArea.BackColor = Color.Transparent;
      chartArea.CursorX.IsUserEnabled = true;
      chartArea.CursorX.IsUserSelectionEnabled = true;
      chartArea.CursorY.IsUserEnabled = true;
      chartArea.CursorY.IsUserSelectionEnabled = true;
      chartArea.Name = "ChartArea1";
      chartEvents.ChartAreas.Add(chartArea);
      chartEvents.Dock = DockStyle.Fill;
      legend.BackColor = Color.Transparent;
      legend.DockedToChartArea = "ChartArea1";
      legend.Name = "Legend1";
      legend.TableStyle = LegendTableStyle.Tall;
      chartEvents.Legends.Add(legend);
      chartEvents.Location = new Point(3, 3);
      chartEvents.Name = "chartEvents";
      series1.ChartArea = "ChartArea1";
      series1.ChartType = SeriesChartType.Line;
      series1.Legend = "Legend1";
      series1.LegendToolTip = "bbb";
      series1.Name = "seriesMeasurement1";
      series2.ChartArea = "ChartArea1";
      series2.ChartType = SeriesChartType.FastPoint;
      series2.Legend = "Legend1";
      series2.LegendToolTip = "aaa";
      series2.Name = "seriesEvent";
      series2.YValuesPerPoint = 2;
      series3.ChartArea = "ChartArea1";
      series3.ChartType = SeriesChartType.Line;
      series3.Legend = "Legend1";
      series3.LegendText = "Thresholdvalue 1";
      series3.Name = "seriesThreshold1";
      series4.ChartArea = "ChartArea1";
      series4.ChartType = SeriesChartType.Line;
      series4.Legend = "Legend1";
      series4.LegendText = "Thresholdvalue 2";
      series4.Name = "seriesThreshold2";
      chartEvents.Series.Add(series1);
      chartEvents.Series.Add(series2);
      chartEvents.Series.Add(series3);
      chartEvents.Series.Add(series4);
      chartEvents.Size = new Size(812, 314);
      chartEvents.TabIndex = 0;
      // 
      // tabPageGraphicReport2
      // 
      tabPageGraphicReport2.Controls.Add(chartEvents2);
      tabPageGraphicReport2.Location = new Point(4, 22);
      tabPageGraphicReport2.Name = "tabPageGraphicReport2";
      tabPageGraphicReport2.Size = new Size(818, 320);
      tabPageGraphicReport2.TabIndex = 2;
      tabPageGraphicReport2.Text = "Graphic report 2";
      tabPageGraphicReport2.UseVisualStyleBackColor = true;
      // 
      // chartEvents2
      // 
      chartEvents2.BackColor = Color.Transparent;
      chartEvents2.BackGradientStyle = GradientStyle.LeftRight;
      chartArea2.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
      chartArea2.AxisX.IsLabelAutoFit = false;
      chartArea2.AxisX.IsMarginVisible = false;
      chartArea2.AxisY.LabelStyle.IsEndLabelVisible = false;
      chartArea2.BackColor = Color.Transparent;
      chartArea2.CursorX.IsUserSelectionEnabled = true;
      chartArea2.Name = "ChartArea1";
      chartEvents2.ChartAreas.Add(chartArea2);
      chartEvents2.Dock = DockStyle.Fill;
      legend2.BackColor = Color.Transparent;
      legend2.Name = "Legend1";
      legend2.TableStyle = LegendTableStyle.Tall;
      chartEvents2.Legends.Add(legend2);
      chartEvents2.Location = new Point(0, 0);
      chartEvents2.Name = "chartEvents2";
      series5.BorderWidth = 3;
      series5.ChartArea = "ChartArea1";
      series5.ChartType = SeriesChartType.Line;
      series5.Legend = "Legend1";
      series5.LegendText = "Event";
      series5.Name = "seriesEvent";
      chartEvents2.Series.Add(series5);
      chartEvents2.Size = new Size(818, 320);
      chartEvents2.TabIndex = 1;
      chartEvents2.Text = "chartEvents2";
      // 
      // tabPageNumericalReport
      // 
      tabPageNumericalReport.Controls.Add(splitContainer1);
      tabPageNumericalReport.Location = new Point(4, 22);
      tabPageNumericalReport.Name = "tabPageNumericalReport";
      tabPageNumericalReport.Padding = new Padding(3);
      tabPageNumericalReport.Size = new Size(818, 320);
      tabPageNumericalReport.TabIndex = 1;
      tabPageNumericalReport.Text = "Numerical report";
      tabPageNumericalReport.UseVisualStyleBackColor = true;
      // 
      // splitContainer1
      // 
      splitContainer1.Dock = DockStyle.Fill;
      splitContainer1.Location = new Point(3, 3);
      splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      splitContainer1.Panel1.Controls.Add(dataGridViewNumericReport1);
      // 
      // splitContainer1.Panel2
      // 
      splitContainer1.Panel2.Controls.Add(labelTotalConsumptionValue);
      splitContainer1.Panel2.Controls.Add(labelTotalConsumption);
      splitContainer1.Panel2.Controls.Add(labelTotalOperatingTimeValue);
      splitContainer1.Panel2.Controls.Add(labelTotalOperatingTime);
      splitContainer1.Panel2.Controls.Add(labelTotalStartStopCountValue);
      splitContainer1.Panel2.Controls.Add(labelTotalStartStopCount);
      splitContainer1.Size = new Size(812, 314);
      splitContainer1.SplitterDistance = 551;
      splitContainer1.TabIndex = 0;
      // 
      // dataGridViewNumericReport1
      // 
      dataGridViewNumericReport1.BackgroundColor = Color.White;
      dataGridViewNumericReport1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewNumericReport1.Columns.AddRange(new DataGridViewColumn[] {
            ColumnEventNo,
            ColumnStartTime,
            ColumnStopTime,
            ColumnOperatingTime,
            ColumnConsumption});
      dataGridViewNumericReport1.Dock = DockStyle.Fill;
      dataGridViewNumericReport1.Location = new Point(0, 0);
      dataGridViewNumericReport1.Name = "dataGridViewNumericReport1";
      dataGridViewNumericReport1.RowHeadersVisible = false;
      dataGridViewNumericReport1.Size = new Size(551, 314);
      dataGridViewNumericReport1.TabIndex = 0;
      // 
      // ColumnEventNo
      // 
      ColumnEventNo.HeaderText = "No.";
      ColumnEventNo.Name = "ColumnEventNo";
      // 
      // ColumnStartTime
      // 
      ColumnStartTime.HeaderText = "Start Time";
      ColumnStartTime.Name = "ColumnStartTime";
      // 
      // ColumnStopTime
      // 
      ColumnStopTime.HeaderText = "Stop Time";
      ColumnStopTime.Name = "ColumnStopTime";
      // 
      // ColumnOperatingTime
      // 
      ColumnOperatingTime.HeaderText = "Operating Time [min]";
      ColumnOperatingTime.Name = "ColumnOperatingTime";
      // 
      // ColumnConsumption
      // 
      ColumnConsumption.HeaderText = "Consumption [kWh]";
      ColumnConsumption.Name = "ColumnConsumption";
      // 
      // labelTotalConsumptionValue
      // 
      labelTotalConsumptionValue.AutoSize = true;
      labelTotalConsumptionValue.Location = new Point(169, 261);
      labelTotalConsumptionValue.Name = "labelTotalConsumptionValue";
      labelTotalConsumptionValue.Size = new Size(11, 15);
      labelTotalConsumptionValue.TabIndex = 5;
      labelTotalConsumptionValue.Text = "-";
      // 
      // labelTotalConsumption
      // 
      labelTotalConsumption.AutoSize = true;
      labelTotalConsumption.Location = new Point(26, 261);
      labelTotalConsumption.Name = "labelTotalConsumption";
      labelTotalConsumption.Size = new Size(96, 15);
      labelTotalConsumption.TabIndex = 4;
      labelTotalConsumption.Text = "Total consumption";
      // 
      // labelTotalOperatingTimeValue
      // 
      labelTotalOperatingTimeValue.AutoSize = true;
      labelTotalOperatingTimeValue.Location = new Point(169, 221);
      labelTotalOperatingTimeValue.Name = "labelTotalOperatingTimeValue";
      labelTotalOperatingTimeValue.Size = new Size(11, 15);
      labelTotalOperatingTimeValue.TabIndex = 3;
      labelTotalOperatingTimeValue.Text = "-";
      // 
      // labelTotalOperatingTime
      // 
      labelTotalOperatingTime.AutoSize = true;
      labelTotalOperatingTime.Location = new Point(26, 221);
      labelTotalOperatingTime.Name = "labelTotalOperatingTime";
      labelTotalOperatingTime.Size = new Size(135, 15);
      labelTotalOperatingTime.TabIndex = 2;
      labelTotalOperatingTime.Text = "Total operating time [min]";
      // 
      // labelTotalStartStopCountValue
      // 
      labelTotalStartStopCountValue.AutoSize = true;
      labelTotalStartStopCountValue.Location = new Point(169, 181);
      labelTotalStartStopCountValue.Name = "labelTotalStartStopCountValue";
      labelTotalStartStopCountValue.Size = new Size(11, 15);
      labelTotalStartStopCountValue.TabIndex = 1;
      labelTotalStartStopCountValue.Text = "-";
      // 
      // labelTotalStartStopCount
      // 
      labelTotalStartStopCount.AutoSize = true;
      labelTotalStartStopCount.Location = new Point(26, 181);
      labelTotalStartStopCount.Name = "labelTotalStartStopCount";
      labelTotalStartStopCount.Size = new Size(140, 15);
      labelTotalStartStopCount.TabIndex = 0;
      labelTotalStartStopCount.Text = "Total number of start-stop";
      // 
      // FormEventViewerEA
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(826, 591);
      Controls.Add(splitContainerLayer1);
      Name = "FormEventViewerEA";
      ShowIcon = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "FormEventViewerEA";
      Resize += FormEventViewerEA_Resize;
      splitContainerLayer1.Panel1.ResumeLayout(false);
      splitContainerLayer1.Panel1.PerformLayout();
      splitContainerLayer1.Panel2.ResumeLayout(false);
      splitContainerLayer1.ResumeLayout(false);
      splitContainerLayer2.Panel1.ResumeLayout(false);
      splitContainerLayer2.Panel2.ResumeLayout(false);
      splitContainerLayer2.ResumeLayout(false);
      splitContainerLayer4.Panel1.ResumeLayout(false);
      splitContainerLayer4.Panel1.PerformLayout();
      splitContainerLayer4.Panel2.ResumeLayout(false);
      splitContainerLayer4.ResumeLayout(false);
      splitContainerLayer3.Panel1.ResumeLayout(false);
      splitContainerLayer3.ResumeLayout(false);
      splitContainerLayer5.Panel1.ResumeLayout(false);
      splitContainerLayer5.Panel1.PerformLayout();
      splitContainerLayer5.Panel2.ResumeLayout(false);
      splitContainerLayer5.ResumeLayout(false);
      ((ISupportInitialize)pictureBoxEvent).EndInit();
      tabControlReport.ResumeLayout(false);
      tabPageGraphicReport.ResumeLayout(false);
      ((ISupportInitialize)chartEvents).EndInit();
      tabPageGraphicReport2.ResumeLayout(false);
      ((ISupportInitialize)chartEvents2).EndInit();
      tabPageNumericalReport.ResumeLayout(false);
      splitContainer1.Panel1.ResumeLayout(false);
      splitContainer1.Panel2.ResumeLayout(false);
      splitContainer1.Panel2.PerformLayout();
      splitContainer1.ResumeLayout(false);
      ((ISupportInitialize)dataGridViewNumericReport1).EndInit();
      ResumeLayout(false);

    }
  }


}
