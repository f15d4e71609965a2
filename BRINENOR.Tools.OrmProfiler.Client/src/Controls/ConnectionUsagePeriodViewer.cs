using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	public partial class ConnectionUsagePeriodViewer : UserControl, IElementViewer
	{
		#region Class member declarations

		private ConnectionUsagePeriod _usagePeriodViewed;

		#endregion Class member declarations

		#region Class Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionUsagePeriodViewer" /> class.
		/// </summary>
		public ConnectionUsagePeriodViewer()
		{
			InitializeComponent();
		}

		#endregion Class Constructor

		/// <summary>
		/// Rebinds this control to the displayed model element using the data from the <i>currentData</i> dataMap.
		/// </summary>
		/// <param name="dataMap">The data map to use to rebind to.</param>
		void IElementViewer.Rebind(IRepositoryDataMap dataMap)
		{
			// Reuses the last bound period and recomputes everything from the new data map.
			this.BindData(_usagePeriodViewed, dataMap);
		}

		#region Class Public methods

		/// <summary>
		/// Binds the data specified to this control.
		/// </summary>
		/// <param name="toBind">To bind.</param>
		/// <param name="gatherer">The gatherer.</param>
		internal void BindData(ConnectionUsagePeriod toBind, IRepositoryDataMap gatherer)
		{
			// Stored before the null check, so a later Rebind with a null period also returns
			// without refilling anything.
			_usagePeriodViewed = toBind;
			if(toBind == null)
			{
				return;
			}
			this.FillStatistics(gatherer);
			this.FillStackTracesAndExceptionTab();
		}

		#endregion Class Public methods

		#region Class Private methods

		/// <summary>
		/// Fills the statistics tab with information.
		/// </summary>
		/// <param name="gatherer">The gatherer.</param>
		private void FillStatistics(IRepositoryDataMap gatherer)
		{
			if(_usagePeriodViewed == null)
			{
				return;
			}

			var associatedConnection = gatherer.GetConnection(_usagePeriodViewed);
			// Shows -1 when the data map has no connection for this period.
			_connectionNumberLabel.Text = $"Connection #{associatedConnection?.ConnectionNumber ?? -1}";
			_connectionStringLabel.Text = CoreUtils.StripPasswordFromConnectionString(_usagePeriodViewed.ConnectionString, false);

			// get stats
			int transactionCounter = 0;
			int commandsCounter = 0;
			double totalMSElapsedInConnectionUsagePeriod = 0;
			double totalCommandExecutionDurationMS = 0;
			double totalDataReadDurationMS = 0;
			int totalRowsAffected = 0;
			int totalRowsRead = 0;
			bool hasDataReaderTiming = false;		// will be set to true when one of the commands has a data reader read time.
			var allCommands = gatherer.GetAllCommandsForUsagePeriod(_usagePeriodViewed, false);
			commandsCounter += allCommands.Count;
			transactionCounter += gatherer.GetAllTransactionsForUsagePeriod(_usagePeriodViewed, false).Count;
			totalMSElapsedInConnectionUsagePeriod += _usagePeriodViewed.DurationInMS;
			foreach(var command in allCommands)
			{
				// Negative values count as zero so they never lower the totals. The same applies
				// to rows affected and rows read.
				totalCommandExecutionDurationMS += (command.ExecutionDurationInMS < 0 ? 0 : command.ExecutionDurationInMS);
				// Read time counts only for commands whose reader start time is set. Negative
				// durations count as zero.
				totalDataReadDurationMS += ((command.DataReaderReadStartTimeUTC == null || (command.DataReaderReadDurationInMS < 0) ? 0 : command.DataReaderReadDurationInMS));
				hasDataReaderTiming |= (command.DataReaderReadStartTimeUTC != null);
				totalRowsAffected += (command.RowsAffected < 0 ? 0 : command.RowsAffected);
				totalRowsRead += (command.RowsRead < 0 ? 0 : command.RowsRead);
			}
			_numberOfTransactionsLabel.Text = transactionCounter.ToString();
			_numberOfCommandsLabel.Text = commandsCounter.ToString();
			_totalDurationLabel.Text = totalMSElapsedInConnectionUsagePeriod.ToString("N4");
			double percentageOfConnectionOpenTime = 0;
			double sumOfTotalUsageAgainstAllUsagePeriodsForConnection = gatherer.GetAllUsagePeriodsForConnection(associatedConnection, true).Sum(up => up.DurationInMS);
			// Without this guard, a zero total would make the division yield NaN or Infinity. With
			// it, the label falls back to 0 %.
			if(sumOfTotalUsageAgainstAllUsagePeriodsForConnection > 0)
			{
				// Stored as a fraction because "P2" multiplies by 100: a 50 ms period out of 200
				// ms across all of the connection's periods gives 0.25, shown as 25.00 % (the
				// exact text depends on the culture).
				percentageOfConnectionOpenTime = _usagePeriodViewed.DurationInMS / sumOfTotalUsageAgainstAllUsagePeriodsForConnection;
			}
			_percentageOfConnectionOpenTimeLabel.Text = percentageOfConnectionOpenTime.ToString("P2");
			_queryExecutionTimeLabel.Text = totalCommandExecutionDurationMS.ToString("N4");
			_numberOfRowsAffectedLabel.Text = totalRowsAffected.ToString();
			// dataread statistics group is only enabled when commands with data reader times were executed
			_dataReadStatisticsGroup.Enabled = hasDataReaderTiming;
			if(hasDataReaderTiming)
			{
				_dataReadTimeLabel.Text = totalDataReadDurationMS.ToString("N4");
				_numberOfRowsReadLabel.Text = totalRowsRead.ToString();
			}
			else
			{
				// Cleared because the same control is rebound to other periods, and the old values
				// would otherwise stay visible.
				_dataReadTimeLabel.Text = string.Empty;
				_numberOfRowsReadLabel.Text = string.Empty;
			}
		}


		/// <summary>
		/// Fills the stack trace viewers with data
		/// </summary>
		private void FillStackTracesAndExceptionTab()
		{
			if(_usagePeriodViewed == null)
			{
				return;
			}

			var messagesForQuery = _usagePeriodViewed.GetExceptionCaughtMessages();
			var openStackTrace = _usagePeriodViewed.GetConnectionOpenCallTrace();
			var closeTrace = _usagePeriodViewed.GetConnectionCloseCallTrace();
			// These keys must match the Key values set on the tab pages in the designer file, or
			// the lookup will not find the page.
			_mainTabs.TabPages["ExceptionDetailsTab"].TabVisible = messagesForQuery.Any();			
			_mainTabs.TabPages["ConnectionOpenCallStackTab"].TabVisible = openStackTrace.Any();
			_mainTabs.TabPages["ConnectionCloseCallStackTab"].TabVisible = closeTrace.Any();
			_mainTabs.TabPages["AlertsTab"].TabVisible = _usagePeriodViewed.Alerts.Any();

			// bind the viewers to the traces.
			_connectionCloseStackTraceViewer.BindData(closeTrace);
			_connectionOpenCallStackViewer.BindData(openStackTrace);
			_exceptionViewer.BindData(messagesForQuery);
			_alertsViewer.BindData(_usagePeriodViewed.Alerts);
		}
		#endregion Class Private methods
	}
}
