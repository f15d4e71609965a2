// Stand-in for Janus.Windows.UI.Tab.UITabPage: only the members the client uses.
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	/// <summary>
	/// A page of a <see cref="UITab"/>: a plain container (it adds no controls of its own) with a Key and a TabVisible flag.
	/// </summary>
	public class UITabPage : TabPage
	{
		#region Class member declarations
		private bool _tabVisible = true;
		#endregion

		/// <summary>Creates an empty page.</summary>
		public UITabPage()
		{
		}

		/// <summary>Creates a page with the given tab text.</summary>
		public UITabPage(string text) : base(text)
		{
		}

		#region Properties
		/// <summary>Gets or sets the key the page is found by in <see cref="UITab.TabPages"/>.</summary>
		public string Key { get; set; }

		/// <summary>Gets or sets whether the tab shows; a hidden page keeps its place and comes back there.</summary>
		public bool TabVisible
		{
			get { return _tabVisible; }
			set
			{
				if(_tabVisible == value)
				{
					return;
				}
				_tabVisible = value;
				this.Owner?.SyncPage(this);
			}
		}

		/// <summary>Gets or sets the tab control whose collection holds this page.</summary>
		internal UITab Owner { get; set; }
		#endregion
	}
}
