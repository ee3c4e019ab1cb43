// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization), so the
// program's chart windows run under Mono, whose chart assembly is not implemented.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>What lies under a point of the chart: a data point (with its series, index and area) or nothing.</summary>
    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        /// <summary>The DataPoint hit, or null.</summary>
        public object Object { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public Series Series { get; internal set; }
        /// <summary>Index of the hit point in its series' Points, or -1.</summary>
        public int PointIndex { get; internal set; } = -1;
    }
}
