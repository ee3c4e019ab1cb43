// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization), so the
// program's chart windows run under Mono, whose chart assembly is not implemented. The control keeps its
// chart areas, series, legends and titles and paints them with GDI+: titles on top, legends on the right,
// chart areas stacked below each other, each with its series as lines, columns or dots.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Chart control: draws its series in their chart areas and finds the data point under a pixel.</summary>
    public class Chart : Control, ISupportInitialize
    {
        // The .NET chart's default palette (BrightPastel): series take these colours in order.
        private static readonly Color[] Palette =
        {
            Color.FromArgb(0x41, 0x8C, 0xF0), Color.FromArgb(0xFC, 0xB4, 0x41), Color.FromArgb(0xE0, 0x40, 0x0A),
            Color.FromArgb(0x05, 0x64, 0x92), Color.FromArgb(0xBF, 0xBF, 0xBF), Color.FromArgb(0x1A, 0x3B, 0x69),
            Color.FromArgb(0xFF, 0xE3, 0x82), Color.FromArgb(0x12, 0x9C, 0xDD), Color.FromArgb(0xCA, 0x6B, 0x4B),
            Color.FromArgb(0x00, 0x5C, 0xDB), Color.FromArgb(0xF3, 0xD2, 0x88), Color.FromArgb(0x50, 0x63, 0x81),
            Color.FromArgb(0xF1, 0xB9, 0xA8), Color.FromArgb(0xE0, 0x83, 0x0A), Color.FromArgb(0x78, 0x93, 0xBE)
        };
        private static readonly StringFormat Centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        private static readonly StringFormat RightAligned = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

        /// <summary>Where a data point was drawn in the last painting.</summary>
        private struct HitRegion
        {
            public RectangleF Rect;
            public ChartArea Area;
            public Series Series;
            public DataPoint Point;
            public int Index;
        }

        private readonly List<HitRegion> regions = new List<HitRegion>();
        private bool initializing;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this, "ChartArea");
            Series = new ChartNamedElementCollection<Series>(this, "Series");
            Legends = new ChartNamedElementCollection<Legend>(this, "Legend");
            Titles = new ChartNamedElementCollection<Title>(this, "Title");
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }
        public ChartNamedElementCollection<Title> Titles { get; private set; }
        /// <summary>Background gradient (kept; the stand-in fills with BackColor only).</summary>
        public GradientStyle BackGradientStyle { get; set; }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Invalidate(); }

        internal void Changed() { if (!initializing) Invalidate(); }

        /// <summary>One result per requested element type: the data point drawn under (x, y) for
        /// ChartElementType.DataPoint, otherwise a result of type Nothing.</summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, params ChartElementType[] requestedElement)
        {
            // The ignoreTransparent argument is not used in this stub, whereas the library's chart
            // passes over transparent elements when it is true.
            HitTestResult hit = null;
            for (int i = regions.Count - 1; i >= 0 && hit == null; i--)
                if (regions[i].Rect.Contains(x, y))
                    hit = new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = regions[i].Point,
                        ChartArea = regions[i].Area, Series = regions[i].Series, PointIndex = regions[i].Index };
            HitTestResult[] results = new HitTestResult[requestedElement.Length];
            for (int k = 0; k < results.Length; k++)
                results[k] = requestedElement[k] == ChartElementType.DataPoint && hit != null ? hit : new HitTestResult();
            return results;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            regions.Clear();
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF r = new RectangleF(4, 4, Width - 8, Height - 8);
            using (Brush text = new SolidBrush(ForeColor))
            {
                foreach (Title title in Titles)
                {
                    if (title.Text.Length == 0) continue;
                    float h = g.MeasureString(title.Text, Font, (int)r.Width).Height;
                    g.DrawString(title.Text, Font, text, new RectangleF(r.X, r.Y, r.Width, h), Centered);
                    r.Y += h + 2;
                    r.Height -= h + 2;
                }
                foreach (Legend legend in Legends)
                    r.Width -= PaintLegend(g, legend, r, text);
                for (int i = 0; i < ChartAreas.Count; i++)
                {
                    float h = r.Height / ChartAreas.Count;
                    PaintArea(g, ChartAreas[i], new RectangleF(r.X, r.Y + i * h, r.Width, h), text);
                }
            }
        }

        private Color ColorOf(Series series) { return Palette[Series.IndexOf(series) % Palette.Length]; }

        private List<Series> SeriesIn(ChartArea area)
        {
            List<Series> list = new List<Series>();
            foreach (Series s in Series)
                if (s.Enabled && (s.ChartArea == area.Name || (s.ChartArea.Length == 0 && ChartAreas.IndexOf(area) == 0)))
                    list.Add(s);
            return list;
        }

        /// <summary>Draws the legend at the right edge of r; returns the width it takes.</summary>
        private float PaintLegend(Graphics g, Legend legend, RectangleF r, Brush text)
        {
            List<Series> items = new List<Series>();
            foreach (Series s in Series)
                if (s.Enabled && (s.Legend == legend.Name || (s.Legend.Length == 0 && Legends.IndexOf(legend) == 0)))
                    items.Add(s);
            if (items.Count == 0) return 0;
            float row = Font.GetHeight(g) + 4, width = 0;
            foreach (Series s in items)
                width = Math.Max(width, g.MeasureString(s.LegendText.Length > 0 ? s.LegendText : s.Name, Font).Width);
            width += 32;
            RectangleF box = new RectangleF(r.Right - width, r.Y + 4, width, row * items.Count + 4);
            if (legend.BackColor.A > 0)
                using (Brush back = new SolidBrush(legend.BackColor)) g.FillRectangle(back, box);
            for (int i = 0; i < items.Count; i++)
            {
                float y = box.Y + 2 + i * row;
                Color color = ColorOf(items[i]);
                if (items[i].ChartType == SeriesChartType.Column)
                    using (Brush b = new SolidBrush(color)) g.FillRectangle(b, box.X + 6, y + 3, 14, row - 6);
                else
                    using (Pen p = new Pen(color, 2)) g.DrawLine(p, box.X + 4, y + row / 2, box.X + 22, y + row / 2);
                g.DrawString(items[i].LegendText.Length > 0 ? items[i].LegendText : items[i].Name, Font, text, box.X + 26, y + 2);
            }
            return width + 4;
        }

        /// <summary>Draws one chart area in r: axes with labels and grid, then its series.</summary>
        private void PaintArea(Graphics g, ChartArea area, RectangleF r, Brush text)
        {
            List<Series> list = SeriesIn(area);
            // A series whose X values are all 0 (e.g. bound to string keys) is drawn by index 1, 2, 3...
            bool indexed = true, dates = false;
            int columns = 0;
            foreach (Series s in list)
            {
                if (s.ChartType == SeriesChartType.Column) columns++;
                dates |= s.XValuesAreDates;
                foreach (DataPoint p in s.Points)
                    if (p.XValue != 0) indexed = false;
            }
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = 0, yMax = 0, minStep = double.MaxValue;
            foreach (Series s in list)
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = indexed ? i + 1 : s.Points[i].XValue, y = s.Points[i].YValues[0];
                    if (i > 0 && x != (indexed ? i : s.Points[i - 1].XValue))
                        minStep = Math.Min(minStep, Math.Abs(x - (indexed ? i : s.Points[i - 1].XValue)));
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    if (double.IsNaN(y)) continue;
                    yMin = Math.Min(yMin, y);
                    yMax = Math.Max(yMax, y);
                }
            if (xMin > xMax) { xMin = 0; xMax = 1; }
            if (minStep == double.MaxValue) minStep = 1;
            double dataXMin = xMin, dataXMax = xMax;
            if (columns > 0 || area.AxisX.IsMarginVisible || xMin == xMax) { xMin -= minStep / 2; xMax += minStep / 2; }
            if (yMin == yMax) yMax = yMin + 1;
            double yStep = NiceStep((yMax - yMin) / 5);
            yMin = Math.Floor(yMin / yStep) * yStep;
            yMax = Math.Ceiling(yMax / yStep) * yStep;
            int yTicks = (int)Math.Round((yMax - yMin) / yStep);

            float fh = Font.GetHeight(g), labelWidth = 0;
            for (int k = 0; k <= yTicks; k++)
                labelWidth = Math.Max(labelWidth, g.MeasureString(Number(yMin + k * yStep), Font).Width);
            float left = r.X + labelWidth + 6 + (area.AxisY.Title.Length > 0 ? fh + 4 : 0);
            float bottom = r.Bottom - fh * (area.AxisX.LabelStyle.IsStaggered ? 2 : 1) - 8;
            RectangleF plot = RectangleF.FromLTRB(left, r.Y + fh / 2 + 2, r.Right - 12, bottom);
            if (plot.Width < 10 || plot.Height < 10) return;
            area.AxisX.Min = xMin; area.AxisX.Max = xMax; area.AxisX.PixelStart = plot.Left; area.AxisX.PixelEnd = plot.Right;
            area.AxisY.Min = yMin; area.AxisY.Max = yMax; area.AxisY.PixelStart = plot.Bottom; area.AxisY.PixelEnd = plot.Top;

            if (area.BackColor.A > 0)
                using (Brush back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot);
            using (Pen grid = new Pen(Color.Gainsboro))
            {
                for (int k = 0; k <= yTicks; k++)
                {
                    float py = (float)area.AxisY.ValueToPixelPosition(yMin + k * yStep);
                    g.DrawLine(grid, plot.Left, py, plot.Right, py);
                    if ((k > 0 && k < yTicks) || area.AxisY.LabelStyle.IsEndLabelVisible)
                        g.DrawString(Number(yMin + k * yStep), Font, text, new RectangleF(r.X, py - fh, left - r.X - 3, 2 * fh), RightAligned);
                }
                List<double> ticks = new List<double>();
                List<string> labels = new List<string>();
                int maxLabels = Math.Max(2, (int)(plot.Width / (area.AxisX.LabelStyle.IsStaggered ? 60 : 100)));
                if (indexed)
                {
                    int count = 0;
                    foreach (Series s in list) count = Math.Max(count, s.Points.Count);
                    for (int i = 0; i < count; i += (count + maxLabels - 1) / maxLabels)
                    {
                        ticks.Add(i + 1);
                        foreach (Series s in list)
                            if (i < s.Points.Count) { labels.Add(s.Points[i].AxisLabel); break; }
                    }
                }
                else if (dates)
                {
                    string format = dataXMax - dataXMin > 2 ? "d" : "g";
                    for (int k = 0; k < maxLabels; k++)
                    {
                        double x = maxLabels == 1 ? dataXMin : dataXMin + k * (dataXMax - dataXMin) / (maxLabels - 1);
                        ticks.Add(x);
                        labels.Add(DateTime.FromOADate(x).ToString(format, CultureInfo.CurrentCulture));
                        if (dataXMax == dataXMin) break;
                    }
                }
                else
                {
                    double step = NiceStep((xMax - xMin) / maxLabels);
                    for (double x = Math.Ceiling(xMin / step) * step; x <= xMax + step / 1000; x += step)
                    {
                        ticks.Add(x);
                        labels.Add(Number(x));
                    }
                }
                for (int k = 0; k < ticks.Count; k++)
                {
                    float px = (float)area.AxisX.ValueToPixelPosition(ticks[k]);
                    g.DrawLine(grid, px, plot.Top, px, plot.Bottom + 3);
                    float y = plot.Bottom + 4 + (area.AxisX.LabelStyle.IsStaggered && k % 2 == 1 ? fh : 0);
                    float w = g.MeasureString(labels[k], Font).Width;
                    g.DrawString(labels[k], Font, text, Math.Max(0, Math.Min(Width - w, px - w / 2)), y);
                }
            }
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            if (area.AxisY.Title.Length > 0)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(r.X, plot.Top + plot.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, Font, text, new RectangleF(-plot.Height / 2, 0, plot.Height, fh + 2), Centered);
                g.Restore(state);
            }

            g.SetClip(plot);
            float columnWidth = (float)(minStep / (xMax - xMin) * plot.Width * 0.8 / Math.Max(1, columns));
            float zero = (float)area.AxisY.ValueToPixelPosition(Math.Max(yMin, Math.Min(yMax, 0)));
            int column = 0;
            float depth = area.Area3DStyle.Enable3D ? 8 : 0;
            foreach (Series s in list)
            {
                Color color = ColorOf(s);
                List<PointF> run = new List<PointF>();
                using (Pen pen = new Pen(color, s.BorderWidth))
                using (Brush brush = new SolidBrush(color))
                {
                    for (int i = 0; i <= s.Points.Count; i++)
                    {
                        double y = i < s.Points.Count ? s.Points[i].YValues[0] : double.NaN;
                        if (double.IsNaN(y))
                        {
                            if (s.ChartType == SeriesChartType.Line && run.Count > 1) DrawRun(g, pen, color, run, depth);
                            run.Clear();
                            continue;
                        }
                        float px = (float)area.AxisX.ValueToPixelPosition(indexed ? i + 1 : s.Points[i].XValue);
                        float py = (float)area.AxisY.ValueToPixelPosition(y);
                        RectangleF spot = new RectangleF(px - 5, py - 5, 10, 10);
                        // Only Column and FastPoint get their own drawing in this stub; every
                        // other chart type is drawn as a line, whereas the library draws each type
                        // in its own form.
                        if (s.ChartType == SeriesChartType.Column)
                        {
                            spot = RectangleF.FromLTRB(px - columnWidth * columns / 2 + column * columnWidth, Math.Min(py, zero),
                                px - columnWidth * columns / 2 + (column + 1) * columnWidth, Math.Max(py, zero) + 1);
                            g.FillRectangle(brush, spot);
                            if (depth > 0) DrawColumnFaces(g, color, spot, Math.Min(depth, spot.Width / 2));
                        }
                        else if (s.ChartType == SeriesChartType.FastPoint)
                            g.FillEllipse(brush, px - 2.5f, py - 2.5f, 5, 5);
                        else
                            run.Add(new PointF(px, py));
                        regions.Add(new HitRegion { Rect = spot, Area = area, Series = s, Point = s.Points[i], Index = i });
                    }
                }
                if (s.ChartType == SeriesChartType.Column) column++;
            }
            g.ResetClip();
        }

        /// <summary>A polyline; with depth, a lighter band drawn up and right of it first.</summary>
        private static void DrawRun(Graphics g, Pen pen, Color color, List<PointF> run, float depth)
        {
            if (depth > 0)
                using (Brush band = new SolidBrush(ControlPaint.Light(color)))
                    for (int i = 1; i < run.Count; i++)
                        g.FillPolygon(band, new[] { run[i - 1], run[i], new PointF(run[i].X + depth, run[i].Y - depth),
                            new PointF(run[i - 1].X + depth, run[i - 1].Y - depth) });
            g.DrawLines(pen, run.ToArray());
        }

        /// <summary>The darker right face and lighter top face of a column drawn with depth.</summary>
        private static void DrawColumnFaces(Graphics g, Color color, RectangleF c, float depth)
        {
            using (Brush side = new SolidBrush(ControlPaint.Dark(color)))
                g.FillPolygon(side, new[] { new PointF(c.Right, c.Top), new PointF(c.Right + depth, c.Top - depth),
                    new PointF(c.Right + depth, c.Bottom - depth), new PointF(c.Right, c.Bottom) });
            using (Brush top = new SolidBrush(ControlPaint.Light(color)))
                g.FillPolygon(top, new[] { new PointF(c.Left, c.Top), new PointF(c.Left + depth, c.Top - depth),
                    new PointF(c.Right + depth, c.Top - depth), new PointF(c.Right, c.Top) });
        }

        /// <summary>1, 2 or 5 times a power of ten, at least raw.</summary>
        private static double NiceStep(double raw)
        {
            if (raw <= 0 || double.IsNaN(raw) || double.IsInfinity(raw)) return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }

        private static string Number(double value)
        {
            return Math.Round(value, 6).ToString("#,0.##", CultureInfo.CurrentCulture);
        }
    }
}
