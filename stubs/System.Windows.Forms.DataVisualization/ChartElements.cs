// Stand-in for the chart library's elements: they keep what they are given, for Chart to paint.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Keeps chart settings as plain properties, most of which Chart's painting never reads;
    /// inserting into or clearing a named collection invalidates the chart that owns it.
    /// </summary>
    public enum AxisEnabled { Auto, True, False }

    public enum Docking { Top, Right, Bottom, Left }

    public enum LegendSeparatorStyle { None, Line, ThickLine }

    /// <summary>
    /// Only three chart types exist here, where the library's SeriesChartType has many more.
    /// </summary>
    public enum SeriesChartType { Column, StackedColumn, Line }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Elements by position or by name; every change asks the chart to paint again.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Action _changed;

        internal ChartNamedElementCollection(Action changed)
        {
            _changed = changed;
        }

        /// <summary>
        /// A name that no element has throws InvalidOperationException from First in this stub,
        /// where the library throws ArgumentException.
        /// </summary>
        public T this[string name] => this.First(element => element.Name == name);

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _changed();
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { }

        public ChartArea(string name)
        {
            Name = name;
        }

        public ChartArea3DStyle Area3DStyle { get; set; } = new ChartArea3DStyle();

        public Axis AxisX { get; set; } = new Axis();

        public Axis AxisY { get; set; } = new Axis();
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }

        public bool IsClustered { get; set; }
    }

    public class Axis
    {
        public double Interval { get; set; }

        public StringAlignment TitleAlignment { get; set; }

        public AxisEnabled Enabled { get; set; }

        public Color TitleForeColor { get; set; }

        public LabelStyle LabelStyle { get; set; } = new LabelStyle();
    }

    public class LabelStyle
    {
        public int Angle { get; set; }

        public Color ForeColor { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend() { }

        public Legend(string name)
        {
            Name = name;
        }

        public string DockedToChartArea { get; set; }

        public LegendSeparatorStyle HeaderSeparator { get; set; }

        public Docking Docking { get; set; }

        public bool IsDockedInsideChartArea { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }
    }

    public class Title : ChartNamedElement
    {
    }

    public class Series : ChartNamedElement
    {
        public Series() { }

        public Series(string name)
        {
            Name = name;
        }

        public string ChartArea { get; set; }

        public string Legend { get; set; }

        public int YValuesPerPoint { get; set; }

        public SeriesChartType ChartType { get; set; }

        public bool IsValueShownAsLabel { get; set; }

        public bool IsXValueIndexed { get; set; }

        public Color Color { get; set; }

        public string LegendText { get; set; }

        public int BorderWidth { get; set; }

        public string CustomProperties { get; set; }

        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void AddXY(object xValue, double yValue)
        {
            Add(new DataPoint { AxisLabel = Convert.ToString(xValue), YValue = yValue });
        }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }

        public double YValue { get; set; }

        public bool IsValueShownAsLabel { get; set; }
    }
}
