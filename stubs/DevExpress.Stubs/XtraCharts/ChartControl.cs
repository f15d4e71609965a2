// Stand-in for DevExpress XtraCharts: only the members the client uses (an XY diagram over a time axis, constant lines, coordinate mapping).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
	/// <summary>Line dash style of a chart element (the names after Empty match System.Drawing's DashStyle).</summary>
	public enum DashStyle
	{
		Empty, Solid, Dash, Dot, DashDot, DashDotDot
	}

	/// <summary>How a series is drawn; only lines are plotted.</summary>
	public enum ViewType
	{
		Line
	}

	/// <summary>The scale of a series' arguments; only times are plotted.</summary>
	public enum ScaleType
	{
		DateTime
	}

	#region Series
	/// <summary>A point of a series: a time argument and a value.</summary>
	public class SeriesPoint
	{
		/// <summary>Creates the point.</summary>
		public SeriesPoint(DateTime argument, double value)
		{
			this.Argument = argument;
			this.Value = value;
		}

		/// <summary>The argument.</summary>
		public DateTime Argument { get; }
		/// <summary>The value.</summary>
		public double Value { get; }
	}

	/// <summary>A named series of points, drawn as a line.</summary>
	public class Series
	{
		/// <summary>Creates an empty series.</summary>
		public Series(string name, ViewType viewType)
		{
			this.Name = name;
		}

		/// <summary>The name, shown in the legend.</summary>
		public string Name { get; set; }
		/// <summary>The scale of the arguments.</summary>
		public ScaleType ArgumentScaleType { get; set; }
		/// <summary>The points.</summary>
		public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
	}

	/// <summary>The series of a chart; adding or removing one repaints the chart.</summary>
	public class SeriesCollection : Collection<Series>
	{
		private readonly Control _chart;

		internal SeriesCollection(Control chart)
		{
			_chart = chart;
		}

		/// <summary>Inserts the series and repaints.</summary>
		protected override void InsertItem(int index, Series item)
		{
			base.InsertItem(index, item);
			_chart.Invalidate();
		}

		/// <summary>Removes all series and repaints.</summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			_chart.Invalidate();
		}
	}
	#endregion

	#region Lines and axes
	/// <summary>How a line is drawn.</summary>
	public class LineStyle
	{
		/// <summary>The dash style.</summary>
		public DashStyle DashStyle { get; set; } = DashStyle.Solid;
		/// <summary>The thickness in pixels.</summary>
		public int Thickness { get; set; } = 1;
	}

	/// <summary>A line across the diagram at one axis value.</summary>
	public class ConstantLine
	{
		/// <summary>Creates a named line at the axis value.</summary>
		public ConstantLine(string name, object axisValue)
		{
			this.Name = name;
			this.AxisValue = axisValue;
		}

		/// <summary>The name.</summary>
		public string Name { get; set; }
		/// <summary>The axis value the line stands at (a DateTime on the argument axis).</summary>
		public object AxisValue { get; set; }
		/// <summary>How the line is drawn.</summary>
		public LineStyle LineStyle { get; } = new LineStyle();
		/// <summary>Whether the legend lists the line.</summary>
		public bool ShowInLegend { get; set; } = true;
	}

	/// <summary>The constant lines of an axis; adding or removing one repaints the chart.</summary>
	public class ConstantLineCollection : Collection<ConstantLine>
	{
		private readonly Diagram _diagram;

		internal ConstantLineCollection(Diagram diagram)
		{
			_diagram = diagram;
		}

		/// <summary>Inserts the line and repaints.</summary>
		protected override void InsertItem(int index, ConstantLine item)
		{
			base.InsertItem(index, item);
			_diagram.Chart?.Invalidate();
		}

		/// <summary>Removes the line and repaints.</summary>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			_diagram.Chart?.Invalidate();
		}
	}

	/// <summary>The visible range of an axis.</summary>
	public class AxisRange
	{
		/// <summary>The smallest value shown.</summary>
		public object MinValue { get; set; }
		/// <summary>The largest value shown.</summary>
		public object MaxValue { get; set; }
	}

	/// <summary>An axis: its range and constant lines.</summary>
	public class Axis
	{
		internal Axis(Diagram diagram, object min, object max)
		{
			this.ConstantLines = new ConstantLineCollection(diagram);
			this.Range = new AxisRange { MinValue = min, MaxValue = max };
		}

		/// <summary>The constant lines.</summary>
		public ConstantLineCollection ConstantLines { get; }
		/// <summary>The visible range.</summary>
		public AxisRange Range { get; }
	}
	#endregion

	#region Coordinates and diagrams
	/// <summary>A point in control coordinates.</summary>
	public class ControlCoordinates
	{
		/// <summary>The point.</summary>
		public Point Point { get; internal set; }
	}

	/// <summary>A point in diagram coordinates: a time argument and a value.</summary>
	public class DiagramCoordinates
	{
		/// <summary>The argument.</summary>
		public DateTime DateTimeArgument { get; internal set; }
		/// <summary>The value.</summary>
		public double NumericalValue { get; internal set; }
		/// <summary>True when the point maps to nothing (the diagram has no area).</summary>
		public bool IsEmpty { get; internal set; }
	}

	/// <summary>A chart diagram.</summary>
	public abstract class Diagram
	{
		/// <summary>The chart showing the diagram.</summary>
		internal ChartControl Chart { get; set; }
	}

	/// <summary>A 2D diagram: a time argument axis and a numeric value axis, mapped linearly onto the plot area.</summary>
	public class XYDiagram : Diagram
	{
		/// <summary>Creates the diagram over the next hour and the values 0 to 1.</summary>
		public XYDiagram()
		{
			this.AxisX = new Axis(this, DateTime.Today, DateTime.Today.AddHours(1));
			this.AxisY = new Axis(this, 0.0, 1.0);
		}

		/// <summary>The argument (time) axis.</summary>
		public Axis AxisX { get; }
		/// <summary>The value axis.</summary>
		public Axis AxisY { get; }

		/// <summary>The plot area in control coordinates.</summary>
		internal Rectangle PlotArea
		{
			get
			{
				Rectangle client = this.Chart == null ? Rectangle.Empty : this.Chart.ClientRectangle;
				return new Rectangle(client.X + 50, client.Y + 10, Math.Max(0, client.Width - 60), Math.Max(0, client.Height - 30));
			}
		}

		private long MinTicks => Convert.ToDateTime(this.AxisX.Range.MinValue).Ticks;
		private long MaxTicks => Convert.ToDateTime(this.AxisX.Range.MaxValue).Ticks;
		private double MinY => Convert.ToDouble(this.AxisY.Range.MinValue);
		private double MaxY => Convert.ToDouble(this.AxisY.Range.MaxValue);

		/// <summary>Maps an argument and a value to a control point.</summary>
		public ControlCoordinates DiagramToPoint(DateTime argument, double value)
		{
			Rectangle area = this.PlotArea;
			double fx = this.MaxTicks == this.MinTicks ? 0.0 : (argument.Ticks - this.MinTicks) / (double)(this.MaxTicks - this.MinTicks);
			double fy = this.MaxY == this.MinY ? 0.0 : (value - this.MinY) / (this.MaxY - this.MinY);
			return new ControlCoordinates { Point = new Point((int)Math.Round(area.Left + fx * area.Width), (int)Math.Round(area.Bottom - fy * area.Height)) };
		}

		/// <summary>Maps a control point, clamped to the plot area, to an argument and a value; empty when the area is empty.</summary>
		public DiagramCoordinates PointToDiagram(Point point)
		{
			Rectangle area = this.PlotArea;
			if(area.Width <= 0 || area.Height <= 0)
			{
				return new DiagramCoordinates { IsEmpty = true };
			}
			double fx = Math.Min(1.0, Math.Max(0.0, (point.X - area.Left) / (double)area.Width));
			double fy = Math.Min(1.0, Math.Max(0.0, (area.Bottom - point.Y) / (double)area.Height));
			return new DiagramCoordinates
			{
				DateTimeArgument = new DateTime(this.MinTicks + (long)((this.MaxTicks - this.MinTicks) * fx)),
				NumericalValue = this.MinY + (this.MaxY - this.MinY) * fy
			};
		}
	}
	#endregion

	/// <summary>Data of a custom paint pass.</summary>
	public class CustomPaintEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public CustomPaintEventArgs(Graphics graphics)
		{
			this.Graphics = graphics;
		}

		/// <summary>The Graphics to paint on.</summary>
		public Graphics Graphics { get; }
	}

	/// <summary>A chart control: paints the plot area, the time range, the value range and the constant lines, then calls OnCustomPaint clipped to the plot area.</summary>
	public class ChartControl : Control, ISupportInitialize
	{
		private Diagram _diagram;

		/// <summary>Creates a chart with an XY diagram.</summary>
		public ChartControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			this.BackColor = SystemColors.Window;
			this.Diagram = new XYDiagram();
			this.Series = new SeriesCollection(this);
		}

		/// <summary>The series, plotted as lines in the XY diagram.</summary>
		public SeriesCollection Series { get; }

		/// <summary>The diagram.</summary>
		public Diagram Diagram
		{
			get { return _diagram; }
			set
			{
				_diagram = value;
				if(value != null)
				{
					value.Chart = this;
				}
				this.Invalidate();
			}
		}

		/// <summary>Starts initialization (nothing to defer).</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends initialization.</summary>
		public void EndInit()
		{
		}

		/// <summary>Paints the diagram, then calls OnCustomPaint.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var diagram = _diagram as XYDiagram;
			if(diagram != null)
			{
				Rectangle area = diagram.PlotArea;
				e.Graphics.DrawRectangle(SystemPens.ControlDark, area);
				TextRenderer.DrawText(e.Graphics, Convert.ToDateTime(diagram.AxisX.Range.MinValue).ToString("T") + " - " + Convert.ToDateTime(diagram.AxisX.Range.MaxValue).ToString("T"),
					this.Font, new Point(area.Left, area.Bottom + 4), this.ForeColor);
				TextRenderer.DrawText(e.Graphics, Convert.ToDouble(diagram.AxisY.Range.MaxValue).ToString("0.##"), this.Font, new Point(area.Left - 40, area.Top), this.ForeColor);
				TextRenderer.DrawText(e.Graphics, Convert.ToDouble(diagram.AxisY.Range.MinValue).ToString("0.##"), this.Font, new Point(area.Left - 40, area.Bottom - this.Font.Height), this.ForeColor);
				// what lies outside the axes' ranges isn't shown, nor what a subclass paints there.
				e.Graphics.SetClip(area);
				Color[] colors = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Purple };
				for(int i = 0; i < this.Series.Count; i++)
				{
					Color color = colors[i % colors.Length];
					Point[] points = this.Series[i].Points.Select(p => diagram.DiagramToPoint(p.Argument, p.Value).Point).ToArray();
					using(var pen = new Pen(color))
					{
						if(points.Length > 1)
						{
							e.Graphics.DrawLines(pen, points);
						}
					}
					TextRenderer.DrawText(e.Graphics, this.Series[i].Name, this.Font, new Point(area.Left + 4, area.Top + 2 + i * this.Font.Height), color);
				}
				foreach(ConstantLine line in diagram.AxisX.ConstantLines)
				{
					using(var pen = new Pen(Color.Firebrick, Math.Max(1, line.LineStyle.Thickness)))
					{
						if(line.LineStyle.DashStyle != DashStyle.Empty)
						{
							pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), line.LineStyle.DashStyle.ToString());
						}
						int x = diagram.DiagramToPoint(Convert.ToDateTime(line.AxisValue), 0.0).Point.X;
						e.Graphics.DrawLine(pen, x, area.Top, x, area.Bottom);
					}
				}
			}
			this.OnCustomPaint(new CustomPaintEventArgs(e.Graphics));
		}

		/// <summary>Called after the chart is painted; a subclass draws on top here.</summary>
		protected virtual void OnCustomPaint(CustomPaintEventArgs e)
		{
		}
	}
}
