// Stand-in for the chart library's Chart control (Mono's own throws from ChartAreas.Add): each area
// gets a band of the control, its columns and lines scaled to its values, and nothing more.
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Splits the control into one equal horizontal band per chart area and paints there only the
    /// Column, StackedColumn and Line series bound to that area, scaled to the area's largest
    /// value. Unlike the library's Chart, it draws no legends, titles, axis labels or gridlines,
    /// and it draws negative Y values as zero rather than below the axis.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartNamedElementCollection<ChartArea>(Invalidate);
            Series = new ChartNamedElementCollection<Series>(Invalidate);
            Legends = new ChartNamedElementCollection<Legend>(Invalidate);
            Titles = new ChartNamedElementCollection<Title>(Invalidate);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }

        public ChartNamedElementCollection<Series> Series { get; }

        public ChartNamedElementCollection<Legend> Legends { get; }

        public ChartNamedElementCollection<Title> Titles { get; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                int height = ClientSize.Height / ChartAreas.Count;
                var band = new Rectangle(0, i * height, ClientSize.Width, height);
                band.Inflate(-10, -10);
                PaintArea(e.Graphics, band, Series.Where(s => s.ChartArea == ChartAreas[i].Name).ToList());
            }
        }

        private static void PaintArea(Graphics graphics, Rectangle band, System.Collections.Generic.List<Series> series)
        {
            int count = series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max();
            if (count == 0 || band.Width <= 0 || band.Height <= 0) return;

            var stacked = series.Where(s => s.ChartType == SeriesChartType.StackedColumn).ToList();
            var columns = series.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            var lines = series.Where(s => s.ChartType == SeriesChartType.Line).ToList();
            Func<Series, int, double> value = (s, index) => index < s.Points.Count ? Math.Max(0, s.Points[index].YValue) : 0;
            double max = Enumerable.Range(0, count)
                .SelectMany(index => series.Select(s => value(s, index)).Append(stacked.Sum(s => value(s, index))))
                .DefaultIfEmpty(0).Max();
            if (max <= 0) max = 1;

            float slot = (float)band.Width / count;
            Func<double, float> height = v => (float)(v / max * band.Height);
            int bars = columns.Count + (stacked.Count > 0 ? 1 : 0);
            float barWidth = slot * 0.8f / Math.Max(1, bars);
            graphics.DrawLine(Pens.Gray, band.Left, band.Bottom, band.Right, band.Bottom);
            for (int index = 0; index < count; index++)
            {
                float x = band.Left + index * slot + slot * 0.1f;
                foreach (var s in columns)
                {
                    using (var brush = new SolidBrush(s.Color))
                        graphics.FillRectangle(brush, x, band.Bottom - height(value(s, index)), barWidth, height(value(s, index)));
                    x += barWidth;
                }
                float top = band.Bottom;
                foreach (var s in stacked)
                {
                    top -= height(value(s, index));
                    using (var brush = new SolidBrush(s.Color))
                        graphics.FillRectangle(brush, x, top, barWidth, height(value(s, index)));
                }
            }
            foreach (var s in lines.Where(l => l.Points.Count > 1))
            {
                var points = s.Points.Select((p, index) => new PointF(band.Left + (index + 0.5f) * slot, band.Bottom - height(value(s, index)))).ToArray();
                using (var pen = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                    graphics.DrawLines(pen, points);
            }
        }
    }
}
