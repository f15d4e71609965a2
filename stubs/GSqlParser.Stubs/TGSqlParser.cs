// Stand-in for gudusoft.gsqlparser.TGSqlParser (pretty printer and RTF output): only the members the client uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace gudusoft.gsqlparser
{
	#region Enums
	/// <summary>The SQL dialect; it decides which quotes delimit identifiers.</summary>
	public enum TDbVendor { DbVGeneric, DbVMssql, DbVOracle, DbVMysql, DbVDB2, DbVSybase, DbVAccess, DbVPostgresql, DbVInformix }

	/// <summary>The output format of <see cref="TGSqlParser.ToRTF"/>.</summary>
	public enum TOutputFmt { ofrtf }
	#endregion


	/// <summary>A block of text, as the parser's input and output.</summary>
	public class TStrings
	{
		/// <summary>Gets or sets the text.</summary>
		public string Text { get; set; } = string.Empty;
	}


	/// <summary>
	/// Re-lays out SQL text by the options in <see cref="gFmtOpt"/> and writes it as plain text or coloured RTF.
	/// </summary>
	public class TGSqlParser
	{
		#region Class member declarations
		private readonly TDbVendor _vendor;
		private List<SqlToken> _formatted;
		#endregion

		/// <summary>Creates a parser for the given dialect.</summary>
		public TGSqlParser(TDbVendor vendor)
		{
			_vendor = vendor;
			this.ErrorMessages = string.Empty;
		}

		#region Public methods
		/// <summary>
		/// Formats <see cref="SqlText"/> into <see cref="FormattedSqlText"/>. Returns 0 on success; on text it can't read
		/// (an open string, comment or parenthesis) it returns 1 and sets <see cref="ErrorMessages"/>. It never throws.
		/// </summary>
		public int PrettyPrint()
		{
			try
			{
				List<SqlToken> tokens = SqlTokenizer.Tokenize(this.SqlText.Text ?? string.Empty, _vendor);
				_formatted = new SqlFormatter().Format(tokens);
				this.FormattedSqlText.Text = string.Concat(_formatted.Select(t => t.Text));
				this.ErrorMessages = string.Empty;
				return 0;
			}
			catch(Exception ex)
			{
				_formatted = null;
				this.FormattedSqlText.Text = string.Empty;
				this.ErrorMessages = ex.Message;
				return 1;
			}
		}

		/// <summary>Returns the formatted SQL (the input as-is when it wasn't formatted) as coloured RTF.</summary>
		public string ToRTF(TOutputFmt format)
		{
			return RtfWriter.Write(_formatted ?? new List<SqlToken> { new SqlToken(TokenKind.Text, this.SqlText.Text ?? string.Empty) });
		}
		#endregion

		#region Properties
		/// <summary>Gets the SQL to format.</summary>
		public TStrings SqlText { get; } = new TStrings();
		/// <summary>Gets the formatted SQL after <see cref="PrettyPrint"/>.</summary>
		public TStrings FormattedSqlText { get; } = new TStrings();
		/// <summary>Gets why the last <see cref="PrettyPrint"/> failed, or an empty string.</summary>
		public string ErrorMessages { get; private set; }
		#endregion
	}
}
