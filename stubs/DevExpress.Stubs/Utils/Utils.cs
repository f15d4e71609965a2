// Stand-in for DevExpress Utils (appearances, formats, tool tips): only the members the client uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
	#region Enums
	/// <summary>A flag that can also take the default.</summary>
	public enum DefaultBoolean
	{
		True, False, Default
	}

	/// <summary>How a value is formatted for display.</summary>
	public enum FormatType
	{
		None, Numeric, DateTime, Custom
	}

	/// <summary>Horizontal text alignment.</summary>
	public enum HorzAlignment
	{
		Default, Near, Center, Far
	}

	/// <summary>Vertical text alignment.</summary>
	public enum VertAlignment
	{
		Default, Top, Center, Bottom
	}

	/// <summary>How text that does not fit is cut; the names after Default match StringTrimming.</summary>
	public enum Trimming
	{
		Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath
	}

	/// <summary>Whether text wraps.</summary>
	public enum WordWrap
	{
		Default, Wrap, NoWrap
	}
	#endregion

	#region Appearance
	/// <summary>Which appearance settings are in use.</summary>
	public class AppearanceOptions
	{
		/// <summary>Use BackColor.</summary>
		public bool UseBackColor { get; set; }
		/// <summary>Use BorderColor.</summary>
		public bool UseBorderColor { get; set; }
		/// <summary>Use ForeColor.</summary>
		public bool UseForeColor { get; set; }
		/// <summary>Use TextOptions.</summary>
		public bool UseTextOptions { get; set; }
	}

	/// <summary>Text layout settings.</summary>
	public class TextOptions
	{
		/// <summary>Horizontal alignment.</summary>
		public HorzAlignment HAlignment { get; set; }
		/// <summary>Vertical alignment.</summary>
		public VertAlignment VAlignment { get; set; }
		/// <summary>How text is cut.</summary>
		public Trimming Trimming { get; set; }
		/// <summary>Whether text wraps.</summary>
		public WordWrap WordWrap { get; set; }
	}

	/// <summary>Colours and text settings of a visual element, and the drawing helpers that use them.</summary>
	public class AppearanceObject
	{
		/// <summary>Background colour.</summary>
		public Color BackColor { get; set; }
		/// <summary>Second background colour of a gradient.</summary>
		public Color BackColor2 { get; set; }
		/// <summary>Border colour.</summary>
		public Color BorderColor { get; set; }
		/// <summary>Text colour.</summary>
		public Color ForeColor { get; set; }
		/// <summary>Which settings are in use.</summary>
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		/// <summary>Text layout settings.</summary>
		public TextOptions TextOptions { get; } = new TextOptions();

		/// <summary>Fills the rectangle with the background colour (the window colour when none is set).</summary>
		public void FillRectangle(GraphicsCache cache, Rectangle bounds)
		{
			using(var brush = new SolidBrush(this.BackColor.IsEmpty ? SystemColors.Window : this.BackColor))
			{
				cache.Graphics.FillRectangle(brush, bounds);
			}
		}

		/// <summary>Draws the text into the rectangle.</summary>
		public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Font font, Brush foreBrush, StringFormat format) => cache.Graphics.DrawString(text, font, foreBrush, bounds, format);

		/// <summary>Returns a string format built from the text options; it measures trailing spaces, so text drawn in pieces keeps its spaces.</summary>
		public StringFormat GetStringFormat()
		{
			var format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
			if(this.TextOptions.WordWrap != WordWrap.Wrap)
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
			}
			format.Alignment = ToStringAlignment(this.TextOptions.HAlignment == HorzAlignment.Default ? HorzAlignment.Near : this.TextOptions.HAlignment);
			format.LineAlignment = this.TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
				: (this.TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center);
			format.Trimming = this.TextOptions.Trimming == Trimming.Default ? StringTrimming.Character
				: (StringTrimming)Enum.Parse(typeof(StringTrimming), this.TextOptions.Trimming.ToString());
			return format;
		}

		private static StringAlignment ToStringAlignment(HorzAlignment alignment)
		{
			return alignment == HorzAlignment.Center ? StringAlignment.Center : (alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near);
		}
	}
	#endregion

	#region Formatting
	/// <summary>The display format of a column.</summary>
	public class FormatInfo
	{
		/// <summary>The .NET format string, e.g. "N2", or a composite one such as "{0:N2}".</summary>
		public string FormatString { get; set; } = string.Empty;
		/// <summary>The kind of format; None shows the value as it is.</summary>
		public FormatType FormatType { get; set; }

		/// <summary>Returns the display text of a value: empty for null, formatted when a format applies.</summary>
		internal string Format(object value)
		{
			if(value == null || value is DBNull)
			{
				return string.Empty;
			}
			var formattable = value as IFormattable;
			if(this.FormatType == FormatType.None || string.IsNullOrEmpty(this.FormatString) || formattable == null)
			{
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			return this.FormatString.Contains("{") ? string.Format(CultureInfo.CurrentCulture, this.FormatString, value)
				: formattable.ToString(this.FormatString, CultureInfo.CurrentCulture);
		}
	}
	#endregion

	#region Tool tips
	/// <summary>Handles a request for the tool tip of the object under the mouse.</summary>
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>The tool tip to show: the object it belongs to and its text.</summary>
	public class ToolTipControlInfo
	{
		/// <summary>Creates the info for an object and its text.</summary>
		public ToolTipControlInfo(object toolTipObject, string text)
		{
			this.Object = toolTipObject;
			this.Text = text;
		}

		/// <summary>The object the tip belongs to (a cell, a node); a change of object shows the tip anew.</summary>
		public object Object { get; set; }
		/// <summary>The text of the tip.</summary>
		public string Text { get; set; }
	}

	/// <summary>Data of the GetActiveObjectInfo event; a handler sets Info to show a tip.</summary>
	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		/// <summary>Creates the arguments for a control and a mouse position in its client coordinates.</summary>
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
		{
			this.SelectedControl = control;
			this.ControlMousePosition = controlMousePosition;
		}

		/// <summary>The control under the mouse.</summary>
		public Control SelectedControl { get; }
		/// <summary>The mouse position in the control's client coordinates.</summary>
		public Point ControlMousePosition { get; }
		/// <summary>The tip to show; null shows none.</summary>
		public ToolTipControlInfo Info { get; set; }
	}

	/// <summary>Asks its handlers for the tip of what is under the mouse of a grid or tree list, and shows it.</summary>
	public class ToolTipController : Component
	{
		#region Fields
		private readonly ToolTip _toolTip = new ToolTip();
		private Control _shownOn;
		private object _shownObject;
		private string _shownText;
		#endregion

		/// <summary>Creates a controller.</summary>
		public ToolTipController()
		{
		}

		/// <summary>Creates a controller owned by the container.</summary>
		public ToolTipController(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>Raised when the mouse moves over a control that uses this controller.</summary>
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		/// <summary>Raises GetActiveObjectInfo for the mouse position and shows or hides the tip it gives.</summary>
		internal void ProcessMouseMove(Control control, Point position)
		{
			var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
			this.GetActiveObjectInfo?.Invoke(this, args);
			string text = args.Info == null ? null : args.Info.Text;
			object shownObject = args.Info == null ? null : args.Info.Object;
			if(control == _shownOn && text == _shownText && Equals(shownObject, _shownObject))
			{
				return;
			}
			if(_shownOn != null)
			{
				_toolTip.Hide(_shownOn);
			}
			_shownOn = control;
			_shownText = text;
			_shownObject = shownObject;
			// shown at once below the mouse (left of it when it would pass the screen's edge): a tip set while the mouse is already in the
			// control would wait for it to enter again.
			if(text != null)
			{
				int width = TextRenderer.MeasureText(text, control.Font).Width + 10;
				int x = (control.PointToScreen(position).X + width > Screen.FromControl(control).Bounds.Right) ? Math.Max(0, position.X - width) : position.X;
				_toolTip.Show(text, control, x, position.Y + 20, 10000);
				control.MouseLeave -= this.Control_MouseLeave;
				control.MouseLeave += this.Control_MouseLeave;
			}
		}

		/// <summary>Hides the tip when the mouse leaves the control it is shown on.</summary>
		private void Control_MouseLeave(object sender, EventArgs e)
		{
			_toolTip.Hide((Control)sender);
			_shownOn = null;
			_shownText = null;
			_shownObject = null;
		}

		/// <summary>Releases the tool tip window.</summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				_toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	#endregion
}
