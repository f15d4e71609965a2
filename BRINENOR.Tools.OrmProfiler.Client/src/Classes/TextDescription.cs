using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Class which encapsulates a text description for use by the cell styler to display styled text in a cell. It's a series of text + forecolor snippets 
	/// which are taken together into one string. This string can be rendered to a cell's graphics object. 
	/// </summary>
	internal class TextDescription
	{
		#region Class Member Declarations
		/// <summary>
		/// The three lists are parallel: entry i of each belongs to the same snippet, so they must
		/// always be added to together, as Add does.
		/// </summary>
		private List<string> _snippets;
		private List<Font> _fonts;
		private List<Brush> _colors;
		#endregion

		internal TextDescription()
		{
			_snippets = new List<string>();
			_fonts = new List<Font>();
			_colors = new List<Brush>();
			IndentInPixels = 3;
		}


		internal int IndentInPixels { get; set; }

		/// <summary>
		/// Adds the snippet, font and color to the internallist so when Render is called, the snippet will be rendered using the indicated font and color.
		/// </summary>
		/// <param name="snippet"></param>
		/// <param name="snippetFont"></param>
		/// <param name="snippetBrush"></param>
		internal void Add(string snippet, Font snippetFont, Brush snippetBrush)
		{
			ArgumentVerifier.CantBeNull(snippet, "snippet");
			ArgumentVerifier.CantBeNull(snippetFont, "snippetFont");
			ArgumentVerifier.CantBeNull(snippetBrush, "snippetBrush");
			_snippets.Add(snippet);
			_fonts.Add(snippetFont);
			_colors.Add(snippetBrush);
		}


		/// <summary>
		/// Renders the description to the indicated bounds' rectangle, using the graphics cache. The description is rendered as one string.
		/// </summary>
		/// <param name="bounds">The bounds.</param>
		/// <param name="appearance">appearance to use</param>
		/// <param name="cache">The cache.</param>
		internal void Render(Rectangle bounds, AppearanceObject appearance, GraphicsCache cache)
		{
			// first render a background, will have to be cleared using the 'regular' background color
			appearance.FillRectangle(cache, bounds);			
			Rectangle currentBounds = bounds;
			// Every snippet is drawn after this fixed left indent, 3 pixels unless changed.
			currentBounds.X += IndentInPixels;
			StringFormat stringFormat = appearance.GetStringFormat();	// get a stringformat for rendering the string
			for(int i = 0; i < _snippets.Count; i++)
			{
				// Measurement uses the full cell width, not the remaining width, so a long snippet
				// reports its natural size and the loop below can detect overflow.
				var measuredBounds = XPaint.Graphics.CalcTextSize(cache.Graphics, _snippets[i], _fonts[i], stringFormat, bounds.Width);
				// One pixel is added to each measured width so adjacent snippets don't touch; a
				// 40.6 pixel measurement becomes 41 + 1 = 42.
				int stringWidth = measuredBounds.ToSize().Width + 1;
				appearance.DrawString(cache, _snippets[i], currentBounds, _fonts[i], _colors[i], stringFormat);
				// adjust the X coord of the bounds so the string ends where our bounds are, and scale down the width as well. 
				currentBounds.X += stringWidth;
				currentBounds.Width -= stringWidth;
				// Once the remaining width goes negative, later snippets would start past the
				// cell's right edge, so drawing stops; a snippet that only partly fits is still
				// drawn.
				if(currentBounds.Width < 0)
				{
					break;
				}
			}
		}
	}
}
