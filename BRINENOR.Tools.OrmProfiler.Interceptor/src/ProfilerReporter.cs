using System;
using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
    /// <summary>
    /// Main class for reporting activity to the profiler. It contains all the methods the wrapping provider classes in the interceptor call. 
    /// This class acts as a facade to the communication used.
    /// </summary>
    public class ProfilerReporter
    {
        /// <summary>
        /// One reporter is shared by all wrappers of one provider factory. Every message it sends
        /// is stamped with this database type.
        /// </summary>
        public ProfilerReporter(DatabaseType typeOfDatabase)
        {
            TypeOfDatabase = typeOfDatabase;

        }

        /// <summary>
        /// Reports the connection opened call.
        /// </summary>
        /// <param name="connection">The connection related to the call.</param>
        internal void ReportConnectionOpened(ProfilerDbConnection connection)
        {
            // Each report first checks whether messages should be sent at all, so no message
            // object is built while profiling is off.
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            // The argument check comes after the early return, so a null argument only throws
            // while messages are being sent.
            ArgumentVerifier.CantBeNull(connection, "connection");
            var msg = new ConnectionOpenedMessage(connection);
            SetCommonProfilerMessageInfo(msg, connection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the connection dispose() call.
        /// </summary>
        /// <param name="connection">The connection related to the call.</param>
        internal void ReportConnectionDisposed(ProfilerDbConnection connection)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(connection, "connection");
            var msg = new ConnectionDisposedMessage();
            SetCommonProfilerMessageInfo(msg, connection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the connection enlist in DTC transaction.
        /// </summary>
        /// <param name="connection">The connection related to the call.</param>
        /// <param name="dtcTransactionId">The DTC transaction id.</param>
        /// <param name="distributedId">The distributed id.</param>
        internal void ReportConnectionEnlistInDtcTransaction(ProfilerDbConnection connection, string dtcTransactionId, Guid distributedId)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(connection, "connection");
            var msg = new ConnectionEnlistedInDtcTransactionMessage(dtcTransactionId, distributedId);
            SetCommonProfilerMessageInfo(msg, connection);
            MessageDispatcher.DispatchMessage(msg);
        }

        /// <summary>
        /// Reports the connection closed call.
        /// </summary>
        /// <param name="connection">The connection related to the call.</param>
        /// <param name="totalTimeConnectionStayedOpenInMS">The total time connection stayed open in MS.</param>
        internal void ReportConnectionClosed(ProfilerDbConnection connection, double totalTimeConnectionStayedOpenInMS)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(connection, "connection");
            var msg = new ConnectionClosedMessage(totalTimeConnectionStayedOpenInMS);
            SetCommonProfilerMessageInfo(msg, connection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the command execution started call.
        /// </summary>
        /// <param name="command">The command related to the call.</param>
        /// <param name="executionType">Type of the execution.</param>
        internal void ReportCommandExecutionStarted(ProfilerDbCommand command, CommandExecutionType executionType)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(command, "command");

			// A command whose transaction is not a ProfilerDbTransaction is reported with
			// Guid.Empty as its transaction id.
			var transaction = command.Transaction as ProfilerDbTransaction;
			var msg = new CommandExecutionStartedMessage(command, executionType) { TransactionId = (transaction == null) ? Guid.Empty : transaction.Id, CommandId = command.Id };
			// Throws when the command's connection is not a ProfilerDbConnection, because
			// SetCommonProfilerMessageInfo rejects null.
			SetCommonProfilerMessageInfo(msg, command.Connection as ProfilerDbConnection);
			MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the command execution ended call.
        /// </summary>
        /// <param name="command">The command related to the call.</param>
        /// <param name="executionTimeInMS">The execution time in MS.</param>
        internal void ReportCommandExecutionEnded(ProfilerDbCommand command, double executionTimeInMS)
        {
            // -1 marks the case where no rows-affected count is known.
            ReportCommandExecutionEnded(command, -1, executionTimeInMS);
        }

        /// <summary>
        /// Reports the command execution ended call.
        /// </summary>
        /// <param name="command">The command related to the call.</param>
        /// <param name="rowsAffected">The rows affected.</param>
        /// <param name="executionTimeInMS">The execution time in MS.</param>
        internal void ReportCommandExecutionEnded(ProfilerDbCommand command, int rowsAffected, double executionTimeInMS)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(command, "command");
            var msg = new CommandExecutionEndedMessage(command, rowsAffected, executionTimeInMS) { CommandId = command.Id };
            SetCommonProfilerMessageInfo(msg, command.Connection as ProfilerDbConnection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the data reader read started call.
        /// </summary>
        /// <param name="command">The command related to the call.</param>
        internal void ReportDataReaderReadStarted(ProfilerDbCommand command)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(command, "command");
            var msg = new DataReaderReadStartedMessage(command.Id);
            SetCommonProfilerMessageInfo(msg, command.Connection as ProfilerDbConnection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the data reader read ended call.
        /// </summary>
        /// <param name="command">The command related to the call.</param>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="connectionUsagePeriodId">The connection usage period id.</param>
        /// <param name="rowsRead">The rows read.</param>
        /// <param name="readTimeInMS">The read time in MS.</param>
		internal void ReportDataReaderReadEnded(ProfilerDbCommand command, Guid connectionId, Guid connectionUsagePeriodId, int rowsRead, double readTimeInMS)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(command, "command");
            var msg = new DataReaderReadEndedMessage(command.Id, rowsRead, readTimeInMS);
            // The ids are passed in rather than read from the command's connection, so the report
            // still works when the reader is closed after the connection changed.
            SetCommonProfilerMessageInfo(msg, connectionId, connectionUsagePeriodId);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the exception caught.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="connectionUsagePeriodId">The connection usage period id.</param>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="ex">The exception which was thrown and caught.</param>
        internal void ReportExceptionCaught(Guid connectionId, Guid connectionUsagePeriodId, Guid transactionId, Exception ex)
        {
            // With this overload the command id is Guid.Empty; use the five-argument overload to
            // tie the exception to a command.
            ReportExceptionCaught(connectionId, connectionUsagePeriodId, Guid.Empty, transactionId, ex);
        }


        /// <summary>
        /// Reports the exception caught.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="connectionUsagePeriodId">The connection usage period id.</param>
        /// <param name="commandId">The id of the command.</param>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="ex">The exception which was thrown and caught.</param>
        internal void ReportExceptionCaught(Guid connectionId, Guid connectionUsagePeriodId, Guid commandId, Guid transactionId, Exception ex)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(ex, "ex");
            var msg = new ExceptionCaughtMessage(commandId, ex);
            SetCommonProfilerMessageInfo(msg, connectionId, connectionUsagePeriodId);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the transaction started call.
        /// </summary>
        /// <param name="transaction">The transaction related to the call.</param>
        internal void ReportTransactionStarted(ProfilerDbTransaction transaction)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(transaction, "transaction");
            var msg = new TransactionStartedMessage(transaction.IsolationLevel) { TransactionId = transaction.Id };
            SetCommonProfilerMessageInfo(msg, transaction.Connection as ProfilerDbConnection);
            MessageDispatcher.DispatchMessage(msg);
        }


        /// <summary>
        /// Reports the transaction ended call.
        /// </summary>
        /// <param name="transaction">The transaction related to the call.</param>
        /// <param name="endAction">The end action of the transaction.</param>
        /// <param name="totalTimeTransactionStayedOpenInMS">The total time transaction stayed open in MS.</param>
        internal void ReportTransactionEnded(ProfilerDbTransaction transaction, TransactionEndAction endAction, double totalTimeTransactionStayedOpenInMS)
        {
            if (!InterceptorCore.ShouldCreateAndSendMessage())
            {
                return;
            }
            ArgumentVerifier.CantBeNull(transaction, "transaction");
            var msg = new TransactionEndedMessage(endAction, totalTimeTransactionStayedOpenInMS) { TransactionId = transaction.Id };
            SetCommonProfilerMessageInfo(msg, transaction.Connection as ProfilerDbConnection);
            MessageDispatcher.DispatchMessage(msg);
        }

        #region Private methods        
        /// <summary>
        /// Sets the common profiler message info to the message
        /// </summary>
        /// <param name="message">Message to set the common profiler info to</param>
        /// <param name="connection">Connection object which was invoked</param>
        private void SetCommonProfilerMessageInfo(ProfilerMessage message, ProfilerDbConnection connection)
        {
            // Callers that pass "as ProfilerDbConnection" results fail here when the connection is
            // not a profiler wrapper.
            ArgumentVerifier.CantBeNull(connection, "connection");
            SetCommonProfilerMessageInfo(message, connection.Id, connection.UsagePeriodId);
        }


        /// <summary>
        /// Sets the common profiler message info to the message
        /// </summary>
        /// <param name="message">Message to set the common profiler info to</param>
        /// <param name="connectionId">Id of the connection object which was invoked</param>
        /// <param name="connectionUsagePeriodId">The connection usage period id to use.</param>
        private void SetCommonProfilerMessageInfo(ProfilerMessage message, Guid connectionId, Guid connectionUsagePeriodId)
        {
            ArgumentVerifier.CantBeNull(message, "message");
            message.ConnectionId = connectionId;
            message.ConnectionUsagePeriodId = connectionUsagePeriodId;
            message.ApplicationInstanceId = InterceptorCore.ApplicationInstanceId;
            message.ApplicationName = InterceptorCore.ApplicationName;
            message.TypeOfDatabase = TypeOfDatabase;
            // Each message gets a new sequence id, which lets the receiver put messages back in
            // the order they were created.
            message.SequenceId = InterceptorCore.GetNewSequenceId();
        }
        #endregion

        #region Public Properties
        public DatabaseType TypeOfDatabase
        {
            get;
            private set;
        }
        #endregion
    }
}
