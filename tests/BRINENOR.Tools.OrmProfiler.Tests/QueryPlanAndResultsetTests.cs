using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// A recorded command asked again from its database through the Core's retrievers, in an application domain with the client's
	/// configuration file (its provider registrations): SQLite in a file of the test's, PostgreSQL and MariaDB as .ci/run starts them,
	/// reached with the connection strings in ORMPROFILER_TEST_POSTGRESQL and ORMPROFILER_TEST_MARIADB (loopback by default).
	/// </summary>
	public class QueryPlanAndResultsetTests
	{
		private const string ReadSql = "SELECT id, name FROM plan_test_item WHERE name <> @name ORDER BY id";

		[Theory]
		[InlineData(DatabaseType.SQLite)]
		[InlineData(DatabaseType.PostgreSql)]
		[InlineData(DatabaseType.MySQL)]
		public void PlanOfARecordedCommandComesFromItsDatabase(DatabaseType typeOfDatabase)
		{
			Assert.True(InClientDomain(r => r.GetPlanRowCount(typeOfDatabase, ReadSql)) > 0);
		}

		[Theory]
		[InlineData(DatabaseType.SQLite)]
		[InlineData(DatabaseType.PostgreSql)]
		[InlineData(DatabaseType.MySQL)]
		public void ResultSetKeepsToTheRowLimitAndAFailingStatementGivesItsError(DatabaseType typeOfDatabase)
		{
			Assert.Equal("2 of 3 rows", InClientDomain(r => r.RetrieveResultset(typeOfDatabase, ReadSql, 2)));
			Assert.Contains("missing_table", InClientDomain(r => r.RetrieveResultset(typeOfDatabase, "SELECT * FROM missing_table", 0)));
		}

		[Theory]
		[InlineData(DatabaseType.SQLite, "WITH RECURSIVE c(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM c WHERE x < 1000000000) SELECT x FROM c")]
		[InlineData(DatabaseType.PostgreSql, "SELECT pg_sleep(60)")]
		[InlineData(DatabaseType.MySQL, "SELECT SLEEP(60)")]
		public void CancelEndsARunningRetrieval(DatabaseType typeOfDatabase, string longRunningSql)
		{
			Assert.True(InClientDomain(r => r.RetrieveAndCancel(typeOfDatabase, longRunningSql)) < 15);
		}

		[Theory]
		[InlineData(DatabaseType.SQLServer, "System.Data.SqlClient", "Data Source=127.0.0.1;Connect Timeout=1", "Could not create a connection")]
		[InlineData(DatabaseType.Oracle, "System.Data.OracleClient", "Data Source=127.0.0.1/XE;User ID=example", "Could not create a connection")]
		[InlineData(DatabaseType.PostgreSql, "Npgsql", "Host=127.0.0.1;Port=1;Username=example;Password=example", "Could not create a connection")]
		[InlineData(DatabaseType.MySQL, "Devart.Data.MySql", "Server=127.0.0.1", "may not be installed")]
		public void PlanWithoutAServerOrProviderGivesTheError(DatabaseType typeOfDatabase, string invariantName, string connectionString, string error)
		{
			Assert.Contains(error, InClientDomain(r => r.GetPlanError(typeOfDatabase, invariantName, connectionString)));
		}

		/// <summary>
		/// Runs the call on a runner in a new application domain whose configuration is the client's.
		/// </summary>
		private static T InClientDomain<T>(Func<RetrieverRunner, T> call)
		{
			var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
											 ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OrmProfiler.exe.config") };
			var domain = AppDomain.CreateDomain("ClientConfiguration", null, setup);
			try
			{
				var runner = (RetrieverRunner)domain.CreateInstanceAndUnwrap(typeof(RetrieverRunner).Assembly.FullName, typeof(RetrieverRunner).FullName);
				runner.SqliteFile = Path.Combine(TestUtils.CreateTempFolder(), "plans.db");
				return call(runner);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}


		/// <summary>
		/// Fills a table of three rows in the database, records a command and asks the Core's retrievers about it, inside the domain
		/// with the client's configuration. The provider is the first of the Core's invariant names for the database.
		/// </summary>
		public class RetrieverRunner : MarshalByRefObject
		{
			/// <summary>
			/// Gets or sets the SQLite database file.
			/// </summary>
			public string SqliteFile { get; set; }

			/// <summary>
			/// Gets the plan of the command and returns its number of rows.
			/// </summary>
			public int GetPlanRowCount(DatabaseType typeOfDatabase, string sql)
			{
				var retriever = CoreStateSingleton.GetInstance().GetQueryPlanRetriever(typeOfDatabase, Record(typeOfDatabase, sql));
				retriever.FactoryInvariantName = GetInvariantName(typeOfDatabase);
				retriever.ConnectionString = GetConnectionString(typeOfDatabase);
				return retriever.GetPlanStatistics().Rows.Count;
			}

			/// <summary>
			/// Gets the plan of a command with the provider and connection string given and returns the error's message.
			/// </summary>
			public string GetPlanError(DatabaseType typeOfDatabase, string invariantName, string connectionString)
			{
				var command = new Command(Guid.NewGuid(), Guid.NewGuid()) { CommandText = "SELECT 1" };
				var retriever = CoreStateSingleton.GetInstance().GetQueryPlanRetriever(typeOfDatabase, command);
				retriever.FactoryInvariantName = invariantName;
				retriever.ConnectionString = connectionString;
				try
				{
					retriever.GetPlanStatistics();
					return "no error";
				}
				catch(Exception ex)
				{
					return ex.Message;
				}
			}

			/// <summary>
			/// Re-executes the command with the row limit given and says how many rows the first result set has of how many there are,
			/// or returns the error's message.
			/// </summary>
			public string RetrieveResultset(DatabaseType typeOfDatabase, string sql, int limit)
			{
				var retriever = CreateResultsetRetriever(typeOfDatabase, sql);
				try
				{
					var resultset = retriever.RetrieveResultset(limit);
					return string.Format("{0} of 3 rows", resultset.Tables["Result set 1"].Rows.Count);
				}
				catch(Exception ex)
				{
					return ex.Message;
				}
			}

			/// <summary>
			/// Re-executes the long running command on a thread of its own, aborts it after a second as the result set viewer's cancel
			/// does, and returns the seconds the retrieval took in all.
			/// </summary>
			public double RetrieveAndCancel(DatabaseType typeOfDatabase, string sql)
			{
				var retriever = CreateResultsetRetriever(typeOfDatabase, sql);
				var watch = Stopwatch.StartNew();
				var retrieval = new Thread(() =>
											{
												try
												{
													retriever.RetrieveResultset(0);
												}
												catch
												{
													// aborted.
												}
											}) { IsBackground = true };
				retrieval.Start();
				// as a person cancels what runs: once the fill has started, not while the connection still opens
				SpinWait.SpinUntil(() => retriever.QueryExecutedStartedOnUTC.HasValue, 10000);
				Thread.Sleep(500);
				retriever.AbortRetrievalAction();
				retrieval.Join(TimeSpan.FromSeconds(30));
				return watch.Elapsed.TotalSeconds;
			}

			/// <summary>
			/// Creates a result set retriever for the command.
			/// </summary>
			private ResultsetRetriever CreateResultsetRetriever(DatabaseType typeOfDatabase, string sql)
			{
				return new ResultsetRetriever(typeOfDatabase, Record(typeOfDatabase, sql)) { FactoryInvariantName = GetInvariantName(typeOfDatabase),
																							   ConnectionString = GetConnectionString(typeOfDatabase) };
			}

			/// <summary>
			/// Creates the table of three rows, then returns the command as the client has it after a recording: built from the message
			/// which the interceptor sends for a provider's command, with the parameter @name set to 'none'.
			/// </summary>
			private Command Record(DatabaseType typeOfDatabase, string sql)
			{
				var factory = DbProviderFactories.GetFactory(GetInvariantName(typeOfDatabase));
				using(var connection = factory.CreateConnection())
				{
					connection.ConnectionString = GetConnectionString(typeOfDatabase);
					try
					{
						connection.Open();
					}
					catch(Exception ex)
					{
						throw new InvalidOperationException(string.Format("{0} can't be reached with '{1}' (.ci/run starts it): {2}", typeOfDatabase,
																		  connection.ConnectionString, ex.Message), ex);
					}
					Execute(connection, "DROP TABLE IF EXISTS plan_test_item");
					Execute(connection, "CREATE TABLE plan_test_item (id INT NOT NULL PRIMARY KEY, name VARCHAR(50))");
					for(int id = 1; id <= 3; id++)
					{
						Execute(connection, "INSERT INTO plan_test_item (id, name) VALUES (@id, @name)", Parameter(factory, "@id", id), Parameter(factory, "@name", "item" + id));
					}
				}
				var command = factory.CreateCommand();
				command.CommandText = sql;
				command.Parameters.Add(Parameter(factory, "@name", "none"));
				var recorded = new Command(Guid.NewGuid(), Guid.NewGuid());
				recorded.ProcessMessage(new CommandExecutionStartedMessage(command, CommandExecutionType.ExecuteReader));
				return recorded;
			}

			/// <summary>
			/// Runs the statement with the parameters given.
			/// </summary>
			private static void Execute(DbConnection connection, string sql, params DbParameter[] parameters)
			{
				using(var command = connection.CreateCommand())
				{
					command.CommandText = sql;
					command.Parameters.AddRange(parameters);
					command.ExecuteNonQuery();
				}
			}

			/// <summary>
			/// Creates a parameter of the provider.
			/// </summary>
			private static DbParameter Parameter(DbProviderFactory factory, string name, object value)
			{
				var parameter = factory.CreateParameter();
				parameter.ParameterName = name;
				parameter.Value = value;
				return parameter;
			}

			/// <summary>
			/// Gets the first of the Core's invariant names for the database, the one the connection info control offers first.
			/// </summary>
			private static string GetInvariantName(DatabaseType typeOfDatabase)
			{
				return CoreStateSingleton.GetInstance().GetInvariantNamesForDatabaseType(typeOfDatabase)[0];
			}

			/// <summary>
			/// Gets the connection string to the test's database of the type given.
			/// </summary>
			private string GetConnectionString(DatabaseType typeOfDatabase)
			{
				switch(typeOfDatabase)
				{
					case DatabaseType.PostgreSql:
						return Environment.GetEnvironmentVariable("ORMPROFILER_TEST_POSTGRESQL") ?? "Host=127.0.0.1;Username=example;Password=example;Database=example";
					case DatabaseType.MySQL:
						return Environment.GetEnvironmentVariable("ORMPROFILER_TEST_MARIADB") ?? "Server=127.0.0.1;Uid=example;Pwd=example;Database=example";
					default:
						return "Data Source=" + this.SqliteFile;
				}
			}
		}
	}
}
