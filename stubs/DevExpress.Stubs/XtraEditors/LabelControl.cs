// Stand-in for DevExpress XtraEditors (LabelControl): only the members the client uses.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>How a label sizes itself.</summary>
	public enum LabelAutoSizeMode
	{
		Default, None, Horizontal, Vertical
	}

	/// <summary>A label: a WinForms Label that shows its Text, with a border when the style is Simple.</summary>
	public class LabelControl : Label
	{
		private BorderStyles _borderStyle;

		/// <summary>The border; Simple draws a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
			}
		}

		/// <summary>Colours and text settings.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>How the label sizes itself.</summary>
		public LabelAutoSizeMode AutoSizeMode { get; set; }
		/// <summary>Look-and-feel settings.</summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}
}
