// Stand-in for gudusoft.gsqlparser's RTF output: only what TGSqlParser.ToRTF needs.
using System.Collections.Generic;
using System.Text;

namespace gudusoft.gsqlparser
{
	/// <summary>
	/// Writes tokens as RTF: one font (gFmtOpt's name and size), a colour table from gFmtOpt.HighlightingElements,
	/// one \par per line; \, { and } escaped, tabs as TabSize spaces and non-ASCII text as \uN?.
	/// </summary>
	internal static class RtfWriter
	{
		/// <summary>The colour-table index per TokenKind (HighlightingElements index + 1; 0 = keep the colour).</summary>
		private static readonly int[] ColourOfKind = { 0, 2, 1, 1, 3, 4, 5, 6 };

		/// <summary>Returns the RTF document for the tokens.</summary>
		public static string Write(IEnumerable<SqlToken> tokens)
		{
			var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern ");
			Escape(rtf, gFmtOpt.HighlightingFontname ?? string.Empty);
			rtf.Append(@";}}{\colortbl ;");
			foreach(THighlightingElement element in gFmtOpt.HighlightingElements)
			{
				rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", (element.Rgb >> 16) & 0xFF, (element.Rgb >> 8) & 0xFF, element.Rgb & 0xFF);
			}
			rtf.Append(@"}\f0\fs").Append(gFmtOpt.HighlightingFontsize * 2).Append(' ');
			int colour = 0;
			foreach(SqlToken token in tokens)
			{
				int tokenColour = ColourOfKind[(int)token.Kind];
				if((tokenColour > 0) && (tokenColour != colour))
				{
					colour = tokenColour;
					rtf.Append(@"\cf").Append(colour).Append(' ');
				}
				Escape(rtf, token.Text);
			}
			return rtf.Append(@"\par}").ToString();
		}

		/// <summary>Appends the text with RTF escapes; a line feed becomes \par.</summary>
		private static void Escape(StringBuilder rtf, string text)
		{
			foreach(char c in text)
			{
				if((c == '\\') || (c == '{') || (c == '}'))
				{
					rtf.Append('\\').Append(c);
				}
				else if(c == '\n')
				{
					rtf.Append("\\par\r\n");
				}
				else if(c == '\t')
				{
					// spaces, not \tab: Mono's RichTextBox draws the text after a \tab at the wrong place
					rtf.Append(' ', gFmtOpt.TabSize);
				}
				else if(c > 127)
				{
					rtf.Append(@"\u").Append((short)c).Append('?');
				}
				else if(c >= ' ')
				{
					rtf.Append(c);
				}
			}
		}
	}
}
