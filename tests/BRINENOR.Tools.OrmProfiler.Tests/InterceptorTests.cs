using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Cli.Shared;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Interceptor;
using BRINENOR.Tools.OrmProfiler.Interceptor.Channels;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The ADO.NET interceptor in the test's own process, on SQLite (Mono.Data.Sqlite): its messages, as a channel of the
	/// test's receives them, and a recording of them through the pipe. One at a time, as the interceptor is global.
	/// </summary>
	[Collection("Interceptor")]
	public class InterceptorTests
	{
		private const string CreateSql = "CREATE TABLE item (id INT, name VARCHAR(50))";
		private const string InsertSql = "INSERT INTO item (id, name) VALUES (1, @name)";
		private const string CountSql = "SELECT COUNT(*) FROM item";
		private const string ReadSql = "SELECT id, name FROM item";
		private const string FailingSql = "SELECT * FROM missing_table";
		private static readonly CapturingChannel _channel = new CapturingChannel();

		static InterceptorTests()
		{
			InterceptorCore.Initialize("InterceptorTests");
			InterceptorCore.RegisterChannel(_channel);
		}

		[Fact]
		public void EachAdoNetActionIsReported()
		{
			_channel.Messages.Clear();
			RunStatements();
			var messages = _channel.Messages.ToList();
			Assert.Equal(new List<MessageType> { MessageType.ConnectionOpened,
				MessageType.CommandExecutionStarted, MessageType.CommandExecutionEnded,
				MessageType.TransactionStarted, MessageType.CommandExecutionStarted, MessageType.CommandExecutionEnded, MessageType.TransactionEnded,
				MessageType.CommandExecutionStarted, MessageType.CommandExecutionEnded,
				MessageType.CommandExecutionStarted, MessageType.CommandExecutionEnded, MessageType.DataReaderReadStarted, MessageType.DataReaderReadEnded,
				MessageType.CommandExecutionStarted, MessageType.ExceptionCaught,
				MessageType.ConnectionClosed, MessageType.ConnectionDisposed }, messages.Select(m => m.TypeOfMessage));
			Assert.All(messages, m => Assert.Equal(messages[0].ConnectionId, m.ConnectionId));
			Assert.All(messages, m => Assert.Equal(DatabaseType.SQLite, m.TypeOfDatabase));
			Assert.Equal(messages.Select(m => m.SequenceId).OrderBy(s => s), messages.Select(m => m.SequenceId));
			var started = messages.OfType<CommandExecutionStartedMessage>().ToList();
			Assert.Equal(new[] { CreateSql, InsertSql, CountSql, ReadSql, FailingSql }, started.Select(m => m.CommandText));
			Assert.Equal(CommandExecutionType.ExecuteScalar, started[2].ExecutionType);
			Assert.Equal("first", started[1].Parameters.Single().Value);
			Assert.Equal(messages.OfType<TransactionStartedMessage>().Single().TransactionId, started[1].TransactionId);
			Assert.Equal(TransactionEndAction.Commit, messages.OfType<TransactionEndedMessage>().Single().EndAction);
			Assert.Equal(1, messages.OfType<DataReaderReadEndedMessage>().Single().RowsRead);
			var exception = messages.OfType<ExceptionCaughtMessage>().Single();
			Assert.Equal(started[4].CommandId, exception.CommandId);
			Assert.Contains("missing_table", exception.ExceptionDetails.Message);

			// a reader's CloseConnection combined with another behaviour closes the connection, which reports it
			using(var connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
			{
				connection.ConnectionString = "Data Source=:memory:";
				connection.Open();
				CreateCommand(connection, "SELECT 1").ExecuteReader(CommandBehavior.CloseConnection | CommandBehavior.SingleResult).Close();
				Assert.Equal(MessageType.ConnectionClosed, _channel.Messages.Last().TypeOfMessage);
			}
		}

		[Fact]
		public void IgnoredSectionsAndDisabledSendingReportNothing()
		{
			var factory = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
			using(var connection = factory.CreateConnection())
			{
				connection.ConnectionString = "Data Source=:memory:";
				connection.Open();
				_channel.Messages.Clear();
				InterceptorCore.BeginIgnoredSection();
				Execute(connection, "SELECT 1");
				InterceptorCore.EndIgnoredSection();
				InterceptorCore.DisableMessageSending();
				Execute(connection, "SELECT 2");
				InterceptorCore.EnableMessageSending();
				Execute(connection, "SELECT 3");
			}
			var texts = _channel.Messages.OfType<CommandExecutionStartedMessage>().Select(m => m.CommandText);
			Assert.Equal(new[] { "SELECT 3" }, texts);
		}

		[Fact]
		public void RecordingThroughThePipeIsSavedAndLoadsBack()
		{
			// ends the pipe channel once, which writes or drops what the earlier tests queued, and connects it again with the next message
			InterceptorCore.DisableMessageSending();
			InterceptorCore.EnableMessageSending();
			// and lets a listener read what was written before the recording starts
			Thread.Sleep(500);
			var folder = TestUtils.CreateTempFolder();
			var core = new CliCore();
			string message = null;
			// as in the recorder, whose thread has no synchronization context: the listener made here would post each message
			// to the test runner's context, which runs them in parallel, out of their order
			var start = new Thread(() => Assert.True(core.Start(null, folder, -1, out message), message));
			start.Start();
			start.Join();
			var probe = new Repository();
			Listener.GetInstance().StartListening(probe);
			try
			{
				RunStatements();
				InterceptorCore.Flush();
				// as a person waits before typing stop: until the listener has the connection's last message
				Assert.True(SpinWait.SpinUntil(() => HasDisposedConnection(probe), 10000), "the recording received too little");
			}
			finally
			{
				Listener.GetInstance().StopListening(probe);
			}
			Assert.True(core.Stop(out message), message);

			var snapshot = Snapshot.LoadSnapshotFromFile(Directory.GetFiles(folder, "Snapshot_*.opsnapshot").Single(), out message);
			var application = snapshot.Applications.Single(a => a.ApplicationName == "InterceptorTests");
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(application);
			Assert.Equal(DatabaseType.SQLite, gatherer.GetAllConnections(true).Single().TypeOfDatabase);
			var commands = gatherer.GetAllCommands(true);
			Assert.Equal(new[] { CreateSql, InsertSql, CountSql, ReadSql, FailingSql }, commands.Select(c => c.CommandText));
			Assert.Equal(new List<CommandExecutionType> { CommandExecutionType.ExecuteNonQuery, CommandExecutionType.ExecuteNonQuery, CommandExecutionType.ExecuteScalar,
				CommandExecutionType.ExecuteReader, CommandExecutionType.ExecuteNonQuery }, commands.Select(c => c.ExecutionType));
			Assert.Equal("first", commands[1].Parameters.Single().ValueBeforeExecution);
			var transaction = gatherer.GetAllTransactions(true).Single();
			Assert.Equal(TransactionEndAction.Commit, transaction.EndAction);
			Assert.Equal(commands[1].CommandId, gatherer.GetAllCommandsForTransaction(transaction, true).Single().CommandId);
			Assert.Equal(1, commands[3].RowsRead);
			Assert.Contains("missing_table", commands[4].GetExceptionCaughtMessages().Single().ExceptionDetails.Message);
		}

		/// <summary>
		/// What a profiled application does, on a new in-memory database through the provider factory.
		/// </summary>
		private static void RunStatements()
		{
			var factory = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
			using(var connection = factory.CreateConnection())
			{
				connection.ConnectionString = "Data Source=:memory:";
				connection.Open();
				Execute(connection, CreateSql);
				using(var transaction = connection.BeginTransaction())
				{
					var insert = CreateCommand(connection, InsertSql);
					insert.Transaction = transaction;
					var parameter = insert.CreateParameter();
					parameter.ParameterName = "@name";
					parameter.Value = "first";
					insert.Parameters.Add(parameter);
					insert.ExecuteNonQuery();
					transaction.Commit();
				}
				CreateCommand(connection, CountSql).ExecuteScalar();
				using(var reader = CreateCommand(connection, ReadSql).ExecuteReader())
				{
					while(reader.Read())
					{
					}
				}
				Assert.ThrowsAny<DbException>(() => Execute(connection, FailingSql));
				connection.Close();
			}
		}

		/// <summary>
		/// Creates a command with the text given on the connection.
		/// </summary>
		private static DbCommand CreateCommand(DbConnection connection, string sql)
		{
			var command = connection.CreateCommand();
			command.CommandText = sql;
			return command;
		}

		/// <summary>
		/// Runs the statement as a non-query.
		/// </summary>
		private static void Execute(DbConnection connection, string sql)
		{
			CreateCommand(connection, sql).ExecuteNonQuery();
		}

		/// <summary>
		/// Whether the repository has a disposed connection; false while the listener is adding to it.
		/// </summary>
		private static bool HasDisposedConnection(Repository repository)
		{
			try
			{
				return repository.Applications.SelectMany(a => a.Connections).Any(c => c.IsDisposed);
			}
			catch(InvalidOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// A channel of the test's: keeps every message it is sent.
		/// </summary>
		private class CapturingChannel : IChannel
		{
			internal readonly SynchronizedCollection<ProfilerMessage> Messages = new SynchronizedCollection<ProfilerMessage>();
			public void Send(ProfilerMessage message) { Messages.Add(message); }
			public void Flush() { }
			public void DisableMessageSending() { }
			public void EnableMessageSending() { }
		}
	}
}
