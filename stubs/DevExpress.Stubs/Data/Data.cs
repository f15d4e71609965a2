// Stand-in for DevExpress Data: only the members the client uses.
namespace DevExpress.Data
{
	/// <summary>The order a column sorts in.</summary>
	public enum ColumnSortOrder
	{
		None, Ascending, Descending
	}

	/// <summary>The kind of a summary.</summary>
	public enum SummaryItemType
	{
		Sum, Min, Max, Count, Average, Custom, None
	}
}
