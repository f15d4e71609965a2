namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Defines the columns of the tree list used in shared aggregations. Used to hook and underhook the column into an aggregation
	/// </summary>
	public enum TreeListColumnType
	{
		/// <summary>
		/// Values identify which aggregation a source id was counted in, so one source can be
		/// aggregated separately per column.
		/// </summary>
		DbTotalTimeColumn,
		NetTotalTimeColumn,
		DurationColumn
	}
}
