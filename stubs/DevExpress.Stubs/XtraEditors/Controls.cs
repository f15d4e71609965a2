// Stand-in for DevExpress XtraEditors.Controls: only the members the client uses.
namespace DevExpress.XtraEditors.Controls
{
	/// <summary>Border style of an editor or control.</summary>
	public enum BorderStyles
	{
		Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003
	}

	/// <summary>How a check box is drawn.</summary>
	public enum CheckStyles
	{
		Standard, Radio, UserDefined
	}
}
