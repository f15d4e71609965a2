/*
 * Shows one connection's details in tabs: general statistics, alerts, exception details and the
 * dispose call stack. BindData stores the connection in _connectionViewed, then FillStatistics
 * sums figures over all of its usage periods and commands, fetched through the data map.
 * FillStackTraceAndExceptionTab then hides tabs with nothing to show and hands the data to the
 * child viewers. Rebind repeats this with the stored connection and a new data map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Usercontrol which is used to present a connection entity.
	/// </summary>
	public partial class ConnectionViewer : UserControl, IElementViewer
	{
		#region Class Member Declarations
		private Connection _connectionViewed;
		#endregion


		/// <summary>
		/// ctor
		/// </summary>
		public ConnectionViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Rebinds the data ot this viewer using the passed in data map to fetch a new set of data
		/// </summary>
		/// <param name="dataMap">The data map to use to fetch data.</param>
		void IElementViewer.Rebind(IRepositoryDataMap dataMap)
		{
			// Reuses the connection from the last BindData call; if none was bound, BindData
			// returns without changing anything.
			this.BindData(_connectionViewed, dataMap);
		}


		/// <summary>
		/// Binds the data to this viewer.
		/// </summary>
		/// <param name="toBind">To bind.</param>
		/// <param name="gatherer">The datagatherer used to fetch the data.</param>
		internal void BindData(Connection toBind, IRepositoryDataMap gatherer)
		{
			_connectionViewed = toBind;
			// A null connection is still stored, so a later Rebind also does nothing.
			if(toBind == null)
			{
				return;
			}
			FillStatistics(gatherer);
			FillStackTraceAndExceptionTab();
		}


		/// <summary>
		/// Fills the connection based statistics.
		/// </summary>
		/// <param name="gatherer">The datagatherer.</param>
		private void FillStatistics(IRepositoryDataMap gatherer)
		{
			if(_connectionViewed == null)
			{
				return;
			}
			_databaseTypeLabel.Text = CoreUtils.ConvertDatabaseTypeToString(_connectionViewed.TypeOfDatabase);
			_connectionNumberLabel.Text = string.Format("Connection #{0}", _connectionViewed.ConnectionNumber);
			_isDisposedCheckBox.Checked = _connectionViewed.IsDisposed;
			_enlistedInDTCTransactionCheckBox.Checked = _connectionViewed.EnlistedInDtcTransaction;
			List<ConnectionUsagePeriod> list = gatherer.GetAllUsagePeriodsForConnection(_connectionViewed, true);
			_numberOfUsagePeriodsLabel.Text = list.Count.ToString();
			int totalNumberOfTransactions = 0;
			int totalNumberOfCommands = 0;
			double totalTimeInMs = 0;
			double totalExecutionTime = 0;
			double totalDataReadTime = 0;
			int totalRowsEffected = 0;
			int totalRowsRead = 0;
			bool anyCommandHasRead = false;
			foreach(ConnectionUsagePeriod usage in list)
			{
				List<Command> commands = gatherer.GetAllCommandsForUsagePeriod(usage, false);
				totalNumberOfCommands += commands.Count;
				totalNumberOfTransactions += gatherer.GetAllTransactionsForUsagePeriod(usage, false).Count;
				totalTimeInMs += usage.DurationInMS;
				foreach(Command command in commands)
				{
					// Negative durations count as zero, e.g. durations 12.5, -1 and 3 sum to 15.5.
					totalExecutionTime += command.ExecutionDurationInMS < 0 ? 0 : command.ExecutionDurationInMS;
					// Read time counts only when a read start time was recorded and its duration
					// is not negative.
					totalDataReadTime += command.DataReaderReadStartTimeUTC == null || command.DataReaderReadDurationInMS < 0 ? 0:command.DataReaderReadDurationInMS;
					// Becomes true once any command has a read start time, and decides below
					// whether the data-read figures are shown.
					anyCommandHasRead |= command.DataReaderReadStartTimeUTC != null;
					totalRowsEffected += command.RowsAffected >= 0 ? command.RowsAffected : 0;
					totalRowsRead += command.RowsRead >= 0 ? command.RowsRead : 0;
				}
			}
			_numberOfTransactionsLabel.Text = totalNumberOfTransactions.ToString();
			_numberOfCommandsLabel.Text = totalNumberOfCommands.ToString();
			// "N4" gives four decimals with group separators in the current culture, e.g. 1234.5
			// shows as "1,234.5000" under en-US.
			_totalTimeLabel.Text = totalTimeInMs.ToString("N4");
			_queryExecutionTimeLabel.Text = totalExecutionTime.ToString("N4");
			_numberOfRowsAffectedLabel.Text = totalRowsEffected.ToString();
			_dataReadStatisticsGroup.Enabled = anyCommandHasRead;
			if(anyCommandHasRead)
			{
				_dataReadTimeLabel.Text = totalDataReadTime.ToString("N4");
				_numberOfRowsReadLabel.Text = totalRowsRead.ToString();
			}
			else
			{
				_dataReadTimeLabel.Text = string.Empty;
				_numberOfRowsReadLabel.Text = string.Empty;
			}
		}


		/// <summary>
		/// Fills the tab for the stacktrace and exception.
		/// </summary>
		private void FillStackTraceAndExceptionTab()
		{
			if(_connectionViewed == null)
			{
				return;
			}
			List<ExceptionCaughtMessage> exceptionCaptor = _connectionViewed.GetExceptionCaughtMessages();
			CallStack disposeStackCaptor = _connectionViewed.GetDisposeCallTrace();
			
			// The string keys must match the Key values set on the tab pages in
			// InitializeComponent.
			_mainTabs.TabPages["ExceptionDetailsTab"].TabVisible = exceptionCaptor.Any();
			_mainTabs.TabPages["DisposeCallStackTab"].TabVisible = disposeStackCaptor.Any();
			_mainTabs.TabPages["AlertsTab"].TabVisible = _connectionViewed.Alerts.Any();

			// Child viewers are bound even when their tab is hidden, so each holds this
			// connection's data either way.
			_disposeCallStackViewer.BindData(disposeStackCaptor);
			_exceptionViewer.BindData(exceptionCaptor);
			_alertsViewer.BindData(_connectionViewed.Alerts);
		}
	}
}
