// Stand-in for Janus.Windows.UI.Tab (UITab and its page collection): only the members the client uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	#region Enums, delegates and event args
	/// <summary>Which border the pages draw.</summary>
	public enum PageBorder { None, Client }

	/// <summary>What a tab shows and how tabs fit the strip.</summary>
	public enum TabDisplay { ImageAndText, Text, PartiallyFit }

	/// <summary>The side the tab strip sits on (same order as <see cref="TabAlignment"/>).</summary>
	public enum TabStripAlignment { Top, Bottom, Left, Right }

	/// <summary>The drawing style of the tabs.</summary>
	public enum TabVisualStyle { Standard, Winforms, Office2003 }

	/// <summary>Handles an event about a tab page.</summary>
	public delegate void TabEventHandler(object sender, TabEventArgs e);

	/// <summary>Names the page an event is about.</summary>
	public class TabEventArgs : EventArgs
	{
		/// <summary>Creates the arguments for the given page.</summary>
		public TabEventArgs(UITabPage page)
		{
			this.Page = page;
		}

		/// <summary>Gets the page, null when no page is selected.</summary>
		public UITabPage Page { get; private set; }
	}

	/// <summary>The format styles of the tabs per state; designer-only.</summary>
	public class TabStateStyles
	{
		/// <summary>Gets the style of a tab at rest.</summary>
		public FormatStyle FormatStyle { get; } = new FormatStyle();
		/// <summary>Gets the style of a tab under the mouse.</summary>
		public FormatStyle HotFormatStyle { get; } = new FormatStyle();
		/// <summary>Gets the style of a pressed tab.</summary>
		public FormatStyle PressedFormatStyle { get; } = new FormatStyle();
		/// <summary>Gets the style of the selected tab.</summary>
		public FormatStyle SelectedFormatStyle { get; } = new FormatStyle();
	}
	#endregion


	/// <summary>
	/// A tab control whose pages are found by Key and can be hidden and shown again at their place.
	/// The base control shows the visible pages; <see cref="TabPages"/> holds all of them in order.
	/// </summary>
	public class UITab : TabControl, ISupportInitialize
	{
		#region Class member declarations
		private readonly UITabPageCollection _pages;
		private TabStripAlignment _tabStripAlignment;
		private bool _creatingPage;
		#endregion

		/// <summary>Raised when another page becomes the selected one.</summary>
		public event TabEventHandler SelectedTabChanged;

		/// <summary>Creates an empty tab control.</summary>
		public UITab()
		{
			_pages = new UITabPageCollection(this);
		}

		#region ISupportInitialize
		/// <summary>Starts the designer's initialisation.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's initialisation.</summary>
		public void EndInit()
		{
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Shows or hides the page in the base control according to its TabVisible, keeping the order of <see cref="TabPages"/>.
		/// </summary>
		internal void SyncPage(UITabPage page)
		{
			bool shown = base.TabPages.Contains(page);
			if(page.TabVisible == shown)
			{
				return;
			}
			if(!page.TabVisible)
			{
				base.TabPages.Remove(page);
				return;
			}
			int index = _pages.TakeWhile(p => p != page).Count(p => base.TabPages.Contains(p));
			base.TabPages.Insert(index, page);
			this.CreatePageControls(page);
		}

		/// <summary>Removes the page from the base control.</summary>
		internal void RemovePage(UITabPage page)
		{
			base.TabPages.Remove(page);
		}

		/// <summary>Removes all pages from the base control.</summary>
		internal void ClearPages()
		{
			base.TabPages.Clear();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Creates the controls of a page which isn't selected by selecting it for a moment, so that they load (the client binds its views in
		/// their Load) as the selected page's controls do. Does nothing before the tab control is created.
		/// </summary>
		private void CreatePageControls(UITabPage page)
		{
			if(!this.Created || page == base.SelectedTab)
			{
				return;
			}
			int selectedIndex = base.SelectedIndex;
			_creatingPage = true;
			base.SelectedTab = page;
			base.SelectedIndex = selectedIndex;
			_creatingPage = false;
		}
		#endregion

		#region Overrides
		/// <summary>Creates the controls of all pages once the tab control is created.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			foreach(UITabPage page in base.TabPages.OfType<UITabPage>().ToList())
			{
				this.CreatePageControls(page);
			}
		}

		/// <summary>Raises <see cref="SelectedTabChanged"/> after the base control changed its selection, but not while a page is created.</summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if(!_creatingPage)
			{
				this.SelectedTabChanged?.Invoke(this, new TabEventArgs(this.SelectedTab));
			}
		}

		/// <summary>Disposes the hidden pages too, which the base control no longer holds.</summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				foreach(UITabPage hidden in _pages.Where(p => !base.TabPages.Contains(p)).ToList())
				{
					hidden.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		/// <summary>Gets all pages, hidden ones included, in order.</summary>
		public new UITabPageCollection TabPages
		{
			get { return _pages; }
		}

		/// <summary>Gets the selected page, or null.</summary>
		public new UITabPage SelectedTab
		{
			get { return base.SelectedTab as UITabPage; }
		}

		/// <summary>Gets or sets the side of the tab strip.</summary>
		public TabStripAlignment TabStripAlignment
		{
			get { return _tabStripAlignment; }
			set
			{
				_tabStripAlignment = value;
				this.Alignment = (TabAlignment)value;
			}
		}

		/// <summary>Gets or sets the colour of a flat border.</summary>
		public Color FlatBorderColor { get; set; }
		/// <summary>Gets or sets the border the pages draw.</summary>
		public PageBorder PageBorder { get; set; }
		/// <summary>Gets or sets whether the focused tab shows a focus rectangle.</summary>
		public bool ShowFocusRectangle { get; set; }
		/// <summary>Gets or sets what the tabs show.</summary>
		public TabDisplay TabDisplay { get; set; }
		/// <summary>Gets the style of the strip behind the tabs.</summary>
		public FormatStyle TabStripFormatStyle { get; } = new FormatStyle();
		/// <summary>Gets the styles of the tabs per state.</summary>
		public TabStateStyles TabsStateStyles { get; } = new TabStateStyles();
		/// <summary>Gets or sets whether the system theme is used.</summary>
		public bool UseThemes { get; set; }
		/// <summary>Gets or sets the drawing style of the tabs.</summary>
		public TabVisualStyle VisualStyle { get; set; }
		#endregion
	}


	/// <summary>
	/// All pages of a <see cref="UITab"/> in order, hidden ones included; looks pages up by Key.
	/// </summary>
	public class UITabPageCollection : UICollection<UITabPage>
	{
		#region Class member declarations
		private readonly UITab _owner;
		#endregion

		/// <summary>Creates the collection of the given tab control.</summary>
		internal UITabPageCollection(UITab owner)
		{
			_owner = owner;
		}

		#region Overrides
		/// <summary>Adds the page and shows it when it is visible.</summary>
		protected override void InsertItem(int index, UITabPage item)
		{
			base.InsertItem(index, item);
			item.Owner = _owner;
			_owner.SyncPage(item);
		}

		/// <summary>Removes the page.</summary>
		protected override void RemoveItem(int index)
		{
			UITabPage page = this[index];
			base.RemoveItem(index);
			page.Owner = null;
			_owner.RemovePage(page);
		}

		/// <summary>Removes all pages.</summary>
		protected override void ClearItems()
		{
			foreach(UITabPage page in this)
			{
				page.Owner = null;
			}
			base.ClearItems();
			_owner.ClearPages();
		}
		#endregion

		#region Properties
		/// <summary>Gets the page with the given Key, or null.</summary>
		public UITabPage this[string key]
		{
			get { return this.FirstOrDefault(p => p.Key == key); }
		}
		#endregion
	}
}
