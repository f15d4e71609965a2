/*
 * Obtains a PostgreSQL plan by running the captured command under EXPLAIN ANALYZE inside a
 * transaction that is rolled back.
 */
using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// PostgreSQL specific QueryPlanRetriever implementation
	/// </summary>
	public class PostgreSqlQueryPlanRetriever : QueryPlanRetrieverBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="executedCommand"></param>
		public PostgreSqlQueryPlanRetriever(Command executedCommand)
			: base(DatabaseType.PostgreSql, executedCommand)
		{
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
				// EXPLAIN ANALYZE really executes the statement, so ROLLBACK undoes any data
				// changes while the timings are still reported.
				cmd.CommandText = string.Format("BEGIN;EXPLAIN ANALYZE {0};ROLLBACK;", cmd.CommandText);
				
				// No ExecuteNonQuery comes first, so the batch runs once, inside FetchStatistics.
				toReturn = FetchStatistics(cmd);
				conn.Close();
			}
			return toReturn;
		}
	}
}
