// Stand-in for gudusoft.gsqlparser's tokeniser and layout engine: only what TGSqlParser.PrettyPrint needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using gudusoft.gsqlparser.Units.lzbasetype;

namespace gudusoft.gsqlparser
{
	/// <summary>The kind of a token; Text is layout (indent, space, line break).</summary>
	internal enum TokenKind { Text, Keyword, Name, Quoted, Symbol, String, Number, Comment }


	/// <summary>One token of SQL text: its kind and its text as written.</summary>
	internal struct SqlToken
	{
		public readonly TokenKind Kind;
		public readonly string Text;

		/// <summary>Creates a token.</summary>
		public SqlToken(TokenKind kind, string text)
		{
			this.Kind = kind;
			this.Text = text;
		}

		/// <summary>Gets the text in upper case.</summary>
		public string Upper => (this.Text ?? string.Empty).ToUpperInvariant();
	}


	/// <summary>Splits SQL text into tokens: comments, strings, quoted identifiers, numbers, words and symbols.</summary>
	internal static class SqlTokenizer
	{
		#region Class member declarations
		private static readonly HashSet<string> Keywords = new HashSet<string>(("ALL ALTER AND ANY APPLY AS ASC BEGIN BETWEEN BY CALL CASE CAST "
			+ "CREATE CROSS DECLARE DEFAULT DELETE DESC DISTINCT DROP ELSE END ESCAPE EXCEPT EXEC EXECUTE EXISTS FETCH FIRST FOR FROM FULL "
			+ "GROUP HAVING IF IN INNER INSERT INTERSECT INTO IS JOIN LEFT LIKE LIMIT NEXT NOT NULL OFFSET ON ONLY OR ORDER OUTER OVER "
			+ "PARTITION PROCEDURE RETURN RIGHT ROWS SELECT SET TABLE THEN TOP UNION UPDATE USING VALUES WHEN WHERE WITH").Split(' '));
		// {0} is the bracket-quoted identifier of the dialects that have one; an opening quote that no rule closes is "open"
		private const string Pattern = @"(?<ws>\s+)|(?<comment>--[^\n]*|/\*.*?\*/)|(?<string>[NnEeXxBb]?'(?:[^']|'')*')|(?<quoted>""(?:[^""]|"""")*""|`[^`]*`{0})"
			+ @"|(?<number>0[xX][0-9A-Fa-f]+|(?:\d+\.?\d*|\.\d+)(?:[eE][+-]?\d+)?)|(?<word>[\w@#$]+|:\w+)|(?<open>/\*|['""`{1}])|(?<symbol><=|>=|<>|!=|\|\||::|:=|.)";
		#endregion

		/// <summary>Returns the tokens of the text, whitespace left out; throws FormatException on an open string, identifier or comment.</summary>
		public static List<SqlToken> Tokenize(string sql, TDbVendor vendor)
		{
			bool brackets = (vendor == TDbVendor.DbVGeneric) || (vendor == TDbVendor.DbVMssql) || (vendor == TDbVendor.DbVSybase) || (vendor == TDbVendor.DbVAccess);
			var pattern = new Regex(string.Format(Pattern, brackets ? @"|\[(?:[^\]]|\]\])*\]" : string.Empty, brackets ? @"\[" : string.Empty), RegexOptions.Singleline);
			var tokens = new List<SqlToken>();
			for(Match match = pattern.Match(sql); match.Success; match = match.NextMatch())
			{
				string text = match.Value;
				if(match.Groups["open"].Success)
				{
					throw new FormatException(string.Format("Unterminated {0} at position {1}.", text, match.Index));
				}
				if(match.Groups["comment"].Success)
				{
					tokens.Add(new SqlToken(TokenKind.Comment, text.TrimEnd()));
				}
				else if(match.Groups["string"].Success || (match.Groups["quoted"].Success && (text[0] == '"') && (vendor == TDbVendor.DbVMysql)))
				{
					tokens.Add(new SqlToken(TokenKind.String, text));
				}
				else if(match.Groups["word"].Success)
				{
					bool afterDot = (tokens.Count > 0) && (tokens[tokens.Count - 1].Text == ".");
					tokens.Add(new SqlToken(!afterDot && Keywords.Contains(text.ToUpperInvariant()) ? TokenKind.Keyword : TokenKind.Name, text));
				}
				else if(!match.Groups["ws"].Success)
				{
					TokenKind kind = match.Groups["quoted"].Success ? TokenKind.Quoted : match.Groups["number"].Success ? TokenKind.Number : TokenKind.Symbol;
					tokens.Add(new SqlToken(kind, text));
				}
			}
			return tokens;
		}
	}


	/// <summary>
	/// Lays tokens out: main clauses start a line with their contents indented below, list items after commas, joins,
	/// and AND/OR of a WHERE/HAVING start a line, and subqueries are indented within their parentheses.
	/// </summary>
	internal class SqlFormatter
	{
		#region Nested types
		/// <summary>The state of one level of parentheses (the outermost being the statement).</summary>
		private class Frame
		{
			public bool IsQuery;
			public int Level;
			public string Clause;
			public bool PendingBreak;
			public bool InBetween;
		}
		#endregion

		#region Class member declarations
		private static readonly HashSet<string> Clauses = new HashSet<string>("SELECT FROM WHERE GROUP ORDER HAVING UNION EXCEPT INTERSECT INSERT UPDATE DELETE SET VALUES LIMIT OFFSET".Split(' '));
		private static readonly HashSet<string> ListClauses = new HashSet<string>("SELECT FROM GROUP ORDER SET VALUES".Split(' '));
		private static readonly HashSet<string> Modifiers = new HashSet<string>("BY ALL DISTINCT INTO TOP".Split(' '));
		private static readonly HashSet<string> JoinWords = new HashSet<string>("INNER LEFT RIGHT FULL CROSS OUTER JOIN".Split(' '));
		private readonly List<SqlToken> _output = new List<SqlToken>();
		private SqlToken _previous;
		private SqlToken _beforePrevious;
		private bool _lineEmpty = true;
		private int _lineLevel;
		private int _baseLevel;
		private int _column;
		#endregion

		/// <summary>Returns the laid-out tokens, indents and line breaks included; throws FormatException on unbalanced parentheses.</summary>
		public List<SqlToken> Format(List<SqlToken> tokens)
		{
			var frames = new Stack<Frame>();
			frames.Push(new Frame { IsQuery = true });
			bool keepNext = false;
			for(int i = 0; i < tokens.Count; i++)
			{
				SqlToken token = tokens[i];
				Frame frame = frames.Peek();
				string word = token.Upper;
				if(token.Kind == TokenKind.Comment)
				{
					this.Emit(token, !_lineEmpty);
					if(token.Text.StartsWith("--", StringComparison.Ordinal))
					{
						this.Break(_lineLevel);
					}
					continue;
				}
				bool keyword = token.Kind == TokenKind.Keyword;
				if(keyword && frame.IsQuery && Clauses.Contains(word) && !((word == "FROM") && (_previous.Upper == "DELETE")))
				{
					this.Break(frame.Level);
					this.Emit(token, false);
					frame.Clause = word;
					frame.PendingBreak = true;
					frame.InBetween = false;
					continue;
				}
				// a word that stays on its clause's line: GROUP BY, UNION ALL, SELECT DISTINCT TOP n, INSERT INTO, DELETE FROM
				bool modifier = keyword && (Modifiers.Contains(word) || (word == "FROM"));
				if(frame.PendingBreak && !modifier && !keepNext && (token.Text != ")"))
				{
					this.Break(frame.Level + 1);
					frame.PendingBreak = false;
				}
				keepNext = word == "TOP";
				if(keyword && frame.IsQuery && JoinWords.Contains(word) && !JoinWords.Contains(_previous.Upper) && (Peek(tokens, i).Text != "("))
				{
					this.Break(frame.Level + 1);
				}
				else if(keyword && ((word == "AND") || (word == "OR")) && !frame.InBetween && gFmtOpt.AndOrUnderWhere && ((frame.Clause == "WHERE") || (frame.Clause == "HAVING")))
				{
					this.Break(frame.Level + 1);
				}
				// the AND of BETWEEN x AND y stays on the line
				frame.InBetween = (word == "BETWEEN") || (frame.InBetween && (word != "AND"));
				if(token.Text == ")")
				{
					if(frames.Count == 1)
					{
						throw new FormatException("Unmatched ')'.");
					}
					Frame closed = frames.Pop();
					if(closed.IsQuery)
					{
						this.Break(closed.Level - 1);
					}
					this.Emit(token, false);
					continue;
				}
				this.Emit(token, this.NeedsSpace(token, frame.Clause));
				if(token.Text == "(")
				{
					string next = Peek(tokens, i).Upper;
					bool subquery = (next == "SELECT") || (next == "WITH");
					frames.Push(new Frame { IsQuery = subquery, Level = subquery ? _lineLevel + 1 : frame.Level });
				}
				else if((token.Text == ",") && frame.IsQuery && (frame.Clause != null) && ListClauses.Contains(frame.Clause))
				{
					this.Break(frame.Level + 1);
				}
				else if((token.Text == ";") && (frames.Count == 1))
				{
					this.Break(0);
					_output.Add(new SqlToken(TokenKind.Text, Environment.NewLine));
					frame.Clause = null;
				}
			}
			if(frames.Count > 1)
			{
				throw new FormatException("Missing ')'.");
			}
			while((_output.Count > 0) && (_output[_output.Count - 1].Kind == TokenKind.Text))
			{
				_output.RemoveAt(_output.Count - 1);
			}
			return _output;
		}

		/// <summary>Ends the current line (if it has text); the next token starts a line at the given indent level.</summary>
		private void Break(int level, bool wrap = false)
		{
			if(!_lineEmpty)
			{
				_output.Add(new SqlToken(TokenKind.Text, Environment.NewLine));
			}
			_lineEmpty = true;
			_lineLevel = level;
			if(!wrap)
			{
				_baseLevel = level;
			}
		}

		/// <summary>Writes the token, after the indent at a line start or a space when asked; wraps long lines.</summary>
		private void Emit(SqlToken token, bool space)
		{
			if(gFmtOpt.LW_EnableLineWrapping && !_lineEmpty && (_column + token.Text.Length + 1 > gFmtOpt.LineWidth) && (token.Text != ",") && (token.Text != ")"))
			{
				this.Break(_baseLevel + 1, true);
			}
			if(_lineEmpty)
			{
				string indent = gFmtOpt.UseTab ? new string('\t', _lineLevel) : new string(' ', _lineLevel * gFmtOpt.IndentLen);
				_output.Add(new SqlToken(TokenKind.Text, indent));
				_column = _lineLevel * (gFmtOpt.UseTab ? gFmtOpt.TabSize : gFmtOpt.IndentLen);
			}
			else if(space)
			{
				_output.Add(new SqlToken(TokenKind.Text, " "));
				_column++;
			}
			bool upper = (token.Kind == TokenKind.Keyword) && (gFmtOpt.case_keywords == TCaseOption.coUppercase);
			_output.Add(upper ? new SqlToken(token.Kind, token.Upper) : token);
			_column += token.Text.Length;
			_lineEmpty = false;
			if(token.Kind != TokenKind.Comment)
			{
				_beforePrevious = _previous;
				_previous = token;
			}
		}

		/// <summary>Returns whether a space goes between the previous token and this one on the same line.</summary>
		private bool NeedsSpace(SqlToken token, string clause)
		{
			string text = token.Text;
			string previous = _previous.Text ?? string.Empty;
			if((text == ",") || (text == ")") || (text == "]") || (text == ";") || (text == ".") || (text == "::") || (previous == "(") || (previous == "[") || (previous == ".") || (previous == "::"))
			{
				return false;
			}
			if((text == "(") || (text == "["))
			{
				// a function call or subscript: name( name[ ; but INSERT INTO t (a, b) keeps its space
				bool functionName = ((_previous.Kind == TokenKind.Name) || (_previous.Kind == TokenKind.Quoted)) && (clause != "INSERT");
				return !(functionName || ((_previous.Kind == TokenKind.Keyword) && ((_previous.Upper == "CAST") || (_previous.Upper == "LEFT") || (_previous.Upper == "RIGHT"))));
			}
			// a unary sign: = -1, (-1, SELECT -1
			bool unary = ((previous == "-") || (previous == "+"))
						 && ((_beforePrevious.Text == null) || (_beforePrevious.Kind == TokenKind.Keyword) || ((_beforePrevious.Kind == TokenKind.Symbol) && (_beforePrevious.Text != ")")));
			return !unary;
		}

		/// <summary>Returns the next token that is no comment, or an empty token.</summary>
		private static SqlToken Peek(List<SqlToken> tokens, int index)
		{
			return tokens.Skip(index + 1).FirstOrDefault(t => t.Kind != TokenKind.Comment);
		}
	}
}
