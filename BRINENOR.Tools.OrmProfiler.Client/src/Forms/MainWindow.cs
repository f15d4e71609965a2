using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controllers;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// The main window: an MDI host which shows its child forms (home, snapshots, real-time viewer) as tabs, with the main menu, the recent
	/// snapshots and a status bar. Snapshot files dropped on it are opened.
	/// </summary>
	internal class MainWindow : Form
	{
		#region Class Member Declarations
		private readonly string[] _snapshotFilesToOpen;
		private readonly MRUList _recentSnapshotManager;
		private bool _suppressTabEvents;
		private MenuStrip _mainMenu;
		private ToolStripMenuItem _recentSnapshotsMenuItem;
		private ToolStripMenuItem _windowMenu;
		private TabControl _mdiTabs;
		private ContextMenuStrip _tabContextMenu;
		private StatusStrip _statusBar;
		private ToolStripStatusLabel _statusLabel;
		#endregion

		/// <summary>
		/// CTor. Sets up the GUI controller for this window.
		/// </summary>
		/// <param name="snapshotFilesToOpen">The snapshot files to open once the window is loaded, e.g. the ones named on the command line.</param>
		internal MainWindow(string[] snapshotFilesToOpen)
		{
			_snapshotFilesToOpen = snapshotFilesToOpen ?? new string[0];
			_recentSnapshotManager = new MRUList();
			InitializeComponent();
			GuiStateSingleton.GetInstance().GuiController = new GuiController(this);
		}


		/// <summary>
		/// Called when a child form closed: forgets the form's tab and updates the status bar. Calling it again for the same form does nothing more.
		/// </summary>
		/// <param name="child">The child form which closed.</param>
		internal void OnMdiChildClosed(Form child)
		{
			GuiStateSingleton.GetInstance().RemoveTab(child);
			var page = _mdiTabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == child);
			if(page != null)
			{
				_suppressTabEvents = true;
				_mdiTabs.TabPages.Remove(page);
				// the removal selects a neighbour tab; the child activated on the close keeps its own.
				_mdiTabs.SelectedTab = _mdiTabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == this.ActiveMdiChild) ?? _mdiTabs.SelectedTab;
				_suppressTabEvents = false;
			}
			ManageStatusBar();
		}


		/// <summary>
		/// Shows the state of the active tab in the status bar: for a snapshot, the file it's saved in.
		/// </summary>
		internal void ManageStatusBar()
		{
			var viewer = this.ActiveMdiChild as SnapshotViewer;
			if(viewer == null)
			{
				_statusLabel.Text = "Ready";
				return;
			}
			_statusLabel.Text = (viewer.ViewedSnapshotFilename.Length > 0) ? "Snapshot file: " + viewer.ViewedSnapshotFilename : "Snapshot not saved";
		}


		/// <summary>
		/// Loads the window state and the recent files, then opens the home tab, the real-time viewer (when the preferences say so) and the snapshot files to open.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadGuiState();
			var controller = GuiStateSingleton.GetInstance().GuiController;
			controller.OpenHomeTab();
			if(CoreStateSingleton.GetInstance().Preferences.OpenRealTimeViewerAtStartup)
			{
				controller.OpenRealTimeViewer();
			}
			foreach(var filename in _snapshotFilesToOpen)
			{
				controller.PerformOpenSnapshotAction(filename);
			}
		}


		/// <summary>
		/// Saves the window state and the recent files.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if(!e.Cancel)
			{
				SaveGuiState();
			}
		}


		/// <summary>
		/// Shows the activated child maximized and selects its tab.
		/// </summary>
		protected override void OnMdiChildActivate(EventArgs e)
		{
			base.OnMdiChildActivate(e);
			var child = this.ActiveMdiChild;
			if(child != null)
			{
				var page = _mdiTabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == child);
				if(page == null)
				{
					page = new TabPage(child.Text) { Tag = child };
					child.TextChanged += (s, a) => page.Text = child.Text;
					_suppressTabEvents = true;
					_mdiTabs.TabPages.Add(page);
					_suppressTabEvents = false;
				}
				child.WindowState = FormWindowState.Maximized;
				_suppressTabEvents = true;
				_mdiTabs.SelectedTab = page;
				_suppressTabEvents = false;
			}
			ManageStatusBar();
		}


		/// <summary>
		/// Reads the window's size, location and maximized state and the recent files from the GUI state file, when it exists.
		/// </summary>
		private void LoadGuiState()
		{
			var filename = Path.Combine(CoreUtils.CreateApplicationDataRootFolder(), GuiConstants.GuiState1Filename);
			if(!File.Exists(filename))
			{
				return;
			}
			var root = XDocument.Load(filename).Root;
			var size = root.Element(GuiConstants.WindowSizeStateTag);
			var location = root.Element(GuiConstants.WindowLocationTag);
			if(size != null && location != null)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = new Rectangle((int)location.Attribute("X"), (int)location.Attribute("Y"), (int)size.Attribute("Width"), (int)size.Attribute("Height"));
			}
			var maximized = root.Element(GuiConstants.WindowMaximizedStateTag);
			if(maximized != null && (bool)maximized.Attribute("Value"))
			{
				this.WindowState = FormWindowState.Maximized;
			}
			var recentFiles = root.Element(GuiConstants.RecentFilesListTag);
			if(recentFiles != null)
			{
				// the file holds the most recent first, so it's added last.
				foreach(var file in recentFiles.Elements("File").Reverse())
				{
					_recentSnapshotManager.AddFileToMRU((string)file.Attribute("Name"), false);
				}
			}
		}


		/// <summary>
		/// Writes the window's size, location and maximized state and the recent files to the GUI state file.
		/// </summary>
		private void SaveGuiState()
		{
			var bounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
			new XDocument(new XElement("GuiState",
							new XElement(GuiConstants.WindowSizeStateTag, new XAttribute("Width", bounds.Width), new XAttribute("Height", bounds.Height)),
							new XElement(GuiConstants.WindowLocationTag, new XAttribute("X", bounds.X), new XAttribute("Y", bounds.Y)),
							new XElement(GuiConstants.WindowMaximizedStateTag, new XAttribute("Value", this.WindowState == FormWindowState.Maximized)),
							new XElement(GuiConstants.RecentFilesListTag, _recentSnapshotManager.Select(f => new XElement("File", new XAttribute("Name", f))))))
				.Save(Path.Combine(CoreUtils.CreateApplicationDataRootFolder(), GuiConstants.GuiState1Filename));
		}


		/// <summary>
		/// Fills the recent snapshots menu with the recent files.
		/// </summary>
		private void FillRecentSnapshotsMenu()
		{
			_recentSnapshotsMenuItem.DropDownItems.Clear();
			foreach(var filename in _recentSnapshotManager)
			{
				var toOpen = filename;
				_recentSnapshotsMenuItem.DropDownItems.Add(filename, null, (s, e) => GuiStateSingleton.GetInstance().GuiController.PerformOpenSnapshotAction(toOpen));
			}
			if(_recentSnapshotsMenuItem.DropDownItems.Count == 0)
			{
				_recentSnapshotsMenuItem.DropDownItems.Add("(none)").Enabled = false;
			}
		}


		/// <summary>
		/// Adds a menu item to the menu.
		/// </summary>
		private ToolStripMenuItem AddMenuItem(ToolStripMenuItem menu, string text, Keys shortcut, Action<GuiController> action)
		{
			var item = new ToolStripMenuItem(text, null, (s, e) => action(GuiStateSingleton.GetInstance().GuiController)) { ShortcutKeys = shortcut };
			menu.DropDownItems.Add(item);
			return item;
		}


		#region Event handlers
		private void _mdiTabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			var child = (_mdiTabs.SelectedTab == null) ? null : _mdiTabs.SelectedTab.Tag as Form;
			if(!_suppressTabEvents && child != null)
			{
				child.Activate();
			}
		}


		private void _mdiTabs_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Right)
			{
				return;
			}
			for(int i = 0; i < _mdiTabs.TabCount; i++)
			{
				if(_mdiTabs.GetTabRect(i).Contains(e.Location))
				{
					_mdiTabs.SelectedIndex = i;
					_tabContextMenu.Show(_mdiTabs, e.Location);
				}
			}
		}


		private void MainWindow_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
		}


		private void MainWindow_DragDrop(object sender, DragEventArgs e)
		{
			var droppedFiles = e.Data.GetData(DataFormats.FileDrop) as Array;
			if(droppedFiles != null)
			{
				GuiStateSingleton.GetInstance().GuiController.PerformFileDropAction(droppedFiles);
			}
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and the menus.
		/// </summary>
		private void InitializeComponent()
		{
			this._mainMenu = new MenuStrip();
			this._mdiTabs = new TabControl();
			this._tabContextMenu = new ContextMenuStrip();
			this._statusBar = new StatusStrip();
			this._statusLabel = new ToolStripStatusLabel();
			this.SuspendLayout();
			// 
			// _mainMenu
			// 
			var fileMenu = new ToolStripMenuItem("&File");
			AddMenuItem(fileMenu, "&Open Snapshot...", Keys.Control | Keys.O, c => c.PerformOpenSnapshotAction());
			this._recentSnapshotsMenuItem = new ToolStripMenuItem("&Recent Snapshots");
			this._recentSnapshotsMenuItem.DropDownItems.Add("(none)");
			this._recentSnapshotsMenuItem.DropDownOpening += (s, e) => FillRecentSnapshotsMenu();
			fileMenu.DropDownItems.Add(this._recentSnapshotsMenuItem);
			fileMenu.DropDownItems.Add(new ToolStripSeparator());
			AddMenuItem(fileMenu, "&Close Tab", Keys.Control | Keys.F4, c => c.CloseActiveTab());
			AddMenuItem(fileMenu, "Close &All Tabs", Keys.None, c => c.CloseAllTabs());
			AddMenuItem(fileMenu, "Close All &But This", Keys.None, c => c.CloseAllTabsExceptTabsSpecified(new[] { this.ActiveMdiChild }));
			fileMenu.DropDownItems.Add(new ToolStripSeparator());
			fileMenu.DropDownItems.Add("E&xit", null, (s, e) => this.Close());
			var profilingMenu = new ToolStripMenuItem("&Profiling");
			AddMenuItem(profilingMenu, "&Start Profiling...", Keys.F5, c => c.PerformStartProfiling());
			AddMenuItem(profilingMenu, "&Real-time Viewer", Keys.None, c => c.OpenRealTimeViewer());
			AddMenuItem(profilingMenu, "&Home", Keys.None, c => c.OpenHomeTab());
			var toolsMenu = new ToolStripMenuItem("&Tools");
			AddMenuItem(toolsMenu, "&Preferences...", Keys.None, c => c.OpenPreferences());
			this._windowMenu = new ToolStripMenuItem("&Window");
			this._mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, profilingMenu, toolsMenu, this._windowMenu });
			this._mainMenu.MdiWindowListItem = this._windowMenu;
			this._mainMenu.Name = "_mainMenu";
			// 
			// _tabContextMenu
			// 
			this._tabContextMenu.Items.Add("Close", null, (s, e) => GuiStateSingleton.GetInstance().GuiController.CloseActiveTab());
			this._tabContextMenu.Items.Add("Close All But This", null, (s, e) => GuiStateSingleton.GetInstance().GuiController.CloseAllTabsExceptTabsSpecified(new[] { this.ActiveMdiChild }));
			// 
			// _mdiTabs
			// 
			this._mdiTabs.Dock = DockStyle.Top;
			this._mdiTabs.Height = 22;
			this._mdiTabs.Name = "_mdiTabs";
			this._mdiTabs.SelectedIndexChanged += new EventHandler(this._mdiTabs_SelectedIndexChanged);
			this._mdiTabs.MouseUp += new MouseEventHandler(this._mdiTabs_MouseUp);
			// 
			// _statusBar
			// 
			this._statusLabel.Spring = true;
			this._statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this._statusLabel.Text = "Ready";
			this._statusBar.Items.Add(this._statusLabel);
			this._statusBar.Name = "_statusBar";
			// 
			// MainWindow
			// 
			this.AllowDrop = true;
			this.ClientSize = new Size(1200, 800);
			this.Controls.Add(this._mdiTabs);
			this.Controls.Add(this._statusBar);
			this.Controls.Add(this._mainMenu);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this._mainMenu;
			this.Name = "MainWindow";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ORM Profiler v" + ApplicationConstants.OrmProfilerVersion;
			this.DragEnter += new DragEventHandler(this.MainWindow_DragEnter);
			this.DragDrop += new DragEventHandler(this.MainWindow_DragDrop);
			// the MDI client area covers the form, so it takes the drops too.
			var mdiClient = this.Controls.OfType<MdiClient>().First();
			mdiClient.AllowDrop = true;
			mdiClient.DragEnter += new DragEventHandler(this.MainWindow_DragEnter);
			mdiClient.DragDrop += new DragEventHandler(this.MainWindow_DragDrop);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


		#region Class Property Declarations
		/// <summary>
		/// Gets the list of recently opened and saved snapshot files.
		/// </summary>
		internal MRUList RecentSnapshotManager
		{
			get { return _recentSnapshotManager; }
		}
		#endregion
	}
}
