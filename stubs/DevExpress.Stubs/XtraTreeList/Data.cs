// Stand-in for DevExpress XtraTreeList.Data: only the members the client uses.
namespace DevExpress.XtraTreeList.Data
{
	/// <summary>The value type of an unbound column.</summary>
	public enum UnboundColumnType
	{
		Bound, Integer, Decimal, DateTime, String, Boolean, Object
	}
}
