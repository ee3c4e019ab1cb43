// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization), so the
// program's chart windows run under Mono, whose chart assembly is not implemented. Chart areas, axes,
// cursors, legends, titles and the named collections that hold them.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A named part of a chart; changing it repaints the chart that holds it.</summary>
    public abstract class ChartNamedElement
    {
        internal Chart Owner;
        public string Name { get; set; } = "";
        internal void Changed() { if (Owner != null) Owner.Changed(); }
    }

    /// <summary>Chart parts by index or name; an element added without a name gets prefix + number.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;
        private readonly string prefix;

        internal ChartNamedElementCollection(Chart chart, string prefix) { this.chart = chart; this.prefix = prefix; }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name) return item;
                throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the " + typeof(T).Name + " collection.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = Count + 1;
                while (Contains(prefix + n)) n++;
                item.Name = prefix + n;
            }
            item.Owner = chart;
            base.InsertItem(index, item);
            chart.Changed();
        }

        protected override void SetItem(int index, T item) { item.Owner = chart; base.SetItem(index, item); chart.Changed(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); chart.Changed(); }
        protected override void ClearItems() { foreach (T item in this) item.Owner = null; base.ClearItems(); chart.Changed(); }

        private bool Contains(string name)
        {
            foreach (T item in this)
                if (item.Name == name) return true;
            return false;
        }
    }

    /// <summary>A plotting area with its X and Y axes; series name it in Series.ChartArea.</summary>
    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { AxisX = new Axis(this); AxisY = new Axis(this); Area3DStyle = new ChartArea3DStyle(this); }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ChartArea3DStyle Area3DStyle { get; private set; }
        /// <summary>Fill of the plot rectangle; Empty and Transparent leave the chart's background.</summary>
        public Color BackColor { get; set; } = Color.Empty;
    }

    /// <summary>Whether a chart area is drawn with depth: columns get a top and a side face, lines a band behind them.</summary>
    public class ChartArea3DStyle
    {
        private readonly ChartArea area;
        private bool enable3D;
        internal ChartArea3DStyle(ChartArea area) { this.area = area; }
        public bool Enable3D { get { return enable3D; } set { enable3D = value; area.Changed(); } }
    }

    /// <summary>An axis of a chart area; after painting it maps values to pixels.</summary>
    public class Axis
    {
        private readonly ChartArea area;
        private string title = "";
        // Scale of the last painting: value min..max drawn from pixel start to pixel end.
        internal double Min, Max = 1;
        internal float PixelStart, PixelEnd;

        internal Axis(ChartArea area) { this.area = area; }

        public string Title { get { return title; } set { title = value ?? ""; area.Changed(); } }
        /// <summary>Whether half an interval is left free at both ends of the X axis.</summary>
        public bool IsMarginVisible { get; set; } = true;
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();

        /// <summary>Pixel position (within the chart control) of an axis value, as last painted.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            return PixelStart + (axisValue - Min) / (Max - Min) * (PixelEnd - PixelStart);
        }
    }

    /// <summary>How an axis draws its labels.</summary>
    public class LabelStyle
    {
        /// <summary>Labels alternate between two rows.</summary>
        public bool IsStaggered { get; set; }
        /// <summary>Whether the labels at the ends of the axis are drawn.</summary>
        public bool IsEndLabelVisible { get; set; } = true;
    }

    /// <summary>Cursor and range-selection settings of a chart area (kept; the stand-in has no selection UI).</summary>
    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    /// <summary>A legend: lists the series whose Legend names it, each with its colour and LegendText (or Name).</summary>
    public class Legend : ChartNamedElement
    {
        public Docking Docking { get; set; } = Docking.Right;
        public LegendTableStyle TableStyle { get; set; }
        public string DockedToChartArea { get; set; } = "NotSet";
        public Color BackColor { get; set; } = Color.Empty;
    }

    /// <summary>A title drawn centred above the chart areas.</summary>
    public class Title : ChartNamedElement
    {
        private string text = "";
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
    }
}
