// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization), so the
// program's chart windows run under Mono, whose chart assembly is not implemented. Series and their points.
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A data series drawn in the chart area named by ChartArea and listed in the legend named by Legend.</summary>
    public class Series : ChartNamedElement
    {
        private SeriesChartType chartType = SeriesChartType.Column;
        private string legendText = "";
        private bool enabled = true;

        public Series() { Points = new DataPointCollection(this); }

        public DataPointCollection Points { get; private set; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendToolTip { get; set; } = "";
        public int YValuesPerPoint { get; set; } = 1;
        /// <summary>Line width in pixels.</summary>
        public int BorderWidth { get; set; } = 1;
        public SeriesChartType ChartType { get { return chartType; } set { chartType = value; Changed(); } }
        public string LegendText { get { return legendText; } set { legendText = value ?? ""; Changed(); } }
        /// <summary>A disabled series is neither drawn nor listed in the legend.</summary>
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }

        /// <summary>True when X values came from DateTime values (stored as OLE Automation dates).</summary>
        internal bool XValuesAreDates;
    }

    /// <summary>One point: an X value and YValuesPerPoint Y values. String X values become the AxisLabel, X stays 0.</summary>
    public class DataPoint
    {
        private readonly Series series;
        private string legendText;

        internal DataPoint(Series series)
        {
            this.series = series;
            YValues = new double[Math.Max(1, series.YValuesPerPoint)];
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; } = "";
        /// <summary>The point's own legend text, else its series' LegendText.</summary>
        public string LegendText { get { return legendText ?? series.LegendText; } set { legendText = value; } }
    }

    /// <summary>The points of a series; every change repaints the chart.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>Adds a point with X value and Y value(s); returns its index.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = NewPoint(xValue);
            for (int i = 0; i < yValue.Length && i < point.YValues.Length; i++)
                point.YValues[i] = ToY(yValue[i]);
            Add(point);
            return Count - 1;
        }

        /// <summary>Replaces the points with one point per X value, Y values read in step from each enumerable.</summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            if (yValues.Length > series.YValuesPerPoint)
                throw new ArgumentOutOfRangeException("yValues", "The series has only " + series.YValuesPerPoint + " Y value(s) per point.");
            Clear();
            IEnumerator[] ys = new IEnumerator[yValues.Length];
            for (int j = 0; j < ys.Length; j++) ys[j] = yValues[j].GetEnumerator();
            foreach (object x in xValue)
            {
                DataPoint point = NewPoint(x);
                for (int j = 0; j < ys.Length; j++)
                {
                    if (!ys[j].MoveNext())
                        throw new ArgumentOutOfRangeException("yValues", "The number of X and Y values differs.");
                    point.YValues[j] = ToY(ys[j].Current);
                }
                Add(point);
            }
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Changed(); }
        protected override void SetItem(int index, DataPoint item) { base.SetItem(index, item); series.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); series.Changed(); }
        protected override void ClearItems() { base.ClearItems(); series.XValuesAreDates = false; series.Changed(); }

        private DataPoint NewPoint(object x)
        {
            DataPoint point = new DataPoint(series);
            if (x is DateTime)
            {
                point.XValue = ((DateTime)x).ToOADate();
                series.XValuesAreDates = true;
            }
            else if (x is string)
                point.AxisLabel = (string)x;
            else if (x != null && x != DBNull.Value)
                point.XValue = Convert.ToDouble(x, CultureInfo.CurrentCulture);
            return point;
        }

        private static double ToY(object y)
        {
            if (y == null || y == DBNull.Value) return double.NaN;
            if (y is DateTime) return ((DateTime)y).ToOADate();
            return Convert.ToDouble(y, CultureInfo.CurrentCulture);
        }
    }
}
