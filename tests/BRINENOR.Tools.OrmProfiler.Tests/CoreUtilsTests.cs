using System;
using System.Data;
using System.Data.SqlClient;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The SQL and connection string helpers of CoreUtils that the client's command and connection viewers show.
	/// </summary>
	public class CoreUtilsTests
	{
		/// <summary>
		/// Creates a model command the way the listener does, from an executed command's message.
		/// </summary>
		private static Command CreateCommand(SqlCommand source)
		{
			var command = new Command(Guid.NewGuid(), Guid.NewGuid());
			command.ProcessMessage(new CommandExecutionStartedMessage(source, CommandExecutionType.ExecuteReader));
			return command;
		}

		[Fact]
		public void InlineParametersWritesNamedValuesAsLiterals()
		{
			// @p1 must not be replaced inside @p10, and @@ROWCOUNT is not a parameter.
			var source = new SqlCommand("SELECT * FROM T WHERE Name = @p1 AND Id = @p10 AND Active = @p2 AND x = @@ROWCOUNT");
			source.Parameters.AddWithValue("@p1", "O'Brien");
			source.Parameters.AddWithValue("@p10", 42);
			source.Parameters.AddWithValue("@p2", true);
			var command = CreateCommand(source);

			var result = CoreUtils.InlineParameters(command.CommandText, command, DatabaseType.SQLServer);

			// The quote in the string is doubled and true is written as 1.
			Assert.Equal("SELECT * FROM T WHERE Name = 'O''Brien' AND Id = 42 AND Active = 1 AND x = @@ROWCOUNT", result);
		}

		[Fact]
		public void InlineParametersFillsPositionalMarkersInOrder()
		{
			// Positional markers take the parameters in order; their names play no part.
			var source = new SqlCommand("UPDATE T SET A = ? WHERE B = ?");
			source.Parameters.AddWithValue("a", 1.5m);
			source.Parameters.Add(new SqlParameter("b", SqlDbType.NVarChar) { Value = DBNull.Value });
			var command = CreateCommand(source);

			// DBNull becomes NULL.
			Assert.Equal("UPDATE T SET A = 1.5 WHERE B = NULL", CoreUtils.InlineParameters(command.CommandText, command, DatabaseType.OleDB));
		}

		[Fact]
		public void StoredProcedureBecomesCallWithItsParameters()
		{
			var source = new SqlCommand("dbo.GetOrders") { CommandType = CommandType.StoredProcedure };
			// The return value parameter goes left of call; the rest go between the parentheses.
			source.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue });
			source.Parameters.AddWithValue("@customerId", 7);
			bool compliant;

			var call = CoreUtils.GetCommandAsStoredProcCall(CreateCommand(source), DatabaseType.SQLServer, out compliant);

			Assert.True(compliant);
			Assert.Equal("{@RETURN_VALUE = call dbo.GetOrders(@customerId)}", call);
			// Text that isn't a plain procedure name comes back unchanged and not compliant.
			var notAName = CreateCommand(new SqlCommand("EXEC dbo.GetOrders 7") { CommandType = CommandType.StoredProcedure });
			Assert.Equal("EXEC dbo.GetOrders 7", CoreUtils.GetCommandAsStoredProcCall(notAName, DatabaseType.SQLServer, out compliant));
			Assert.False(compliant);
		}

		[Fact]
		public void PasswordIsRemovedOrMasked()
		{
			const string connectionString = "Data Source=srv;User ID=sa;Password=secret;Initial Catalog=db";

			// The result is lower case, and the password pair goes with its separator. Masking
			// writes five asterisks whatever the length: the six letters of "secret" become *****.
			Assert.Equal("data source=srv;user id=sa;initial catalog=db", CoreUtils.StripPasswordFromConnectionString(connectionString, false));
			Assert.Equal("data source=srv;user id=sa;password=*****;initial catalog=db", CoreUtils.StripPasswordFromConnectionString(connectionString, true));
			Assert.Equal("SQL Server", CoreUtils.ConvertDatabaseTypeToString(DatabaseType.SQLServer));
		}
	}
}
