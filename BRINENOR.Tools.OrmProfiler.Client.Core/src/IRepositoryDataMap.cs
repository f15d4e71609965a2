/*
 * Query contract over profiled data that links connections, their usage periods, transactions and
 * commands. Lookups go by Guid or from a related element, and lists can be ordered on sequence id.
 * DoAggregateTick and UpdateInterval maintain the data: RealTimeViewReceiver calls them in that
 * order on each update, the second only when auto cleanup is on and the listener isn't paused.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; 

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	public interface IRepositoryDataMap
	{
		/// <summary>
		/// sortOnSequenceId asks for the list ordered on the commands' sequence id.
		/// </summary>
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command> GetAllCommands(bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command> GetAllCommandsForTransaction(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction transaction, bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command> GetAllCommandsForUsagePeriod(BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection> GetAllConnections(bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction> GetAllTransactionsForUsagePeriod(BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod> GetAllUsagePeriods(bool sortOnSequenceId);
		List<BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod> GetAllUsagePeriodsForConnection(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection connection, bool sortOnSequenceId);
		int GetCommandThreadId(Guid commandId);
		/// <summary>
		/// These GetConnection overloads resolve the connection from a command, usage period or
		/// transaction, or directly by its Guid.
		/// </summary>
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection GetConnection(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command command);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection GetConnection(BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod usagePeriod);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection GetConnection(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction transaction);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Connection GetConnection(Guid connectionId);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command GetCommand(Guid commandId);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction GetTransaction(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command command);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction GetTransaction(Guid transactionId);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod GetUsagePeriod(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Command command);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod GetUsagePeriod(Guid usagePeriodId);
		BRINENOR.Tools.OrmProfiler.Client.Core.Model.ConnectionUsagePeriod GetUsagePeriod(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Transaction transaction);
		/// <summary>
		/// Usage time of one usage period in milliseconds, looked up by its Guid.
		/// </summary>
		double GetUsagePeriodUsageTimeInMS(Guid usagePeriodId);
		/// <summary>
		/// RealTimeViewReceiver passes UtcNow minus its interval length, so with a 30 second
		/// interval the cutoff is 30 seconds ago.
		/// </summary>
		void UpdateInterval(DateTime startTimeUtc);
		void DoAggregateTick();
		List<RepositoryApplicationAggregator> GetAllAggregators();
	}
}
