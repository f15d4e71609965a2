// Stand-in for DevExpress Utils.Paint: only the members the client uses.
using System.Drawing;

namespace DevExpress.Utils.Paint
{
	/// <summary>Text measuring helpers.</summary>
	public class XPaint
	{
		/// <summary>The shared painter.</summary>
		public static XPaint Graphics { get; } = new XPaint();

		/// <summary>Measures the text as it would be drawn with the font and format, wrapped at maxWidth.</summary>
		public SizeF CalcTextSize(System.Drawing.Graphics g, string text, Font font, StringFormat format, int maxWidth)
		{
			return g.MeasureString(text ?? string.Empty, font, maxWidth, format);
		}
	}
}
