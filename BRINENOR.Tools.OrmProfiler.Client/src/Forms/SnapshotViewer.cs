/*
 * Shows one profiling snapshot in an MDI child window. On load it titles the window with the
 * snapshot's start time, fills the period label, and adds one tab per profiled application, each
 * holding an ApplicationViewer. Menu commands and the three panel buttons lead to the same Handle
 * methods, which pass the snapshot to the GUI controller to re-analyze, save, view filters or
 * re-profile. A successful re-analysis rebuilds every tab. The viewer list mirrors the tabs so
 * query selection can be forwarded, and closing the window tells the MDI parent and unloads the
 * snapshot from the core state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;
using Janus.Windows.UI.CommandBars;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Form showing a snapshot of the runtime of one or more applications profiled it shows basic profiling information
	/// </summary>
	public class SnapshotViewer : Form
	{
		#region Class Member Declarations
		/// <summary>
		/// Snapshot shown, which may be null; ViewSnapshot, HandleReAnalysis and HandleSaveSnapshot
		/// return early in that case.
		/// </summary>
		private Snapshot _viewedSnapShot;
		/// <summary>
		/// One viewer per tab, in tab order; filled by ShowApplications and cleared together with
		/// the tabs on re-analysis.
		/// </summary>
		private List<ApplicationViewer> _applicationViewers;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.Tab.UITab _applicationTabs;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Panel panel1;
		private Label _profilingPeriodTextLabel;
		private UICommandManager _commandManager;
		private UICommandBar uiCommandBar1;
		private Janus.Windows.UI.CommandBars.UICommand FileMenu1;
		private Janus.Windows.UI.CommandBars.UICommand SaveCmd;
		private Janus.Windows.UI.CommandBars.UICommand FileMenu;
		private Janus.Windows.UI.CommandBars.UICommand SaveCmd1;
		private UIRebar TopRebar1;
		private UIRebar LeftRebar1;
		private UIRebar RightRebar1;
		private Button _viewFiltersButton;
		private Button _reanalyzeButton;
		private DevExpress.XtraEditors.LabelControl _profilingPeriodValueLabel;
		private Janus.Windows.UI.CommandBars.UICommand SnapshotMenu1;
		private Janus.Windows.UI.CommandBars.UICommand ViewFiltersCmd;
		private Janus.Windows.UI.CommandBars.UICommand ReAnalyzeCmd;
		private Janus.Windows.UI.CommandBars.UICommand SnapshotMenu;
		private Janus.Windows.UI.CommandBars.UICommand ViewFiltersCmd1;
		private Janus.Windows.UI.CommandBars.UICommand ReAnalyzeCmd1;
		private Button _reprofileButton;
		private Janus.Windows.UI.CommandBars.UICommand ReProfileCmd;
		private Janus.Windows.UI.CommandBars.UICommand ReProfileCmd1;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="toView">The snapshot to view.</param>
		public SnapshotViewer(Snapshot toView)
		{
			// Only stored here; the tabs are built later in OnLoad, once InitializeComponent has
			// created the controls.
			_viewedSnapShot = toView;
			_applicationViewers = new List<ApplicationViewer>();
			InitializeComponent();
		}


		/// <summary>
		/// Selects the first query in any ApplicationViewer shown.
		/// </summary>
		internal void SelectFirstQuery()
		{
			// Forwards to every viewer, one per application tab; does nothing while no tabs exist.
			foreach(var viewer in _applicationViewers)
			{
				viewer.SelectFirstQuery();
			}
		}


		/// <summary>
		/// Raises the Activated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);
			// Runs after the base handler, so re-activating the window returns focus to the tree
			// in the tab currently shown.
			SelectActiveTreeControlOnActiveTab();
		}


		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Load" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Tabs are filled here rather than in the constructor, so the form and its controls
			// exist first.
			ViewSnapshot();
		}


		/// <summary>
		/// Raises the Closed event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnClosed(EventArgs e)
		{
			((MainWindow)MdiParent).OnMdiChildClosed(this);
			base.OnClosed(e);
			// The MDI parent is notified before the snapshot is unloaded from the core state.
			if(_viewedSnapShot != null)
			{
				CoreStateSingleton.GetInstance().UnloadSnapshot(_viewedSnapShot);
			}
		}


		/// <summary>
		/// Only when the controller's PerformReAnalyze returns true are all tabs and viewers
		/// dropped and rebuilt from the snapshot's applications; the wait cursor is set only on
		/// that path.
		/// </summary>
		private void HandleReAnalysis()
		{
			if(_viewedSnapShot == null)
			{
				return;
			}
			Form f = this.FindForm();
			if(GuiStateSingleton.GetInstance().GuiController.PerformReAnalyze(_viewedSnapShot))
			{
				// display wait cursor
				if(f != null)
				{
					f.Cursor = Cursors.WaitCursor;
					if(f.MdiParent != null)
					{
						f.MdiParent.Cursor = Cursors.WaitCursor;
					}
				}
				// clear application viewers
				_applicationViewers.Clear();
				// Clearing both first stops ShowApplications, which only appends, from doubling
				// the tabs.
				_applicationTabs.TabPages.Clear();
				// show the applications
				ShowApplications();
			}
			// Reached whether or not re-analysis ran, so this form and its MDI parent always end
			// with the default cursor.
			if(f != null)
			{
				f.Cursor = Cursors.Default;
				if(f.MdiParent != null)
				{
					f.MdiParent.Cursor = Cursors.Default;
				}
			}
		}


		private void ViewSnapshot()
		{
			if(_viewedSnapShot == null)
			{
				return;
			}
			// Start and end use the same day-month-year, 24-hour pattern, shown in the title and
			// as "start  -  end" in the period label.
			this.Text = string.Format("Snapshot {0}", _viewedSnapShot.StartedOn.ToString("dd-MMM-yyyy HH:mm:ss"));
			_profilingPeriodValueLabel.Text = string.Format("{0}  -  {1}", _viewedSnapShot.StartedOn.ToString("dd-MMM-yyyy HH:mm:ss"),
															_viewedSnapShot.EndedOn.ToString("dd-MMM-yyyy HH:mm:ss"));
			ShowApplications();
		}


		/// <summary>
		/// Appends one tab per ApplicationInstance, titled with its ApplicationName and holding a
		/// docked ApplicationViewer; layout is suspended so the tab control lays out once after all
		/// pages are added.
		/// </summary>
		private void ShowApplications()
		{
			_applicationTabs.SuspendLayout();
			foreach(ApplicationInstance toShow in _viewedSnapShot.Applications)
			{
				UITabPage appPage = new UITabPage(toShow.ApplicationName);
				ApplicationViewer appViewer = new ApplicationViewer(toShow);
				_applicationViewers.Add(appViewer);
				appViewer.Dock = DockStyle.Fill;
				appPage.Controls.Add(appViewer);
				_applicationTabs.TabPages.Add(appPage);
			}
			_applicationTabs.ResumeLayout();
		}


		private void SelectActiveTreeControlOnActiveTab()
		{
			var page = _applicationTabs.SelectedTab;
			if(page == null)
			{
				return;
			}
			// A page built by ShowApplications holds only its viewer, so the first control is
			// taken; any other page ends the method with no action.
			var appViewer = page.Controls.Cast<Control>().FirstOrDefault() as ApplicationViewer;
			if(appViewer == null)
			{
				return;
			}
			appViewer.SelectActiveTreeControlOnActiveTab();
		}


		private void HandleViewFilters()
		{
			GuiStateSingleton.GetInstance().GuiController.OpenFilteringSettingsInEditor(_viewedSnapShot.SettingsForFiltering, false);
		}


		private void HandleReProfile()
		{
			GuiStateSingleton.GetInstance().GuiController.PerformReProfileSnapshot(_viewedSnapShot);
		}



		/// <summary>
		/// These strings match the UICommand keys set in InitializeComponent, and the menu items
		/// reuse those keys, so menu clicks arrive here too; other keys, such as the menu headers,
		/// fall through with no action.
		/// </summary>
		private void _commandManager_CommandClick(object sender, CommandEventArgs e)
		{
			switch(e.Command.Key)
			{
				case "ReAnalyzeCmd":
					HandleReAnalysis();
					break;
				case "SaveCmd":
					HandleSaveSnapshot();
					break;
				case "ViewFiltersCmd":
					HandleViewFilters();
					break;
				case "ReProfileCmd":
					HandleReProfile();
					break;
			}
		}


		private void HandleSaveSnapshot()
		{
			if(_viewedSnapShot != null)
			{
				GuiStateSingleton.GetInstance().GuiController.PerformSaveSnapshot(_viewedSnapShot);
				// Refreshes the status bar after saving; the "as" cast skips this when the parent
				// is not a MainWindow.
				MainWindow m = (this.MdiParent as MainWindow);
				if(m != null)
				{
					m.ManageStatusBar();
				}
			}
		}


		private void _viewFiltersButton_Click(object sender, EventArgs e)
		{
			HandleViewFilters();
		}


		private void _reanalyzeButton_Click(object sender, EventArgs e)
		{
			HandleReAnalysis();
		}


		private void _reprofileButton_Click(object sender, System.EventArgs e)
		{
			HandleReProfile();
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets the filename of the viewd snapshot
		/// </summary>
		public string ViewedSnapshotFilename
		{
			get
			{
				if(_viewedSnapShot == null)
				{
					return string.Empty;
				}
				// Never returns null: an empty string when there is no snapshot or it has no
				// filename.
				return _viewedSnapShot.Filename ?? string.Empty;
			}
		}
		#endregion

		#region Class Dispose Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, including the command manager that was created with
			// it.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The command keys set here must stay equal to the strings in
		/// _commandManager_CommandClick, and the three buttons call the same handlers as those
		/// commands.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory1 = new Janus.Windows.UI.CommandBars.UICommandCategory();
			Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory2 = new Janus.Windows.UI.CommandBars.UICommandCategory();
			Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory3 = new Janus.Windows.UI.CommandBars.UICommandCategory();
			Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory4 = new Janus.Windows.UI.CommandBars.UICommandCategory();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotViewer));
			this._applicationTabs = new Janus.Windows.UI.Tab.UITab();
			this.panel1 = new System.Windows.Forms.Panel();
			this._profilingPeriodValueLabel = new DevExpress.XtraEditors.LabelControl();
			this._reprofileButton = new System.Windows.Forms.Button();
			this._reanalyzeButton = new System.Windows.Forms.Button();
			this._viewFiltersButton = new System.Windows.Forms.Button();
			this._profilingPeriodTextLabel = new System.Windows.Forms.Label();
			this._commandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.FileMenu1 = new Janus.Windows.UI.CommandBars.UICommand("FileMenu");
			this.SnapshotMenu1 = new Janus.Windows.UI.CommandBars.UICommand("SnapshotMenu");
			this.SaveCmd = new Janus.Windows.UI.CommandBars.UICommand("SaveCmd");
			this.FileMenu = new Janus.Windows.UI.CommandBars.UICommand("FileMenu");
			this.SaveCmd1 = new Janus.Windows.UI.CommandBars.UICommand("SaveCmd");
			this.ViewFiltersCmd = new Janus.Windows.UI.CommandBars.UICommand("ViewFiltersCmd");
			this.ReAnalyzeCmd = new Janus.Windows.UI.CommandBars.UICommand("ReAnalyzeCmd");
			this.ReProfileCmd = new Janus.Windows.UI.CommandBars.UICommand("ReProfileCmd");
			this.SnapshotMenu = new Janus.Windows.UI.CommandBars.UICommand("SnapshotMenu");
			this.ViewFiltersCmd1 = new Janus.Windows.UI.CommandBars.UICommand("ViewFiltersCmd");
			this.ReAnalyzeCmd1 = new Janus.Windows.UI.CommandBars.UICommand("ReAnalyzeCmd");
			this.ReProfileCmd1 = new Janus.Windows.UI.CommandBars.UICommand("ReProfileCmd");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			((System.ComponentModel.ISupportInitialize)(this._applicationTabs)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._commandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _applicationTabs
			// 
			this._applicationTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this._applicationTabs.Location = new System.Drawing.Point(0, 58);
			this._applicationTabs.Name = "_applicationTabs";
			this._applicationTabs.PageBorder = Janus.Windows.UI.Tab.PageBorder.Client;
			this._applicationTabs.ShowFocusRectangle = false;
			this._applicationTabs.Size = new System.Drawing.Size(906, 503);
			this._applicationTabs.TabDisplay = Janus.Windows.UI.Tab.TabDisplay.PartiallyFit;
			this._applicationTabs.TabIndex = 0;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackColor = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlDark;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this._applicationTabs.TabsStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._applicationTabs.TabsStateStyles.HotFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackColorGradient = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this._applicationTabs.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Left;
			this._applicationTabs.TabStripFormatStyle.BackColor = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabStripFormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlLight;
			this._applicationTabs.TabStripFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.BackwardDiagonal;
			this._applicationTabs.UseThemes = false;
			this._applicationTabs.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Winforms;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._profilingPeriodValueLabel);
			this.panel1.Controls.Add(this._reprofileButton);
			this.panel1.Controls.Add(this._reanalyzeButton);
			this.panel1.Controls.Add(this._viewFiltersButton);
			this.panel1.Controls.Add(this._profilingPeriodTextLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(906, 32);
			this.panel1.TabIndex = 1;
			// 
			// _profilingPeriodValueLabel
			// 
			this._profilingPeriodValueLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._profilingPeriodValueLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._profilingPeriodValueLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._profilingPeriodValueLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._profilingPeriodValueLabel.Location = new System.Drawing.Point(97, 6);
			this._profilingPeriodValueLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._profilingPeriodValueLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._profilingPeriodValueLabel.Name = "_profilingPeriodValueLabel";
			this._profilingPeriodValueLabel.Padding = new System.Windows.Forms.Padding(2);
			this._profilingPeriodValueLabel.Size = new System.Drawing.Size(271, 20);
			this._profilingPeriodValueLabel.TabIndex = 3;
			// 
			// _reprofileButton
			// 
			this._reprofileButton.Location = new System.Drawing.Point(638, 4);
			this._reprofileButton.Name = "_reprofileButton";
			this._reprofileButton.Size = new System.Drawing.Size(118, 23);
			this._reprofileButton.TabIndex = 1;
			this._reprofileButton.Text = "Re-profile...";
			this._reprofileButton.UseVisualStyleBackColor = true;
			this._reprofileButton.Click += new System.EventHandler(this._reprofileButton_Click);
			// 
			// _reanalyzeButton
			// 
			this._reanalyzeButton.Location = new System.Drawing.Point(514, 4);
			this._reanalyzeButton.Name = "_reanalyzeButton";
			this._reanalyzeButton.Size = new System.Drawing.Size(118, 23);
			this._reanalyzeButton.TabIndex = 1;
			this._reanalyzeButton.Text = "Re-analyze...";
			this._reanalyzeButton.UseVisualStyleBackColor = true;
			this._reanalyzeButton.Click += new System.EventHandler(this._reanalyzeButton_Click);
			// 
			// _viewFiltersButton
			// 
			this._viewFiltersButton.Location = new System.Drawing.Point(390, 4);
			this._viewFiltersButton.Name = "_viewFiltersButton";
			this._viewFiltersButton.Size = new System.Drawing.Size(118, 23);
			this._viewFiltersButton.TabIndex = 1;
			this._viewFiltersButton.Text = "View filters used...";
			this._viewFiltersButton.UseVisualStyleBackColor = true;
			this._viewFiltersButton.Click += new System.EventHandler(this._viewFiltersButton_Click);
			// 
			// _profilingPeriodTextLabel
			// 
			this._profilingPeriodTextLabel.AutoSize = true;
			this._profilingPeriodTextLabel.Location = new System.Drawing.Point(18, 9);
			this._profilingPeriodTextLabel.Name = "_profilingPeriodTextLabel";
			this._profilingPeriodTextLabel.Size = new System.Drawing.Size(76, 13);
			this._profilingPeriodTextLabel.TabIndex = 0;
			this._profilingPeriodTextLabel.Text = "Profiling period";
			// 
			// _commandManager
			// 
			this._commandManager.AlwaysShowFullMenus = true;
			this._commandManager.BottomRebar = this.BottomRebar1;
			uiCommandCategory1.CategoryName = "File";
			uiCommandCategory2.CategoryName = "TabContextMenu";
			uiCommandCategory3.CategoryName = "Window";
			uiCommandCategory4.CategoryName = "Help";
			this._commandManager.Categories.AddRange(new Janus.Windows.UI.CommandBars.UICommandCategory[] {
																							 uiCommandCategory1,
																							 uiCommandCategory2,
																							 uiCommandCategory3,
																							 uiCommandCategory4});
			this._commandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																							this.uiCommandBar1});
			this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																						 this.SaveCmd,
																						 this.FileMenu,
																						 this.ViewFiltersCmd,
																						 this.ReAnalyzeCmd,
																						 this.ReProfileCmd,
																						 this.SnapshotMenu});
			this._commandManager.ContainerControl = this;
			this._commandManager.Id = new System.Guid("e2ffaaba-0a87-488b-b3e9-931c411e8e9e");
			this._commandManager.LeftRebar = this.LeftRebar1;
			this._commandManager.RightRebar = this.RightRebar1;
			this._commandManager.SettingsKey = "LLBLGenProV3_MainMenuButtonBarSettings";
			this._commandManager.ShowShortcutInToolTips = true;
			this._commandManager.ShowToolTipOnMenus = true;
			this._commandManager.TopRebar = this.TopRebar1;
			this._commandManager.UseCompatibleTextRendering = false;
			this._commandManager.UseThemes = false;
			this._commandManager.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this._commandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._commandManager_CommandClick);
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this._commandManager;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// uiCommandBar1
			// 
			this.uiCommandBar1.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
			this.uiCommandBar1.CommandManager = this._commandManager;
			this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																								  this.FileMenu1,
																								  this.SnapshotMenu1});
			this.uiCommandBar1.Key = "MainMenu";
			this.uiCommandBar1.Location = new System.Drawing.Point(0, 0);
			this.uiCommandBar1.Name = "uiCommandBar1";
			this.uiCommandBar1.RowIndex = 0;
			this.uiCommandBar1.Size = new System.Drawing.Size(906, 26);
			this.uiCommandBar1.Text = "MainMenu";
			// 
			// FileMenu1
			// 
			this.FileMenu1.Key = "FileMenu";
			this.FileMenu1.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.MergeItems;
			this.FileMenu1.Name = "FileMenu1";
			// 
			// SnapshotMenu1
			// 
			this.SnapshotMenu1.Key = "SnapshotMenu";
			this.SnapshotMenu1.Name = "SnapshotMenu1";
			// 
			// SaveCmd
			// 
			this.SaveCmd.Key = "SaveCmd";
			this.SaveCmd.Name = "SaveCmd";
			this.SaveCmd.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.SaveCmd.Text = "Save Snapshot...";
			// 
			// FileMenu
			// 
			this.FileMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																							  this.SaveCmd1});
			this.FileMenu.Key = "FileMenu";
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Text = "File";
			// 
			// SaveCmd1
			// 
			this.SaveCmd1.Key = "SaveCmd";
			this.SaveCmd1.MergeOrder = 1;
			this.SaveCmd1.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.MergeItems;
			this.SaveCmd1.Name = "SaveCmd1";
			// 
			// ViewFiltersCmd
			// 
			this.ViewFiltersCmd.Key = "ViewFiltersCmd";
			this.ViewFiltersCmd.Name = "ViewFiltersCmd";
			this.ViewFiltersCmd.Text = "View Filters Used...";
			// 
			// ReAnalyzeCmd
			// 
			this.ReAnalyzeCmd.Key = "ReAnalyzeCmd";
			this.ReAnalyzeCmd.Name = "ReAnalyzeCmd";
			this.ReAnalyzeCmd.Text = "Re-analyze...";
			// 
			// ReProfileCmd
			// 
			this.ReProfileCmd.Key = "ReProfileCmd";
			this.ReProfileCmd.Name = "ReProfileCmd";
			this.ReProfileCmd.Text = "Re-profile...";
			// 
			// SnapshotMenu
			// 
			this.SnapshotMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																								  this.ViewFiltersCmd1,
																								  this.ReAnalyzeCmd1,
																								  this.ReProfileCmd1});
			this.SnapshotMenu.Key = "SnapshotMenu";
			this.SnapshotMenu.MergeOrder = 1;
			this.SnapshotMenu.Name = "SnapshotMenu";
			this.SnapshotMenu.Text = "Snapshot";
			// 
			// ViewFiltersCmd1
			// 
			this.ViewFiltersCmd1.Key = "ViewFiltersCmd";
			this.ViewFiltersCmd1.Name = "ViewFiltersCmd1";
			// 
			// ReAnalyzeCmd1
			// 
			this.ReAnalyzeCmd1.Key = "ReAnalyzeCmd";
			this.ReAnalyzeCmd1.Name = "ReAnalyzeCmd1";
			// 
			// ReProfileCmd1
			// 
			this.ReProfileCmd1.Key = "ReProfileCmd";
			this.ReProfileCmd1.Name = "ReProfileCmd1";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this._commandManager;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this._commandManager;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																							this.uiCommandBar1});
			this.TopRebar1.CommandManager = this._commandManager;
			this.TopRebar1.Controls.Add(this.uiCommandBar1);
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(906, 26);
			// 
			// SnapshotViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(906, 561);
			this.Controls.Add(this._applicationTabs);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.TopRebar1);
			this.DoubleBuffered = true;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.Name = "SnapshotViewer";
			this.Text = "Snapshot";
			((System.ComponentModel.ISupportInitialize)(this._applicationTabs)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._commandManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
