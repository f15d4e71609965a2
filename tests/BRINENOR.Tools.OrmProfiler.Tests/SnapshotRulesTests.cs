using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The rules a recorded snapshot goes through after recording and at a re-analysis: the filters keep what matches them, and analysis
	/// begins behind its licence check, which fails on this machine.
	/// </summary>
	public class SnapshotRulesTests
	{
		[Fact]
		public void FiltersKeepWhatMatchesDropWhatTheyEmptyAndReportTheirSteps()
		{
			var filtering = new FilteringSettings { FilterOnApplicationNameEnabled = true, FilterOnQueryTextEnabled = true };
			filtering.FilterOnApplicationNameArguments.Add("recordertest");
			filtering.FilterOnQueryTextArguments.Add("SELECT");
			var snapshot = new Snapshot(filtering);
			RecordedMessages.AddConnection(snapshot.GetRepository(), "RecorderTest", 1.0, new[] { "SELECT id FROM item", "select 1" }, new[] { "INSERT INTO item VALUES (1)" });
			RecordedMessages.AddConnection(snapshot.GetRepository(), "OtherApp", 1.0, new[] { "SELECT id FROM item" }, new string[0]);
			var progress = new List<string>();
			snapshot.CallBacks = RecordedMessages.CreateProgressCallBacks(progress);

			snapshot.ApplyFilters();

			// the application name matches whatever its case, the query text only in the same case
			Assert.Equal(new[] { "RecorderTest" }, snapshot.Applications.Select(a => a.ApplicationName));
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(snapshot.Applications.Single(a => a.ApplicationName == "RecorderTest"));
			Assert.Equal(new[] { "SELECT id FROM item" }, gatherer.GetAllCommands(true).Select(c => c.CommandText));
			Assert.Empty(gatherer.GetAllTransactions(true));
			Assert.Equal(new[] { "task Applying filters...", "subtasks 11" }, progress.Take(2));
			Assert.Equal(11, progress.Count(p => p == "subtask done"));
			Assert.Equal("task done", progress.Last());
		}

		[Fact]
		public void AnalysisBeginsBehindItsLicenceCheck()
		{
			var analysis = new AnalysisSettings { SlowSQLStatementAnalysisEnabled = true, SlowSQLStatementThreshold = 10 };
			var snapshot = new Snapshot(analysis);
			RecordedMessages.AddConnection(snapshot.GetRepository(), "RecorderTest", 5000.0, new[] { "SELECT id FROM item" }, new string[0]);
			var progress = new List<string>();
			snapshot.CallBacks = RecordedMessages.CreateProgressCallBacks(progress);

			var exception = Assert.Throws<InvalidOperationException>(() => snapshot.ApplyAnalysis());

			Assert.Contains("license", exception.Message);
			Assert.Empty(progress);
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(snapshot.Applications.Single());
			Assert.Empty(gatherer.GetAllCommands(true).Single().Alerts);
		}
	}


	/// <summary>
	/// The messages a profiled application sends, fed to a repository as the listener does.
	/// </summary>
	internal static class RecordedMessages
	{
		private static long _sequenceId;

		/// <summary>
		/// Returns what adds a message of one new SQL Server connection of a new instance of the application to the repository, as the
		/// interceptor stamps it: with the application's, connection's and usage period's ids and the next sequence id.
		/// </summary>
		internal static Action<ProfilerMessage> CreateConnectionAdder(Repository repository, string applicationName)
		{
			var applicationInstanceId = Guid.NewGuid();
			var connectionId = Guid.NewGuid();
			var usagePeriodId = Guid.NewGuid();
			return m =>
			{
				m.ApplicationName = applicationName;
				m.ApplicationInstanceId = applicationInstanceId;
				m.ConnectionId = connectionId;
				m.ConnectionUsagePeriodId = usagePeriodId;
				m.TypeOfDatabase = DatabaseType.SQLServer;
				m.SequenceId = Interlocked.Increment(ref _sequenceId);
				repository.AddMessage(m);
			};
		}


		/// <summary>
		/// Adds one connection of the application: opened, the commands, a transaction with the commands in it when there are any, closed.
		/// Commands starting with SELECT are readers, the others non-queries.
		/// </summary>
		internal static void AddConnection(Repository repository, string applicationName, double executionTimeInMS, string[] sql, string[] sqlInTransaction)
		{
			var add = CreateConnectionAdder(repository, applicationName);
			add(new ConnectionOpenedMessage(new SqlConnection("Data Source=nowhere")));
			foreach(var text in sql)
			{
				AddCommand(add, text, Guid.Empty, executionTimeInMS);
			}
			if(sqlInTransaction.Length > 0)
			{
				var transactionId = Guid.NewGuid();
				add(new TransactionStartedMessage(IsolationLevel.ReadCommitted) { TransactionId = transactionId });
				foreach(var text in sqlInTransaction)
				{
					AddCommand(add, text, transactionId, executionTimeInMS);
				}
				add(new TransactionEndedMessage(TransactionEndAction.Commit, 1.0) { TransactionId = transactionId });
			}
			add(new ConnectionClosedMessage(1.0));
		}


		/// <summary>
		/// Adds the start and the end of a command's execution.
		/// </summary>
		private static void AddCommand(Action<ProfilerMessage> add, string sql, Guid transactionId, double executionTimeInMS)
		{
			var source = new SqlCommand(sql);
			var commandId = Guid.NewGuid();
			var executionType = sql.StartsWith("SELECT") ? CommandExecutionType.ExecuteReader : CommandExecutionType.ExecuteNonQuery;
			add(new CommandExecutionStartedMessage(source, executionType) { CommandId = commandId, TransactionId = transactionId });
			add(new CommandExecutionEndedMessage(source, 0, executionTimeInMS) { CommandId = commandId });
		}


		/// <summary>
		/// Creates the progress callbacks a snapshot reports its steps to, as the progress window's are; each call is written to the list.
		/// </summary>
		internal static Dictionary<ProgressCallBack, object> CreateProgressCallBacks(List<string> calls)
		{
			return new Dictionary<ProgressCallBack, object>
				   {
					   { ProgressCallBack.TaskProgressTaskStartCallBack, new Action<string>(s => calls.Add("task " + s)) },
					   { ProgressCallBack.TaskProgressTaskCompletedCallBack, new Action(() => calls.Add("task done")) },
					   { ProgressCallBack.SubTaskProgressInitCallBack, new Action<int>(n => calls.Add("subtasks " + n)) },
					   { ProgressCallBack.SubTaskProgressTaskCompletedCallBack, new Action(() => calls.Add("subtask done")) }
				   };
		}
	}
}
