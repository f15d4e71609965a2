using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// MySQL specific QueryPlanRetriever implementation.
	/// </summary>
	public class MySQLQueryPlanRetriever : QueryPlanRetrieverBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="executedCommand"></param>
		public MySQLQueryPlanRetriever(Command executedCommand)
			: base(DatabaseType.MySQL, executedCommand)
		{
		}


		/// <summary>
		/// Determines whether this instance can obtain plan statistics for the command set as ExecutedCommand.
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// Override this method to add database specific checks. MySQL specific check: the command can't be a stored procedure execution. </remarks>
		public override bool CanObtainPlanStatsForQuery()
		{
			// Stored procedure executions are excluded because EXPLAIN is prefixed to the command
			// text, which for a procedure call is only its name.
			return base.CanObtainPlanStatsForQuery() 
					&& this.ExecutedCommand.TypeOfCommand!=System.Data.CommandType.StoredProcedure;
		}

		/// <summary>
		/// Gets the plan statistics.
		/// </summary>
		/// <returns></returns>
		public override DataTable GetPlanStatistics()
		{
			DataTable toReturn = null;
			using(DbConnection conn = CreateConnection())
			{
				QuickOpenConnection(conn);
				DbCommand cmd = BuildReExecutableCommand(conn);
				// The captured command is re-run with EXPLAIN EXTENDED in front, keeping its
				// parameters.
				cmd.CommandText = string.Format("EXPLAIN EXTENDED {0}", cmd.CommandText);
				cmd.ExecuteNonQuery();
				toReturn = FetchStatistics(cmd);
				conn.Close();
			}
			return toReturn;
		}


		/// <summary>
		/// Gets the column name of the Id column in the output of gettaing the plan via GetPlanStatistics()
		/// </summary>
		public override string IdColumnName
		{
			get
			{
				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the column name of the parent Id column in the output of gettaing the plan via GetPlanStatistics()
		/// </summary>
		public override string ParentIdColumnName
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
