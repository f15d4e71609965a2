using System;
using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Interceptor;

namespace AdoNetExample
{
	/// <summary>
	/// A profiled application: initializes the interceptor, then runs a few statements through a provider factory.
	/// Arguments: [invariant name [connection string [application name]]], by default Mono.Data.Sqlite with an in-memory
	/// database, as AdoNetExample.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Runs the statements and flushes the interceptor's channels.
		/// </summary>
		public static void Main(string[] args)
		{
			string invariantName = (args.Length > 0) ? args[0] : "Mono.Data.Sqlite";
			string connectionString = (args.Length > 1) ? args[1] : "Data Source=:memory:";
			InterceptorCore.Initialize((args.Length > 2) ? args[2] : "AdoNetExample");
			DbProviderFactory factory = DbProviderFactories.GetFactory(invariantName);
			Console.WriteLine("Factory: {0}", factory.GetType().Name);
			using(DbConnection connection = factory.CreateConnection())
			{
				connection.ConnectionString = connectionString;
				connection.Open();
				Execute(connection, null, "DROP TABLE IF EXISTS example_item");
				Execute(connection, null, "CREATE TABLE example_item (id INT NOT NULL PRIMARY KEY, name VARCHAR(50))");
				using(DbTransaction transaction = connection.BeginTransaction())
				{
					Execute(connection, transaction, "INSERT INTO example_item (id, name) VALUES (1, @name)", "first");
					Execute(connection, transaction, "INSERT INTO example_item (id, name) VALUES (2, @name)", "second");
					transaction.Commit();
				}
				using(DbCommand command = CreateCommand(connection, null, "SELECT COUNT(*) FROM example_item"))
				{
					Console.WriteLine("Rows: {0}", command.ExecuteScalar());
				}
				using(DbCommand command = CreateCommand(connection, null, "SELECT id, name FROM example_item WHERE name <> @name ORDER BY id", "none"))
				using(DbDataReader reader = command.ExecuteReader())
				{
					while(reader.Read())
					{
						Console.WriteLine("Row: {0} {1}", reader.GetValue(0), reader.GetValue(1));
					}
				}
				try
				{
					Execute(connection, null, "SELECT * FROM missing_table");
				}
				catch(DbException ex)
				{
					Console.WriteLine("Failed as meant: {0}", ex.Message);
				}
				connection.Close();
			}
			InterceptorCore.Flush();
		}


		/// <summary>
		/// Runs the statement as a non-query.
		/// </summary>
		private static void Execute(DbConnection connection, DbTransaction transaction, string sql, string name = null)
		{
			using(DbCommand command = CreateCommand(connection, transaction, sql, name))
			{
				command.ExecuteNonQuery();
			}
		}


		/// <summary>
		/// Creates a command on the connection, with the parameter @name when a name value is given.
		/// </summary>
		private static DbCommand CreateCommand(DbConnection connection, DbTransaction transaction, string sql, string name = null)
		{
			DbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			command.Transaction = transaction;
			if(name != null)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@name";
				parameter.DbType = DbType.String;
				parameter.Value = name;
				command.Parameters.Add(parameter);
			}
			return command;
		}
	}
}
