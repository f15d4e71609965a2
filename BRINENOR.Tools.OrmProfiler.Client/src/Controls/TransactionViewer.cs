/*
 * Shows one transaction in a tabbed view: BindData stores the transaction and, unless it is null,
 * fills the statistics labels and then the call-stack, exception and alert tabs. Rebind from
 * IElementViewer re-runs BindData with the stored transaction and a new data map, so the figures
 * are recomputed from current repository data. FillStatistics draws the connection, commands and
 * connection usage periods from the data map. FillStackTracesAndExceptionTab hides tabs with
 * nothing to show and hands each data set to its child viewer.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
    public partial class TransactionViewer : UserControl, IElementViewer
    {
        #region Class Member Declarations
        /// <summary>
        /// Transaction currently shown, kept so Rebind can bind it again; null means nothing is
        /// bound.
        /// </summary>
        private Transaction _transactionViewed;
        #endregion

        public TransactionViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If no transaction has been bound yet, this does nothing because BindData returns early
        /// on null.
        /// </summary>
        void IElementViewer.Rebind(IRepositoryDataMap dataMap)
        {
            BindData(_transactionViewed, dataMap);
        }

        internal void BindData(Transaction toBind, IRepositoryDataMap gatherer)
        {
            // Stored before the null check, so binding null clears the field but leaves the labels
            // and tabs showing the previous transaction.
            _transactionViewed = toBind;
            if(toBind == null)
            {
                return;
            }
            FillStatistics(gatherer);
            FillStackTracesAndExceptionTab();
        }

        private void FillStatistics(IRepositoryDataMap gatherer)
        {
            if(_transactionViewed == null)
            {
                return;
            }

            Connection connection = gatherer.GetConnection(_transactionViewed);
            // A transaction with no known connection is shown as "Connection #-1".
            _connectionNumberLabel.Text = string.Format("Connection #{0}", connection == null ? -1 : connection.ConnectionNumber);
            _isolationLevelLabel.Text = _transactionViewed.LevelOfIsolation.ToString();
            _resultLabel.Text = _transactionViewed.EndAction.ToString();
            int numberOfCommands = 0;
            double totalDuration = 0.0;
            double queryExecutionTimeInMS = 0.0;
            double totalDataReadDuration = 0.0;
            int totalRowsAffected = 0;
            int totalRowsRead = 0;
            bool thereIsDataReadData = false;

            List<Command> commands = gatherer.GetAllCommandsForTransaction(_transactionViewed, false);
            numberOfCommands += commands.Count;
            totalDuration += _transactionViewed.ElapsedTimeMS;

            foreach(Command commandObj in commands)
            {
                // Negative durations and counts are added as 0 so they cannot lower the totals;
                // read time only counts when a read start time exists.
                queryExecutionTimeInMS += commandObj.ExecutionDurationInMS < 0 ? 0D : commandObj.ExecutionDurationInMS;
                totalDataReadDuration += !(commandObj.DataReaderReadStartTimeUTC.HasValue) || (commandObj.DataReaderReadDurationInMS < 0) ? 0D : commandObj.DataReaderReadDurationInMS;
                // One command with a read start time is enough to enable the data read group.
                thereIsDataReadData |= commandObj.DataReaderReadStartTimeUTC.HasValue;
                totalRowsAffected += commandObj.RowsAffected >= 0 ? commandObj.RowsAffected : 0;
                totalRowsRead += commandObj.RowsRead >= 0 ? commandObj.RowsRead : 0;
            }
            _numberOfCommandsLabel.Text = numberOfCommands.ToString();
            _totalDurationLabel.Text = totalDuration.ToString("N4");
            double percentageOfConnectionOpenTime = 0D;
            // Share of the connection's total open time spent in this transaction, e.g. 50 ms out
            // of 200 ms gives 0.25, which "P2" formats as 25.00 %; a total of 0 leaves the share
            // at 0.
            double totalOpenTime = gatherer.GetAllUsagePeriodsForConnection(connection, true).Select(up => up.DurationInMS).Sum();
            if(totalOpenTime > 0)
            {
                percentageOfConnectionOpenTime = (((double)_transactionViewed.ElapsedTimeMS) / totalOpenTime);
            }
            _percentageOfConnectionOpenTimeLabel.Text = percentageOfConnectionOpenTime.ToString("P2");
            _queryExecutionTimeLabel.Text = queryExecutionTimeInMS.ToString("N4");
            _numberOfRowsAffectedLabel.Text = totalRowsAffected.ToString();
            _dataReadStatisticsGroup.Enabled = thereIsDataReadData;
            // With no read data the labels are emptied rather than set to 0, so values from an
            // earlier transaction do not linger in the disabled group.
            if(thereIsDataReadData)
            {
                _dataReadTimeLabel.Text = totalDataReadDuration.ToString("N4");
                _numberOfRowsReadLabel.Text = totalRowsRead.ToString();
            }
            else
            {
                _dataReadTimeLabel.Text = string.Empty;
                _numberOfRowsReadLabel.Text = string.Empty;
            }
        }

        private void FillStackTracesAndExceptionTab()
        {
            if(_transactionViewed == null)
            {
                return;
            }
            List<ExceptionCaughtMessage> exceptionMessages = _transactionViewed.GetExceptionCaughtMessages();
            CallStack transactionBeginCallTrace = _transactionViewed.GetTransactionBeginCallTrace();
            CallStack transactionEndCallTrace = _transactionViewed.GetTransactionEndCallTrace();
            // These keys must match the Key values given to the tab pages in InitializeComponent;
            // each tab is hidden when its data is empty.
            _mainTabs.TabPages["ExceptionDetailsTab"].TabVisible = exceptionMessages.Any();
            _mainTabs.TabPages["TransactionBeginCallStackTab"].TabVisible = transactionBeginCallTrace.Any();
            _mainTabs.TabPages["TransactionEndCallStackTab"].TabVisible = transactionEndCallTrace.Any();
            _mainTabs.TabPages["AlertsTab"].TabVisible = _transactionViewed.Alerts.Any();

            // Viewers are bound even when their tab is hidden, so they hold this transaction's
            // data, possibly empty, instead of an earlier one's.
            _transactionEndStackTraceViewer.BindData(transactionEndCallTrace);
            _transactionBeginCallStackViewer.BindData(transactionBeginCallTrace);
            _exceptionViewer.BindData(exceptionMessages);
            _alertsViewer.BindData(_transactionViewed.Alerts);
        }
    }
}
