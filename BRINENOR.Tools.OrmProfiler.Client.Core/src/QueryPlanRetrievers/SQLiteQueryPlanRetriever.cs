using System.Data;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// SQLite specific QueryPlanRetriever implementation.
	/// </summary>
	public class SQLiteQueryPlanRetriever : QueryPlanRetrieverBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="executedCommand"></param>
		public SQLiteQueryPlanRetriever(Command executedCommand)
			: base(DatabaseType.SQLite, executedCommand)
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
				// The original command text is wrapped, so the captured parameters stay bound to
				// the explain statement.
				cmd.CommandText = string.Format("EXPLAIN QUERY PLAN {0}", cmd.CommandText);
				// The explain statement is run here and run again by FetchStatistics to read the
				// plan rows.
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
				// An empty name means the plan output has no id column to build a tree from.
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
