/*
 * Obtains an Oracle execution plan for a captured command in three steps on one connection:
 * EXPLAIN PLAN writes rows under a fresh statement id, a SELECT reads the PLAN_TABLE rows with
 * that id in ID order, and a DELETE removes them. Filtering every step on the same id keeps rows
 * from other EXPLAIN PLAN runs out of the result.
 */
using System;
using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// Oracle specific QueryPlanRetriever implementation.
	/// </summary>
	public class OracleQueryPlanRetriever : QueryPlanRetrieverBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="executedCommand"></param>
		public OracleQueryPlanRetriever(Command executedCommand)
			: base(DatabaseType.Oracle, executedCommand)
		{
		}


		/// <summary>
		/// Gets the plan statistics.
		/// </summary>
		/// <returns></returns>
		public override DataTable GetPlanStatistics()
		{
			DataTable toReturn = null;
			// first 29 chars of a Guid as a string for a statement id
			var statementId = Guid.NewGuid().ToString("N").Substring(0, 29);
			using(DbConnection conn = CreateConnection())
			{
				QuickOpenConnection(conn);
				var cmd = BuildReExecutableCommand(conn);
				// The "N" Guid format gives 32 hex digits without dashes, so the 29-character id
				// contains no quote and fits inside the SQL literal.
				cmd.CommandText = string.Format("EXPLAIN PLAN SET STATEMENT_ID ='{0}' FOR {1}", statementId, cmd.CommandText);
				// Only the SQL text is explained; the captured parameter values are not sent.
				cmd.Parameters.Clear();
				cmd.ExecuteNonQuery();

				var selectCmd = CreateCommand(conn,
											  string.Format(
											  @"SELECT OPERATION, OPTIONS, OBJECT_NODE, OBJECT_OWNER, OBJECT_NAME, OBJECT_ALIAS, OBJECT_INSTANCE, OBJECT_INSTANCE, OBJECT_TYPE, OPTIMIZER, SEARCH_COLUMNS, ID, PARENT_ID, COST, CARDINALITY AS ""ROWS"", BYTES, OTHER_TAG, PARTITION_START, PARTITION_STOP, PARTITION_ID, DISTRIBUTION, CPU_COST, IO_COST, TEMP_SPACE, ACCESS_PREDICATES, FILTER_PREDICATES, PROJECTION, TIME, QBLOCK_NAME FROM PLAN_TABLE WHERE STATEMENT_ID='{0}' ORDER BY ID ASC",
											  statementId));
				// FetchStatistics runs selectCmd itself, which is why no separate execute precedes
				// it.
				toReturn = FetchStatistics(selectCmd);

				// The cleanup matches only this call's statement id.
				var cmdDel = CreateCommand(conn, string.Format("DELETE FROM PLAN_TABLE WHERE STATEMENT_ID='{0}'", statementId));
				cmdDel.ExecuteNonQuery();

				conn.Close();
			}

			return toReturn;
		}
	}
}
