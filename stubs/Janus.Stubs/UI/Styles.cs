// Stand-in for Janus.Windows.UI (shared enums and format styles): only the members the client uses.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Janus.Windows.UI
{
	#region Enums
	/// <summary>How a format style blends its two background colours.</summary>
	public enum BackgroundGradientMode { None, BackwardDiagonal, ForwardDiagonal, Horizontal, Vertical }

	/// <summary>A flag that can also take its value from its owner.</summary>
	public enum InheritableBoolean { Default, True, False }

	/// <summary>A three-state flag of a format style.</summary>
	public enum TriState { Empty, True, False }

	/// <summary>The look of command bars and menus.</summary>
	public enum VisualStyle { Standard, Office2003, Office2007, VS2005 }
	#endregion


	/// <summary>
	/// Colours and font weight of one visual state. Only designers set these; the stand-in draws with the system look.
	/// </summary>
	public class FormatStyle
	{
		#region Properties
		/// <summary>Gets or sets the background colour.</summary>
		public Color BackColor { get; set; }
		/// <summary>Gets or sets the second colour of the background gradient.</summary>
		public Color BackColorGradient { get; set; }
		/// <summary>Gets or sets how the two background colours blend.</summary>
		public BackgroundGradientMode BackgroundGradientMode { get; set; }
		/// <summary>Gets or sets whether the text is bold.</summary>
		public TriState FontBold { get; set; }
		#endregion
	}


	/// <summary>
	/// A list of designer-made items (commands, bars, pages) that designers fill with AddRange.
	/// </summary>
	public class UICollection<T> : Collection<T>
	{
		#region Public methods
		/// <summary>Adds the items in order.</summary>
		public void AddRange(T[] items)
		{
			foreach(T item in items)
			{
				this.Add(item);
			}
		}
		#endregion
	}
}
