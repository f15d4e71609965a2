using System;
using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.BCLExtensions.SystemRelated;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// Query plan retrieval class for Microsoft SQL Server.
	/// </summary>
	public class SqlServerQueryPlanRetriever : QueryPlanRetrieverBase
	{
		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlServerQueryPlanRetriever"/> class.
		/// </summary>
		/// <param name="executedCommand">The executed command.</param>
		public SqlServerQueryPlanRetriever(Command executedCommand) 
			: base(DatabaseType.SQLServer, executedCommand)
		{
		}
		#endregion

		/// <summary>
		/// Gets the plan statistics for the command as a <see cref="DataTable"/>. Useful for databases which output the plan statistics
		/// as a table.
		/// </summary>
		/// <returns></returns>
		public override DataTable GetPlanStatistics()
		{
			DataTable toReturn = null;
			using(DbConnection activeConnection = CreateConnection())
			{
				// The connection is opened first because the SET command below and the statistics
				// fetch both run on it, and the plan mode only holds for this session.
				CommandExecutorBase.QuickOpenConnection(activeConnection);
				// With SHOWPLAN_ALL on, SQL Server returns the estimated plan rows instead of
				// running the statement, so the re-executed command yields statistics and changes
				// no data.
				DbCommand setModeCommand = CreateCommand(activeConnection, "SET SHOWPLAN_ALL ON");
				DbCommand toExecuteCommand = null;
				// OleDb gets a command with declared parameters, since it cannot bind the named
				// parameters the other providers accept.
				if(FactoryInvariantName == "System.Data.OleDb")
				{
					toExecuteCommand = BuildReExecutableCommandDeclaredParameters(activeConnection);
				}
				else
				{
					toExecuteCommand = BuildReExecutableCommand(activeConnection);
				}

				// First switch to plan retrieval mode
				setModeCommand.ExecuteNonQuery();

				// We're now ready to fetch the statistics
				toReturn = FetchStatistics(toExecuteCommand);

				// The connection is closed before dispose so the session, and with it the
				// SHOWPLAN_ALL setting, ends here.
				activeConnection.Close();
			}

			return toReturn;
		}
				
		/// <summary>
		/// Gets the ready to use command text, which is the command text used to reexecute the command. Uses the details of the executed command text
		/// to determine how to make the command text re-executable.
		/// </summary>
		/// <returns></returns>
		protected override string GetReadyToUseCommandText()
		{
			string toReturn = base.GetReadyToUseCommandText();
			// this call is different for procedures executed through OleDb, we have to add an EXEC
			if((FactoryInvariantName == "System.Data.OleDb") && (ExecutedCommand.TypeOfCommand == CommandType.StoredProcedure))
			{
				// OleDb needs the procedure call as plain text, so a procedure name "GetOrders"
				// becomes "EXEC GetOrders".
				toReturn = "EXEC " + toReturn;
			}

			return toReturn;
		}

		/// <summary>
		/// Does the post processing on the statistics table, if it was set. Standard implementation does nothing. Should be overriden by
		/// implementations which do require post statistics-retrieval processing, such as for example SqlServerQueryPlanRetriever
		/// which has to remove certain characters which are returned by the native provider of SqlServer. When overriding, be sure
		/// to test if the statisticsCommand has a result, and if not, return directly. 
		/// </summary>
		/// <param name="statisticsTable">The statistics table to do the post processing with.</param>
		/// <remarks>Be sure to implement post processing against the base setting of the retriever, the SQL queries can be quite different
		/// per database type.</remarks>
		protected override void PostProcessStatisticsTable(DataTable statisticsTable)
		{
			// A null table means no statistics were fetched, so there is nothing to clean.
			if(statisticsTable == null)
			{
				return;
			}

			foreach(DataRow row in statisticsTable.Rows)
			{
				// Only the first column holds the indented plan text; rows whose value is not a
				// string are left untouched.
				string rowValue = row[0] as string;
				if(rowValue != null)
				{
					// Strips the tree drawing from the plan text, so "   |--Index Seek" becomes
					// "Index Seek"; the nesting is kept by the NodeId and Parent columns instead.
					row[0] = rowValue.Replace("|--", "").Replace("   |", "").TrimStart();
				}
			}
		}
		
		/// <summary>
		/// Gets the name of the ole db provider, if the retriever has to create an OleDbConnection. If the
		/// store is reached via ADO.NET's OleDbConnection, this method can return a name of a specific OLEDB 
		/// provider. This is used to create a proper parameter on the EXEC command. As the plan retriever is 
		/// provider independent, it has to do this differently.
		/// </summary>
		/// <value>The invariant name of the provider.</value>
		/// <remarks>Not abstract, as only OleDb specific implementations have to implement this property.</remarks>
		protected override string GetOleDbProviderName()
		{
			return "SQLOLEDB";
		}

		/// <summary>
		/// Creates the name of the proper parameter. If it can't use the name of the parameter as-is, the override
		/// can use this method to create a name which is compatible. As the standard implemenetation might not be
		/// able to see the original type of the parameter, it can't create a DbType from it.
		/// </summary>
		/// <param name="originalName">The original name of the parameter.</param>
		/// <returns>
		/// A parameter name compatible with the provider this retriever implementation is used against.
		/// </returns>
		protected override string CreateProperParameterName(string originalName)
		{
			// SQL Server parameters need a leading "@", so "id" becomes "@id" while "@id" is kept
			// as is.
			if(!originalName.StartsWith("@"))
			{
				return "@" + originalName;
			}
			return originalName;
		}
		
		/// <summary>
		/// Determines the compatible DbType based on the passed in dbType for the particular database used. 
		/// </summary>
		/// <param name="dbType">Type of the db.</param>
		/// <param name="size">The size.</param>
		/// <returns>
		/// The name of the compatible SQL Type based on the passed in parameter values
		/// </returns>
		protected override string DetermineDbType(DbType dbType, int size)
		{
			string toReturn = string.Empty;
			// A negative size means no size was captured, so 50 is used; a size of -1 thus gives
			// varchar(50) for AnsiString.
			int sizeOfParameter = (size < 0 ? 50 : size);
			switch(dbType)
			{
				case DbType.AnsiString:
					// Sizes of 8000 and above fall back to length 50, so a 9000 byte value maps to
					// varchar(50), not varchar(9000).
					if(sizeOfParameter < 8000)
					{
						toReturn = string.Format("varchar({0})", sizeOfParameter);
					}
					else
					{
						toReturn = "varchar(50)";
					}
					break;

				case DbType.AnsiStringFixedLength:
					toReturn = string.Format("char({0})", sizeOfParameter);
					break;

				case DbType.Binary:
					// destiny should be image but can't be size is known
					if(sizeOfParameter < 8000)
					{
						toReturn = string.Format("varbinary({0})", sizeOfParameter);
					}
					else
					{
						toReturn = "varbinary(50)";
					}
					break;

				case DbType.Boolean:
					toReturn = "bit";
					break;

				case DbType.Byte:
					toReturn = "tinyint";
					break;

				case DbType.Currency:
					// Currency and Decimal map to types without precision or scale, so the server
					// defaults apply.
					toReturn = "numeric";
					break;

				case DbType.Date:
				// Date and Time both widen to datetime.
				case DbType.DateTime:
				case DbType.Time:
					toReturn = "datetime";
					break;

				case DbType.DateTime2:
					toReturn = "datetime2";
					break;

				case DbType.DateTimeOffset:
					toReturn = "datetimeoffset";
					break;

				case DbType.Decimal:
					toReturn = "decimal";
					break;

				case DbType.Double:
					toReturn = "float";
					break;

				case DbType.Guid:
					toReturn = "uniqueidentifier";
					break;

				case DbType.Int16:
				// SByte and the unsigned types map to the next wider signed type so their full
				// range fits: UInt16 to int, though UInt64 to bigint cannot hold the top half of
				// its range.
				case DbType.SByte:
					toReturn = "smallint";
					break;

				case DbType.Int32:
				case DbType.UInt16:
					toReturn = "int";
					break;

				case DbType.Int64:
				case DbType.UInt64:
					toReturn = "bigint";
					break;

				case DbType.Object:
					toReturn = "sql_variant";
					break;

				case DbType.Single:
					toReturn = "real";
					break;

				case DbType.String:
					if(sizeOfParameter < 8000)
					{
						toReturn = string.Format("nvarchar({0})", sizeOfParameter);
					}
					else
					{
						// bigger, destiny should be ntext but can't be
						toReturn = "nvarchar(50)";
					}
					break;

				case DbType.StringFixedLength:
					toReturn = string.Format("nchar({0})", sizeOfParameter);
					break;
				
				case DbType.Xml:
					toReturn = "xml";
					break;

				// Any DbType not listed, such as VarNumeric, maps to varchar(50).
				default:
					// unknown database type
					toReturn = "varchar(50)";
					break;
			}
			return toReturn;
		}

		#region Class Property Declarations
		/// <summary>
		/// Gets the name of the id column, used for grouping the retrieved statistics.
		/// </summary>
		/// <value>The name of the id column.</value>
		/// <remarks>Not all databases do use the same columns in statistics retrieval SQL statements, but as THIS client implementation doesn't support
		/// hierarchical relationships per se, but uses a grouping feature based on recording groups, a client implementation can ask the retriever
		/// for the names of the ID and ParentID columns in the statistics resultset</remarks>
		public override string IdColumnName
		{
			get
			{
				// Must match the column name in the SHOWPLAN_ALL result, or grouping of the
				// statistics rows finds no ids.
				return "NodeId";
			}
		}
		
		/// <summary>
		/// Gets the name of the parent id column, used for grouping the retrieved statistics.
		/// </summary>
		/// <value>The name of the parent id column.</value>
		/// <remarks>Not all databases do use the same columns in statistics retrieval SQL statements, but as THIS client implementation doesn't support
		/// hierarchical relationships per se, but uses a grouping feature based on recording groups, a client implementation can ask the retriever
		/// for the names of the ID and ParentID columns in the statistics resultset</remarks>
		public override string ParentIdColumnName
		{
			get
			{
				// Must match the parent column name in the SHOWPLAN_ALL result, which points at
				// the NodeId of the parent row.
				return "Parent";
			}
		}
		#endregion
	}
}
