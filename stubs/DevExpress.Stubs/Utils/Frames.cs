// Stand-in for DevExpress Utils.Frames: only the members the client uses.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils.Frames
{
	/// <summary>A panel showing a note: a label with a border; the substrate and gradient settings are kept only.</summary>
	public class NotePanel : Label
	{
		private BorderStyles _borderStyle;

		/// <summary>The border; any style but NoBorder draws a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		/// <summary>The arrow picture.</summary>
		public Image ArrowImage { get; set; }
		/// <summary>Second background colour.</summary>
		public Color BackColor2 { get; set; }
		/// <summary>Gradient direction.</summary>
		public LinearGradientMode GradientMode { get; set; }
		/// <summary>Look-and-feel settings.</summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		/// <summary>Maximum number of text rows.</summary>
		public int MaxRows { get; set; }
		/// <summary>Whether the parent's height follows the panel.</summary>
		public bool ParentAutoHeight { get; set; }
		/// <summary>Substrate colour.</summary>
		public Color SubstrateBackColor { get; set; }
		/// <summary>Second substrate colour.</summary>
		public Color SubstrateBackColor2 { get; set; }
		/// <summary>Substrate border.</summary>
		public BorderStyles SubstrateBorderStyle { get; set; }
		/// <summary>Substrate width.</summary>
		public int SubstrateWidth { get; set; }
	}
}
