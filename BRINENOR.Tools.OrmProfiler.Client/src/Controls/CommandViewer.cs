/*
 * Shows one recorded database command across several tabs: SQL text, parameters, general
 * statistics, query plan statistics, alerts, exception details, result set and three call stacks.
 * BindData stores the command and the data map, points the parameter binding source at the
 * command's parameters, resolves the database type, then runs SetupTabs. SetupTabs fills the SQL
 * pane and the statistics, then shows or hides tabs and binds the child viewers. The database type
 * must be resolved first, because SQL formatting, stored procedure call text, plan retrieval and
 * parameter in-lining all take it. _formattedSQL is the state shared between filling the SQL pane
 * and copying to the clipboard.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using gudusoft.gsqlparser;
using gudusoft.gsqlparser.Units.lzbasetype;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// User control to view a command instance.
	/// </summary>
	public partial class CommandViewer : UserControl, IElementViewer
	{
		#region Class Member Declarations
		/// <summary>
		/// Holds the text the clipboard copy uses. The formatted path sets it and a table direct
		/// call empties it. The plain stored procedure path leaves it as it was, but that path also
		/// disables the copy button.
		/// </summary>
		private string _formattedSQL;
		private Command _commandViewed;
		/// <summary>
		/// Changes only when DetermineDatabaseType finds a connection; otherwise it keeps the value
		/// from an earlier bind, or the enum default on the first bind.
		/// </summary>
		private DatabaseType _typeOfDatabase;
		private QueryPlanRetrieverBase _queryPlanRetriever;
		/// <summary>
		/// The data map from the last BindData call; connection, transaction and usage period
		/// lookups for the viewed command all go through it.
		/// </summary>
		private IRepositoryDataMap _gatherer;
		#endregion

		#region Class Constructor
		/// <summary>
		/// CTor
		/// </summary>
		public CommandViewer()
		{
			InitializeComponent();
			// Starts empty so that a copy before any SQL pane fill returns without touching the
			// clipboard.
			_formattedSQL = string.Empty;
		}
		#endregion

		#region Interface Implementations
		/// <summary>
		/// Rebinds the view data based on the dataMap specified. Doesn't require the implementing element
		/// viewer to store the data map. 
		/// </summary>
		/// <param name="dataMap">The data map.</param>
		void IElementViewer.Rebind(IRepositoryDataMap dataMap)
		{
			// Reuses the stored command with the new map; if no command was bound, BindData stores
			// the map and returns at once.
			BindData(_commandViewed, dataMap);
		}
		#endregion

		#region Class API
		/// <summary>
		/// Binds the data specified to the view
		/// </summary>
		/// <param name="toBind">To bind.</param>
		/// <param name="gatherer">The recorded ADO.NET data.</param>
		internal void BindData(Command toBind, IRepositoryDataMap gatherer)
		{
			_gatherer = gatherer;
			_commandViewed = toBind;
			// On a null command the fields are still overwritten, but every control keeps the
			// content from the previous bind.
			if(toBind == null)
			{
				return;
			}

			// parameters
			_parametersBindingSource.DataSource = _commandViewed.Parameters;

			// SQL
			DetermineDatabaseType();
			// Runs after DetermineDatabaseType so the SQL pane, the plan retriever and the result
			// set viewer all see the current database type.
			SetupTabs();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Sets up the tabs.
		/// </summary>
		private void SetupTabs()
		{
			if(_commandViewed == null)
			{
				return;
			}
			var preferences = CoreStateSingleton.GetInstance().Preferences;
			// Reapplied on every bind so that font changes in the preferences show up the next
			// time a command is viewed.
			_sqlTextBox.Font = preferences.TextFont;

			FillSQLPane();
			FillStatistics();
			var dataReaderStartCallStack = _commandViewed.GetDataReadStartCallTrace();
			var dataReaderEndCallStack = _commandViewed.GetDataReadEndCallTrace();
			var execCallStack = _commandViewed.GetExecCallTrace();
			var exceptionMessages = _commandViewed.GetExceptionCaughtMessages();
			_mainTabs.TabPages["DataReadCallStackStartTab"].TabVisible = dataReaderStartCallStack.Any();
			_mainTabs.TabPages["DataReadCallStackEndTab"].TabVisible = dataReaderEndCallStack.Any();
			// The result set tab follows the data read start trace, not the end trace, so it
			// appears as soon as reading began.
			_mainTabs.TabPages["ResultViewerTab"].TabVisible = dataReaderStartCallStack.Any();
			_mainTabs.TabPages["ExceptionDetailsTab"].TabVisible = exceptionMessages.Any();
			_mainTabs.TabPages["AlertsTab"].TabVisible = _commandViewed.Alerts.Any();

			_executionCallStackViewer.BindData(execCallStack);
			_dataReadStartStackTraceViewer.BindData(dataReaderStartCallStack);
			_dataReadEndStackTraceViewer.BindData(dataReaderEndCallStack);
			_exceptionViewer.BindData(exceptionMessages);
			_alertsViewer.BindData(_commandViewed.Alerts);
			// The result set viewer is bound only when reading started; without a usage period it
			// gets an empty connection string.
			if(dataReaderStartCallStack.Any())
			{
				var connUsagePeriod = _gatherer.GetUsagePeriod(_commandViewed);
				_resultsetViewer.BindData(_commandViewed, connUsagePeriod == null ? string.Empty : connUsagePeriod.ConnectionString, _typeOfDatabase);
			}
		}

		
		/// <summary>
		/// Fills the SQL pane.
		/// </summary>
		private void FillSQLPane()
		{
			CommandType commandType = _commandViewed.TypeOfCommand;
			// Command types not listed here leave the SQL pane and the copy button as they were.
			switch(commandType)
			{
				case CommandType.StoredProcedure:
					// try to get the command as a JDBC compliant command text
					bool jdbcCompliantCommand;
					// The out flag picks both the display (formatted or plain) and whether the
					// copy button is enabled.
					string commandText = CoreUtils.GetCommandAsStoredProcCall(_commandViewed, _typeOfDatabase, out jdbcCompliantCommand);
					_copyToClipBoardButton.Enabled = jdbcCompliantCommand;
					if(jdbcCompliantCommand)
					{
						SetSqlTextBoxWithFormattedSqlText(commandText);
					}
					else
					{
						SetSqlTextBoxWithPlainText(commandText);
					}
					break;
				case CommandType.TableDirect:
					// Emptying the text makes HandleCopyToClipBoard return early; the button's
					// Enabled state is not changed in this branch.
					_formattedSQL = string.Empty;
					SetSqlTextBoxWithPlainText(string.Format("Table direct call: '{0}'", _commandViewed.CommandText));
					break;
				case CommandType.Text:
					_copyToClipBoardButton.Enabled = true;
					SetSqlTextBoxWithFormattedSqlText(_commandViewed.CommandText);
					break;
			}
		}


		/// <summary>
		/// Determines the type of the database to use for formatting long queries
		/// </summary>
		private void DetermineDatabaseType()
		{
			// A missing connection leaves _typeOfDatabase unchanged rather than resetting it.
			var conn = _gatherer.GetConnection(_commandViewed);
			if(conn != null)
			{
				_typeOfDatabase = conn.TypeOfDatabase;
			}
		}


		/// <summary>
		/// Sets the SQL text box with sql text formatted by the SQL parser.
		/// </summary>
		/// <param name="toView">To view.</param>
		private void SetSqlTextBoxWithFormattedSqlText(string toView)
		{
			var preferences = CoreStateSingleton.GetInstance().Preferences;
			// Texts of 51200 characters or more skip the parser entirely; a 60,000-character query
			// is shown as-is under a header comment.
			if(toView.Length < 51200)
			{
				TGSqlParser parser = new TGSqlParser(CoreUtils.DetermineDbType(_typeOfDatabase));
				parser.SqlText.Text = toView;
				// set up the formatting options
				gFmtOpt.AndOrUnderWhere = true;
				// The formatting options are assigned before every PrettyPrint call, so each
				// format reflects the current preferences.
				gFmtOpt.UseTab = true;
				gFmtOpt.TabSize = 4;
				gFmtOpt.IndentLen = 4;
				gFmtOpt.BEStyle_Function_BodyIndent = 4;
				gFmtOpt.BEStyle_Block_leftBEIndentSize = 4;
				gFmtOpt.BEStyle_Block_rightBEIndentSize = 4;
				gFmtOpt.BEStyle_BlockIndentSize = 4;
				gFmtOpt.BEStyle_IfElseSingleStmtIndentSize = 4;
				gFmtOpt.WSPadding_ParenthesesInExpression = false;
				gFmtOpt.case_datatype = TCaseOption.coNoChange;
				gFmtOpt.case_funcname = TCaseOption.coNoChange;
				gFmtOpt.case_identifier = TCaseOption.coNoChange;
				gFmtOpt.case_keywords = TCaseOption.coNoChange;
				gFmtOpt.FunctionCall_Parameters_Style = TAlignStyle.asStacked;
				gFmtOpt.Subquery_Newline_After_ComparisonOperator = true;
				gFmtOpt.Subquery_Newline_After_EXISTS = true;
				gFmtOpt.Subquery_Newline_After_IN = true;
				gFmtOpt.LW_EnableLineWrapping = preferences.WordWrap;
				gFmtOpt.LW_MaxLineLength = preferences.WordWrap;
				gFmtOpt.LW_WrapBeforeArithmeticOperator = false;
				// Line width is 120 when word wrap is on and 999 otherwise, so long lines are
				// effectively never wrapped in the second case.
				gFmtOpt.LineWidth = preferences.WordWrap ? 120 : 999;
				gFmtOpt.Subquery_NewlineBeforeSelect = true;
				gFmtOpt.Subquery_AlignWithExpr = true;
				gFmtOpt.Subquery_NewlineBeforeLeftParentheses = true;
				gFmtOpt.HighlightingFontname = preferences.TextFont.FontFamily.Name;
				gFmtOpt.HighlightingFontsize = Convert.ToInt32(preferences.TextFont.Size);
				// Builds a hex colour string from the RGB bytes; for example R=255, G=0, B=128
				// gives "#FF0080".
				gFmtOpt.HighlightingElements[0].SetForegroundInRGB(string.Format("#{0}{1}{2}", preferences.IdentifierColor.R.ToString("X2"), preferences.IdentifierColor.G.ToString("X2"), preferences.IdentifierColor.B.ToString("X2")));	// code for identifier in rich text format
				gFmtOpt.HighlightingElements[2].SetForegroundInRGB(string.Format("#{0}{1}{2}", preferences.SymbolColor.R.ToString("X2"), preferences.SymbolColor.G.ToString("X2"), preferences.SymbolColor.B.ToString("X2")));	// code for symbols in rich text format
				// Only a zero result is treated as success; any other value falls back to plain
				// text.
				if(parser.PrettyPrint() == 0)
				{
					// Word wrap is turned off here because line breaking is left to the
					// formatter's line width settings.
					_sqlTextBox.WordWrap = false;
					_formattedSQL = parser.FormattedSqlText.Text;
					_sqlTextBox.Rtf = parser.ToRTF(TOutputFmt.ofrtf);
				}
				else
				{
					// On failure the raw command text becomes the copy source, so the copy never
					// includes the note appended below.
					_formattedSQL = _commandViewed.CommandText;
					SetSqlTextBoxWithPlainText(string.Format("{0}{2}{2}/* SQL Statement pretty printing disabled for this query due to parser limitations. */", _formattedSQL, parser.ErrorMessages, Environment.NewLine));
				}
			}
			else
			{
				_formattedSQL = _commandViewed.CommandText;
				SetSqlTextBoxWithPlainText(string.Format("/* Query too large to pretty print, shown as-is */{0}{1}", Environment.NewLine, _formattedSQL));
			}
		}
		
		
		/// <summary>
		/// Sets the SQL text box with plain text.
		/// </summary>
		/// <param name="toSet">To set.</param>
		private void SetSqlTextBoxWithPlainText(string toSet)
		{
			// Clearing and resetting ForeColor removes any RTF colouring left from a previous
			// formatted display.
			this._sqlTextBox.Clear();
			_sqlTextBox.ForeColor = SystemColors.WindowText;
			this._sqlTextBox.Text = toSet;
			var preferences = CoreStateSingleton.GetInstance().Preferences;
			_sqlTextBox.WordWrap = preferences.WordWrap;
		}


		/// <summary>
		/// Fills the statisistics tab.
		/// </summary>
		private void FillStatistics()
		{
			if(_commandViewed == null)
			{
				return;
			}
			switch(_commandViewed.TypeOfCommand)
			{
				case CommandType.StoredProcedure:
					_commandTypeLabel.Text = "Stored procedure call";
					break;
				case CommandType.TableDirect:
					_commandTypeLabel.Text = "Table direct access";
					break;
				case CommandType.Text:
					_commandTypeLabel.Text = "Dynamic query";
					break;
			}
			switch(_commandViewed.ExecutionType)
			{
				case CommandExecutionType.ExecuteNonQuery:
					_executionTypeLabel.Text = "ExecuteNonQuery call";
					break;
				case CommandExecutionType.ExecuteReader:
					_executionTypeLabel.Text = "ExecuteReader call";
					break;
				case CommandExecutionType.ExecuteScalar:
					_executionTypeLabel.Text = "ExecuteScalar call";
					break;
			}
			_executedInTransactionCheckBox.Checked = (_gatherer.GetTransaction(_commandViewed) != null);
			_numberOfParametersLabel.Text = _commandViewed.Parameters.Count.ToString();
			// Negative durations are clamped to zero; an execution of -1 ms with a 12.5 ms read
			// gives a total of "12.5000".
			double commandDuration = (_commandViewed.ExecutionDurationInMS < 0 ? 0 : _commandViewed.ExecutionDurationInMS);
			double dataReadDuration = (_commandViewed.DataReaderReadDurationInMS < 0? 0 : _commandViewed.DataReaderReadDurationInMS);
			_totalTimeLabel.Text = (commandDuration + dataReadDuration).ToString("N4");

			// connection usage percentage
			// get the usage period object to find out the duration of the connection
			var connUsage = _gatherer.GetUsagePeriod(_commandViewed);
			// Without a usage period, or with a zero duration, the percentage defaults to 1.0,
			// shown as 100%. With 30 ms of a 120 ms connection it is 0.25, about 25%.
			double connectionUsagePercentage = 1.0;
			if(connUsage != null && connUsage.DurationInMS > 0)
			{
				connectionUsagePercentage = (commandDuration + dataReadDuration) / connUsage.DurationInMS;
			}
			_percentageOfConnectionOpenTimeLabel.Text = connectionUsagePercentage.ToString("P2");
			
			// SQL query stats
			_executedOnLabel.Text = _commandViewed.ExecutionStartTimeUTC.HasValue ? _commandViewed.ExecutionStartTimeUTC.Value.ToLocalTime().ToString("dd-MMM-yyyy HH:mm:ss.ffff") : "Unknown";
			_queryExecutionTimeLabel.Text = commandDuration.ToString("N4");
			// A negative rows affected count is shown as a blank label.
			_numberOfRowsAffectedLabel.Text = _commandViewed.RowsAffected < 0 ? string.Empty : _commandViewed.RowsAffected.ToString();
			
			// data read statistics
			_dataReadStatisticsGroup.Enabled = _commandViewed.DataReaderReadStartTimeUTC.HasValue;
			if(_commandViewed.DataReaderReadStartTimeUTC.HasValue)
			{
				_dataReadStartedLabel.Text = _commandViewed.DataReaderReadStartTimeUTC.Value.ToLocalTime().ToString("dd-MMM-yyyy HH:mm:ss.ffff");
				// The raw read duration is shown here, without the clamping used for the total
				// time.
				_dataReadTimeLabel.Text = _commandViewed.DataReaderReadDurationInMS.ToString("N4");
				_numberOfRowsReadLabel.Text = _commandViewed.RowsRead.ToString();
			}
			else
			{
				_dataReadStartedLabel.Text = string.Empty;
				_dataReadTimeLabel.Text = string.Empty;
				_numberOfRowsReadLabel.Text = string.Empty;
			}

			// plan stats: try to get a query plan retriever instance based on the database and protocol
			_queryPlanRetriever = CoreStateSingleton.GetInstance().GetQueryPlanRetriever(_typeOfDatabase, _commandViewed);
			// The plan tab is shown only when a retriever exists and it reports that it can get
			// plan stats; the plan viewer is still bound whenever a retriever exists.
			_mainTabs.TabPages["QueryPlanStatisticsTab"].TabVisible = ((_queryPlanRetriever != null) && _queryPlanRetriever.CanObtainPlanStatsForQuery());
			_planViewer.Dock = DockStyle.Fill;
			if(_queryPlanRetriever != null)
			{
				// bind data. This passes the connection string to the plan view
				_planViewer.BindData(_queryPlanRetriever, _commandViewed, (connUsage==null ? string.Empty : connUsage.ConnectionString));
			}
		}


		private void HandleCopyToClipBoard()
		{
			// _formattedSQL is assigned in SetSqlTextBoxWithFormattedSqlText and emptied for a table direct call.
			if((_commandViewed == null) || string.IsNullOrEmpty(_formattedSQL))
			{
				return;
			}

			string textToCopy = _formattedSQL;
			// In-lining works on a copy of the text, so _formattedSQL itself stays free of
			// parameter values.
			if(this._inlineParametersCheckBox.Checked)
			{
				textToCopy = CoreUtils.InlineParameters(textToCopy, _commandViewed, _typeOfDatabase);
			}
			Clipboard.SetText(textToCopy);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Hooked to the button's Click event in InitializeComponent.
		/// </summary>
		private void _copyToClipBoardButton_Click(object sender, EventArgs e)
		{
			HandleCopyToClipBoard();
		}
		#endregion
	}
}
