/*
 * Adds hover tooltips to the chartCurrents chart, exposes two cost grids and an energy wrapper
 * through read-only properties, opens a print form from a button, builds the areas, legends and
 * line series of three charts, and frees the shared tooltip on disposal. The mouse-move handler
 * and Dispose both use the one chartToolTip field, so Dispose must run only after the form stops
 * taking mouse events. init0 and init1 add to chart1, chartCurrents and chartVoltages, so those
 * controls must already exist when they run.
 */
#region

using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace Norvavan.Tracking {
  public partial class FormStatisticsEA_2 : Form {

    #region functions

    /// <summary>
    /// One tooltip is shared by every mouse move over the chart. It is reused rather than created
    /// per event, and it is released in Dispose.
    /// </summary>
    private readonly System.Windows.Forms.ToolTip chartToolTip = new System.Windows.Forms.ToolTip();

    /// <summary>
    /// Clears the shared tooltip, hit-tests the cursor position for data points only, and for each
    /// point hit shows three lines: the series legend text, the point's axis label, and its first Y
    /// value. If several points are hit, each Show targets the same tooltip and control, so the
    /// last one remains visible.
    /// </summary>
    private void chartCurrents_MouseMove(object d, System.Windows.Forms.MouseEventArgs e) {
        string s0;
        System.Nullable<System.Drawing.Point> k0;
        k0 = new System.Nullable<System.Drawing.Point>();
        // w0 is only a local reference to the shared field, so RemoveAll and Show act on the same
        // tooltip that Dispose releases.
        System.Windows.Forms.ToolTip w0 = chartToolTip;
    
        // retrieve a reference to current mouse input coordinates 
        System.Drawing.Point p0 = e.Location;
    
        // check for duplicated coordinates (workaround for a highly frequent problem) 
        if (k0.HasValue && p0 == k0.Value) return;
    
        // we must call RemoveAll before the Show method at any mouse move event; 
        // obsoleted tooltips are removed, otherwise our tooltip behaviour ends up combined with standard one 
        w0.RemoveAll();
    
        k0 = p0;
    
        // check whether it is a valid data point; get a reference to the hovered object 
        foreach (System.Windows.Forms.DataVisualization.Charting.HitTestResult z0 in chartCurrents.HitTest
            (p0.X, 
            p0.Y, 
            false, 
            new System.Windows.Forms.DataVisualization.Charting.ChartElementType[] {System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint}
            ))
        {
            // DataPoint - an object corresponding to a single datapoint on a graph 
            if (z0.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint) {
                // The `as` cast yields null when the hit object is not a DataPoint, and the check
                // below then skips that result.
                System.Windows.Forms.DataVisualization.Charting.DataPoint f0 = z0.Object as System.Windows.Forms.DataVisualization.Charting.DataPoint;
                if (f0 != null) {
                    // valid data point; calculate the specific coordinates of given data point 
                    double l0 = z0.ChartArea.AxisX.ValueToPixelPosition(f0.XValue);
                    s0 = f0.AxisLabel;
                    string s1 = f0.LegendText;
                    // A line series stores one Y value per point, so index 0 is the plotted value.
                    double l1 = z0.ChartArea.AxisY.ValueToPixelPosition(f0.YValues[0]);
    
                    // add tooltip; an overloaded version of show method is used 
                    w0.Show(s1 + "\nTarih: " + s0 + "\nDeger: " + String.Format("{0:###,###,###,##0.00}", f0.YValues[0]), chartCurrents, p0.X, p0.Y - 15, 1000);
                }
            }
        }
    }

    #endregion
    #region properties

    /// <summary>
    /// Read-only, so outside code can read the value but cannot assign it.
    /// </summary>
    public string ImportExport
    {
      get { return importExport; }
    }


    /// <summary>
    /// ShowDialog blocks until the print form closes and makes this form its owner.
    /// </summary>
    private void buttonFaturaOlustur_Click( object sender, EventArgs e ) {
      var f = new FormStatisticsEAPrint();
      f.ShowDialog(this);
    }

    /// <summary>
    /// Returns the grid control itself, so callers can read or change its rows and columns
    /// directly.
    /// </summary>
    public DataGridView Cost1
    {
      get
      {
        return dataGridViewCost1;
      }
    }

    /// <summary>
    /// Like Cost1, this returns the live control instead of a snapshot of its data.
    /// </summary>
    public DataGridView Cost2
    {
      get
      {
        return dataGridViewCost2;
      }
    }

    /// <summary>
    /// Returns the reference held in _wrapperEnergy, so callers share the same instance as this
    /// form.
    /// </summary>
    public WrapperEnergy WrapperEnergy
    {
      get
      {
        return _wrapperEnergy;
      }
    }
    
    #endregion

    /// <summary>
    /// Builds chart1 with one area, a right-docked legend and three line series whose legend texts
    /// name the power factor of phases L1 to L3. chart1 must exist before this runs, because its
    /// collections are used directly.
    /// </summary>
    void init0(){
        this.chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        this.legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
        this.series0 = new System.Windows.Forms.DataVisualization.Charting.Series();
        this.series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
        this.series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
        // Turning on the cursor and selection on both axes lets the user place a cursor and
        // drag-select ranges in the chart area.
        this.chartArea1.CursorX.IsUserEnabled = true;
        this.chartArea1.CursorX.IsUserSelectionEnabled = true;
        this.chartArea1.CursorY.IsUserEnabled = true;
        this.chartArea1.CursorY.IsUserSelectionEnabled = true;
        this.chartArea1.BackColor = System.Drawing.Color.Transparent;
        // VariableCount lets the chart choose the X label interval from the data, and staggered
        // labels alternate rows so dense dates overlap less.
        this.chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        this.chartArea1.AxisX.IsLabelAutoFit = true;
        this.chartArea1.AxisX.IsMarginVisible = false;
        this.chartArea1.AxisX.LabelStyle.IsStaggered = true;
        // Each series refers to this area by the string "ChartArea1_", so changing the name here
        // without changing the series breaks that binding.
        this.chartArea1.Name = "ChartArea1_";
        this.chart1.ChartAreas.Add(this.chartArea1);
        this.legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Right;
        this.legend1.Name = "Legend1";
        this.legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
        this.legend1.BackColor = System.Drawing.Color.Transparent;
        // Docking the legend to the area by name keeps it inside that area instead of the chart's
        // outer margin.
        this.legend1.DockedToChartArea = this.chartArea1.Name;
        this.chart1.Legends.Add(this.legend1);
        this.chart1.Location = new System.Drawing.Point(6, 12);
        this.chart1.Name = "chart1";
        // The ChartArea and Legend strings must match the names given above. Series names only
        // need to be unique within this chart's collection.
        this.series0.ChartArea = "ChartArea1_";
        this.series0.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series0.Legend = "Legend1";
        this.series0.LegendText = "Cos(Phi)L1";
        this.series0.Name = "Series1_";
        this.series1.ChartArea = "ChartArea1_";
        this.series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series1.Legend = "Legend1";
        this.series1.LegendText = "Cos(Phi)L2";
        this.series1.Name = "Series2";
        this.series2.ChartArea = "ChartArea1_";
        this.series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series2.Legend = "Legend1";
        this.series2.LegendText = "Cos(Phi)L3";
        this.series2.Name = "Series3";
        this.chart1.Series.Add(this.series0);
        this.chart1.Series.Add(this.series1);
        this.chart1.Series.Add(this.series2);
        this.chart1.Size = new System.Drawing.Size(867, 209);
        this.chart1.TabIndex = 2;
        this.chart1.Text = "chart1";
  }

    /// <summary>
    /// Builds chartCurrents and chartVoltages in the same pattern as init0: one area and one legend
    /// each, plus three line series for phases L1 to L3. These carry current and voltage legend
    /// texts.
    /// </summary>
    void init1() {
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
        // Area names are looked up per chart, so every chart can reuse "ChartArea1_" without
        // conflict.
        this.chartArea2.Name = "ChartArea1_";
        this.chartCurrents.ChartAreas.Add(this.chartArea2);
        // Unlike legend1 and legend3, this legend sets no Docking or TableStyle, so it keeps the
        // library defaults.
        this.legend2.Name = "Legend1";
        this.legend2.BackColor = System.Drawing.Color.Transparent;
        this.legend2.DockedToChartArea = this.chartArea2.Name;
        this.chartCurrents.Legends.Add(this.legend2);
        this.chartCurrents.Location = new System.Drawing.Point(6, 17);
        this.chartCurrents.Name = "chart1";
        this.series3.ChartArea = "ChartArea1_";
        this.series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series3.Legend = "Legend1";
        this.series3.LegendText = "I (A) - L1";
        // "Series2", "Series3" and "Series3_" are distinct within chartCurrents, which is what the
        // series collection requires. The same names appear again in chartVoltages because each
        // chart has its own collection.
        this.series3.Name = "Series2";
        this.series4.ChartArea = "ChartArea1_";
        this.series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series4.Legend = "Legend1";
        this.series4.LegendText = "I (A) - L2";
        this.series4.Name = "Series3";
        this.series5.ChartArea = "ChartArea1_";
        this.series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series5.Legend = "Legend1";
        this.series5.LegendText = "I (A) - L3";
        this.series5.Name = "Series3_";
        this.chartCurrents.Series.Add(this.series3);
        this.chartCurrents.Series.Add(this.series4);
        this.chartCurrents.Series.Add(this.series5);
        this.chartCurrents.Size = new System.Drawing.Size(867, 250);
        this.chartCurrents.TabIndex = 0;
        this.chartCurrents.Text = "chart1";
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
        this.chartArea3.Name = "ChartArea1_";
        this.chartVoltages.ChartAreas.Add(this.chartArea3);
        this.legend3.Name = "Legend1";
        this.legend3.BackColor = System.Drawing.Color.Transparent;
        this.legend3.DockedToChartArea = this.chartArea3.Name;
        // The tall table style stacks legend entries vertically.
        this.legend3.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
        this.chartVoltages.Legends.Add(this.legend3);
        this.chartVoltages.Location = new System.Drawing.Point(6, 17);
        this.chartVoltages.Name = "chartVoltages";
        this.series6.ChartArea = "ChartArea1_";
        this.series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series6.Legend = "Legend1";
        this.series6.LegendText = "U (V) - L1";
        this.series6.Name = "Series2";
        this.series7.ChartArea = "ChartArea1_";
        this.series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series7.Legend = "Legend1";
        this.series7.LegendText = "U (V) - L2";
        this.series7.Name = "Series3";
        this.series8.ChartArea = "ChartArea1_";
        this.series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
        this.series8.Legend = "Legend1";
        this.series8.LegendText = "U (V) - L3";
        this.series8.Name = "Series3_";
        this.chartVoltages.Series.Add(this.series6);
        this.chartVoltages.Series.Add(this.series7);
        this.chartVoltages.Series.Add(this.series8);
        this.chartVoltages.Size = new System.Drawing.Size(867, 250);
        this.chartVoltages.TabIndex = 0;
        this.chartVoltages.Text = "chart1";
    }
    #region Standard
    /// <summary>
    /// chartToolTip is not held in the components container, so it needs its own Dispose call. Both
    /// calls run only when disposing is true, because managed objects are freed only on that path.
    /// base.Dispose runs last so the form is torn down after its parts.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && ( components != null ) ) {
        components.Dispose();
      }
      if( disposing ) {
        chartToolTip.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

  }
}
