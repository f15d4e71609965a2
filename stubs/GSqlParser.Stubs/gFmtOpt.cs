// Stand-in for gudusoft.gsqlparser's format options (gFmtOpt) and Units.lzbasetype enums: only the members the client uses.
using System.Globalization;
using gudusoft.gsqlparser.Units.lzbasetype;

namespace gudusoft.gsqlparser.Units.lzbasetype
{
	/// <summary>How the parameters of a function call are laid out.</summary>
	public enum TAlignStyle { asWrapped, asStacked }

	/// <summary>How the case of a word is written.</summary>
	public enum TCaseOption { coUppercase, coNoChange }
}


namespace gudusoft.gsqlparser
{
	/// <summary>The colour of one kind of token in the RTF output.</summary>
	public class THighlightingElement
	{
		/// <summary>Creates an element with the given colour.</summary>
		internal THighlightingElement(int rgb)
		{
			this.Rgb = rgb;
		}

		/// <summary>Sets the colour from "#RRGGBB"; other text leaves it as it is.</summary>
		public void SetForegroundInRGB(string rgb)
		{
			int value;
			if((rgb != null) && (rgb.Length == 7) && (rgb[0] == '#') && int.TryParse(rgb.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
			{
				this.Rgb = value;
			}
		}

		/// <summary>Gets the colour as 0xRRGGBB.</summary>
		internal int Rgb { get; private set; }
	}


	/// <summary>
	/// The formatter's options (global, as the client sets them before each PrettyPrint); the last group is kept only.
	/// </summary>
	public static class gFmtOpt
	{
		#region Layout
		/// <summary>Gets or sets whether AND and OR of a WHERE or HAVING start a line.</summary>
		public static bool AndOrUnderWhere { get; set; } = true;
		/// <summary>Gets or sets whether indents are tabs (else IndentLen spaces).</summary>
		public static bool UseTab { get; set; }
		/// <summary>Gets or sets the width of a tab, for line wrapping.</summary>
		public static int TabSize { get; set; } = 4;
		/// <summary>Gets or sets the spaces per indent level.</summary>
		public static int IndentLen { get; set; } = 4;
		/// <summary>Gets or sets whether long lines are wrapped at LineWidth.</summary>
		public static bool LW_EnableLineWrapping { get; set; }
		/// <summary>Gets or sets the width lines are wrapped at.</summary>
		public static int LineWidth { get; set; } = 120;
		/// <summary>Gets or sets how keywords are written.</summary>
		public static TCaseOption case_keywords { get; set; }
		#endregion

		#region Kept only (set by the client, not read by the layout)
		/// <summary>Kept only.</summary>
		public static TCaseOption case_datatype, case_funcname, case_identifier;
		/// <summary>Kept only.</summary>
		public static TAlignStyle FunctionCall_Parameters_Style;
		/// <summary>Kept only.</summary>
		public static int BEStyle_Function_BodyIndent, BEStyle_Block_leftBEIndentSize, BEStyle_Block_rightBEIndentSize, BEStyle_BlockIndentSize,
			BEStyle_IfElseSingleStmtIndentSize;
		/// <summary>Kept only (subqueries always start a line; LW_MaxLineLength is a bool in the client).</summary>
		public static bool LW_MaxLineLength, LW_WrapBeforeArithmeticOperator, WSPadding_ParenthesesInExpression, Subquery_Newline_After_ComparisonOperator,
			Subquery_Newline_After_EXISTS, Subquery_Newline_After_IN, Subquery_NewlineBeforeSelect, Subquery_AlignWithExpr, Subquery_NewlineBeforeLeftParentheses;
		#endregion

		#region Highlighting
		/// <summary>Gets or sets the RTF font name.</summary>
		public static string HighlightingFontname { get; set; } = "Courier New";
		/// <summary>Gets or sets the RTF font size in points.</summary>
		public static int HighlightingFontsize { get; set; } = 10;
		/// <summary>
		/// Gets the token colours: 0 identifier, 1 keyword, 2 symbol, 3 string, 4 number, 5 comment.
		/// </summary>
		public static THighlightingElement[] HighlightingElements { get; } =
		{
			new THighlightingElement(0x000000), new THighlightingElement(0x0000FF), new THighlightingElement(0x808080),
			new THighlightingElement(0xA31515), new THighlightingElement(0x098658), new THighlightingElement(0x008000)
		};
		#endregion
	}
}
