// Stand-in for DevExpress LookAndFeel: only the members the client uses.
namespace DevExpress.LookAndFeel
{
	/// <summary>The painting style of a control.</summary>
	public enum LookAndFeelStyle
	{
		Flat, UltraFlat, Style3D, Office2003, Skin
	}

	/// <summary>Look-and-feel settings a designer sets; kept only, the stand-in paints in one style.</summary>
	public class UserLookAndFeel
	{
		/// <summary>The painting style.</summary>
		public LookAndFeelStyle Style { get; set; }
		/// <summary>Whether the application-wide style is used.</summary>
		public bool UseDefaultLookAndFeel { get; set; } = true;
		/// <summary>Whether the Windows XP theme is used.</summary>
		public bool UseWindowsXPTheme { get; set; }
	}
}
