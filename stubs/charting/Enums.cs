// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization), so the
// program's chart windows run under Mono, whose chart assembly is not implemented. Only the enum values
// the program uses; the numbers are those of the .NET Framework assembly.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn: Line as a polyline, Column as columns, FastPoint as dots.</summary>
    public enum SeriesChartType { FastPoint = 1, Line = 3, Column = 10 }

    /// <summary>Kind of chart element found by <see cref="Chart.HitTest(int, int, bool, ChartElementType[])"/>.</summary>
    public enum ChartElementType { Nothing = 0, DataPoint = 16 }

    /// <summary>Side a legend is docked to (the stand-in draws legends on the right).</summary>
    public enum Docking { Right = 1 }

    /// <summary>Background gradient of the chart (kept, not drawn).</summary>
    public enum GradientStyle { LeftRight = 1 }

    /// <summary>Legend table layout (kept; the stand-in lists legend items one per row).</summary>
    public enum LegendTableStyle { Tall = 2 }

    /// <summary>Axis interval mode (kept; the stand-in picks a few ticks from the plot size).</summary>
    public enum IntervalAutoMode { VariableCount = 1 }
}
