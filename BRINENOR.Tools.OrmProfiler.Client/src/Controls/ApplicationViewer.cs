/*
 * ApplicationViewer shows one ApplicationInstance. Its constructor runs a single
 * GenericInformationGatherer over the application, and OnLoad binds that same gatherer to four
 * tree viewers, each on its own tab. Every tree raises NodeSelected into one shared handler. The
 * handler picks a detail viewer by node type, creates it on first use, docks it in the bottom
 * group box and binds the selected object to it. Selecting a command also moves the other trees to
 * that command. Tab changes and the internal select methods put keyboard focus on the tree of a
 * tab.
 */
namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	#region Usings
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
	using BRINENOR.Tools.OrmProfiler.Client.Classes;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
	#endregion

	/// <summary>
	/// Control which is basically a 'workspace' for an application. It allows the user to inspect an application in detail.
	/// </summary>
	public class ApplicationViewer : UserControl
	{
		#region Class member declarations
		/// <summary>
		/// Checked in OnLoad; when null, the tree viewers are never bound.
		/// </summary>
		private ApplicationInstance _viewedApplication;
		/// <summary>
		/// Filled once in the constructor and passed to every viewer that is bound, so all tabs and
		/// detail panels read the same gathered data.
		/// </summary>
		private GenericInformationGatherer _informationGatherer;
		/// <summary>
		/// The detail viewers stay null until a node of their kind is first selected. They are then
		/// kept and rebound on each later selection of that kind.
		/// </summary>
		private CallStackFrameStatViewer _frameStatViewer;
		private CommandViewer _commandViewer;
		private ConnectionViewer _connectionViewer;
		private ConnectionUsagePeriodViewer _usagePeriodViewer;
		private TransactionViewer _transactionViewer;
		/// <summary>
		/// Compared by reference in ShowControlInDetailPanel to decide whether the group box
		/// contents must be replaced.
		/// </summary>
		private Control _currentlyViewedControl;
		private IContainer components;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationViewer" /> class.
		/// </summary>
		/// <param name="toView">To view.</param>
		public ApplicationViewer(ApplicationInstance toView)
		{
			InitializeComponent();
			// All four trees share one handler. The sender is later cast to ISyncableControl so
			// ViewCommand can tell which tree the click came from.
			_queriesInContextViewer.NodeSelected += TopPaneControl_NodeSelected;
			_chronologicalConnectionsViewer.NodeSelected += TopPaneControl_NodeSelected;
			_groupedQueriesViewer.NodeSelected += TopPaneControl_NodeSelected;
			_lowLevelElementViewer.NodeSelected += TopPaneControl_NodeSelected;
			_viewedApplication = toView;
			_informationGatherer = new GenericInformationGatherer();
			// The gatherer is given the application here, before OnLoad binds it, so the viewers
			// receive it already filled.
			_informationGatherer.Handle(toView);
		}


		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Load" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Without an application the trees stay unbound and show nothing.
			if(_viewedApplication == null)
			{
				return;
			}
			_queriesInContextViewer.BindData(_informationGatherer);
			_chronologicalConnectionsViewer.BindData(_informationGatherer);
			_groupedQueriesViewer.BindData(_informationGatherer);
			_lowLevelElementViewer.BindData(_informationGatherer);
		}


		/// <summary>
		/// Selects the first query which is found below the root 'Method' node.
		/// </summary>
		internal void SelectFirstQuery()
		{
			_queriesInContextViewer.SelectFirstQuery();
			// Focuses the tree on the queries-in-context tab, the one whose first query was just
			// selected.
			SelectTreeOnTab(_queriesInContextTab);
		}


		/// <summary>
		/// Selects the active tree control on active tab.
		/// </summary>
		internal void SelectActiveTreeControlOnActiveTab()
		{
			SelectTreeOnTab(_mainTabs.SelectedTab);
		}


		/// <summary>
		/// Handles the node selected.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="tagEntry">The tag entry.</param>
		private void HandleNodeSelected(Interfaces.ISyncableControl source, TagEntry<TreeNodeType> tagEntry)
		{
			// Nodes without a tag entry are ignored and the detail panel stays as it is.
			if(tagEntry == null)
			{
				return;
			}
			// Node types not listed here leave the detail panel unchanged. Where the represented
			// object is not of the expected type, the 'as' casts yield null and each View method
			// returns early.
			switch(tagEntry.NodeTypeSpecification)
			{
				case TreeNodeType.CallStackFrameStatBucket:
					ViewCallStackFrameStat(tagEntry.RepresentedObject as CallStackFrameStatBucket);
					break;
				case TreeNodeType.Command:
					ViewCommand(source, tagEntry.RepresentedObject as Command);
					break;
				case TreeNodeType.Connection:
					ViewConnection(tagEntry.RepresentedObject as Connection);
					break;
				// Open and close nodes both carry a ConnectionUsagePeriod, so either one shows the
				// same period.
				case TreeNodeType.ConnectionOpen:
				case TreeNodeType.ConnectionClose:
					ViewConnectionUsagePeriod(tagEntry.RepresentedObject as ConnectionUsagePeriod);
					break;
				case TreeNodeType.TransactionBegin:
				case TreeNodeType.TransactionEnd:
					ViewTransaction(tagEntry.RepresentedObject as Transaction);
					break;
			}
		}


		/// <summary>
		/// Views the transaction.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		private void ViewTransaction(Transaction transaction)
		{
			if(transaction == null)
			{
				return;
			}
			if(_transactionViewer == null)
			{
				_transactionViewer = new TransactionViewer();
			}
			// The viewer is docked before it is bound, and the group box caption is set to match
			// the kind of object shown.
			ShowControlInDetailPanel(_transactionViewer);
			_detailGroup.Text = "Selected transaction information";
			_transactionViewer.BindData(transaction, _informationGatherer);
		}


		/// <summary>
		/// Views the connection usage period.
		/// </summary>
		/// <param name="usagePeriod">The usage period.</param>
		private void ViewConnectionUsagePeriod(Core.Model.ConnectionUsagePeriod usagePeriod)
		{
			if(usagePeriod == null)
			{
				return;
			}
			if(_usagePeriodViewer == null)
			{
				_usagePeriodViewer = new ConnectionUsagePeriodViewer();
			}
			ShowControlInDetailPanel(_usagePeriodViewer);
			_detailGroup.Text = "Selected connection usage period information";
			_usagePeriodViewer.BindData(usagePeriod, _informationGatherer);
		}


		/// <summary>
		/// Views the connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		private void ViewConnection(Connection connection)
		{
			if(connection == null)
			{
				return;
			}
			if(_connectionViewer == null)
			{
				_connectionViewer = new ConnectionViewer();
			}
			ShowControlInDetailPanel(_connectionViewer);
			_detailGroup.Text = "Selected connection information";
			_connectionViewer.BindData(connection, _informationGatherer);
		}


		/// <summary>
		/// Views the command.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="command">The command.</param>
		private void ViewCommand(Interfaces.ISyncableControl source, Command command)
		{
			if(command == null)
			{
				return;
			}
			if(_commandViewer == null)
			{
				_commandViewer = new CommandViewer();
			}
			ShowControlInDetailPanel(_commandViewer);
			_detailGroup.Text = "Selected command information";
			_commandViewer.BindData(command, _informationGatherer);

			// set other tabs to the same position as the one clicked.
			if(_chronologicalConnectionsViewer != source)
			{
				((Interfaces.ISyncableControl)_chronologicalConnectionsViewer).SelectCommand(command.CommandId);
			}
			// Like the chronological viewer above, each remaining tree is moved to the same
			// CommandId, skipping the source because it already has the selection. When source is
			// null, all four trees are moved.
			if(_queriesInContextViewer != source)
			{
				((Interfaces.ISyncableControl)_queriesInContextViewer).SelectCommand(command.CommandId);
			}
			if(_groupedQueriesViewer != source)
			{
				((Interfaces.ISyncableControl)_groupedQueriesViewer).SelectCommand(command.CommandId);
			}
			if(_lowLevelElementViewer != source)
			{
				((Interfaces.ISyncableControl)_lowLevelElementViewer).SelectCommand(command.CommandId);
			}
		}


		/// <summary>
		/// Views the call stack frame stat.
		/// </summary>
		/// <param name="statBucket">The stat bucket.</param>
		private void ViewCallStackFrameStat(CallStackFrameStatBucket statBucket)
		{
			if(statBucket == null)
			{
				return;
			}
			if(_frameStatViewer == null)
			{
				_frameStatViewer = new CallStackFrameStatViewer();
			}
			ShowControlInDetailPanel(_frameStatViewer);
			_detailGroup.Text = "Selected call stack frame information";
			// Unlike the other detail viewers, this one is bound with the bucket alone, without
			// the gatherer.
			_frameStatViewer.BindData(statBucket);
		}


		/// <summary>
		/// Selects the tree view on the tab.
		/// </summary>
		/// <param name="tab">The tab.</param>
		private void SelectTreeOnTab(Janus.Windows.UI.Tab.UITabPage tab)
		{
			if(tab == null)
			{
				return;
			}
			// Takes the first child of the tab page. InitializeComponent gives each tab a single
			// docked viewer, so this is that tab's tree. An empty tab leaves focus where it was.
			var treeView = tab.Controls.Cast<Control>().FirstOrDefault();
			if(treeView != null)
			{
				treeView.Focus();
			}
		}


		/// <summary>
		/// Shows the control in detail panel.
		/// </summary>
		/// <param name="toShow">To show.</param>
		private void ShowControlInDetailPanel(System.Windows.Forms.Control toShow)
		{
			// A null argument empties the panel, and null is then recorded as the current control.
			if(toShow == null)
			{
				_detailGroup.Controls.Clear();
			}
			else if(_currentlyViewedControl != toShow)
			{
				// Replacement only happens for a different control. Reselecting a node of the same
				// kind keeps the docked viewer and only rebinds it.
				_detailGroup.Controls.Clear();
				_detailGroup.Controls.Add(toShow);
				toShow.Dock = DockStyle.Fill;
			}
			_currentlyViewedControl = toShow;
		}


		/// <summary>
		/// Handles the NodeSelected event of the TopPaneControl control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ContainerEventArgs{TagEntry}"/> instance containing the event data.</param>
		private void TopPaneControl_NodeSelected(object sender, ContainerEventArgs<TagEntry<TreeNodeType>> e)
		{
			// The sender becomes null here if it does not implement ISyncableControl.
			HandleNodeSelected((sender as Interfaces.ISyncableControl), e.Value);
		}


		/// <summary>
		/// Handles the SelectedTabChanged event of the _mainTabs control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Janus.Windows.UI.Tab.TabEventArgs"/> instance containing the event data.</param>
		private void _mainTabs_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			var selectedTab = e.Page;
			// A change to no page is ignored. Otherwise focus follows the newly selected tab to
			// its tree.
			if(selectedTab == null)
			{
				return;
			}
			SelectTreeOnTab(selectedTab);
		}


		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on the disposing path, not during finalization.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._mainTabs = new Janus.Windows.UI.Tab.UITab();
			this._detailGroup = new System.Windows.Forms.GroupBox();
			this._queriesInContextTab = new Janus.Windows.UI.Tab.UITabPage();
			this._queriesInContextViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.QueriesInContextViewer();
			this._connectionsInChronologicalOrderTab = new Janus.Windows.UI.Tab.UITabPage();
			this._chronologicalConnectionsViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ChronologicalConnectionsViewer();
			this._groupedQueriesTab = new Janus.Windows.UI.Tab.UITabPage();
			this._groupedQueriesViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.GroupedQueriesViewer();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.collapsibleSplitter1 = new BRINENOR.Tools.OrmProfiler.Client.Controls.CollapsibleSplitter();
			this._lowLevelElementViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.LowLevelActivityElementViewer();
			((System.ComponentModel.ISupportInitialize)(this._mainTabs)).BeginInit();
			this._mainTabs.SuspendLayout();
			this._queriesInContextTab.SuspendLayout();
			this._connectionsInChronologicalOrderTab.SuspendLayout();
			this._groupedQueriesTab.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _mainTabs
			// 
			this._mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this._mainTabs.Location = new System.Drawing.Point(0, 0);
			this._mainTabs.Name = "_mainTabs";
			this._mainTabs.Size = new System.Drawing.Size(766, 267);
			this._mainTabs.TabIndex = 0;
			this._mainTabs.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this._queriesInContextTab,
            this._connectionsInChronologicalOrderTab,
            this._groupedQueriesTab,
            this.uiTabPage1});
			this._mainTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._mainTabs.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._mainTabs.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this._mainTabs_SelectedTabChanged);
			// 
			// _detailGroup
			// 
			this._detailGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._detailGroup.Location = new System.Drawing.Point(0, 270);
			this._detailGroup.Name = "_detailGroup";
			this._detailGroup.Size = new System.Drawing.Size(766, 310);
			this._detailGroup.TabIndex = 0;
			this._detailGroup.TabStop = false;
			// 
			// _queriesInContextTab
			// 
			this._queriesInContextTab.Controls.Add(this._queriesInContextViewer);
			this._queriesInContextTab.Key = "QueriesInContextTab";
			this._queriesInContextTab.Location = new System.Drawing.Point(1, 21);
			this._queriesInContextTab.Name = "_queriesInContextTab";
			this._queriesInContextTab.Size = new System.Drawing.Size(762, 243);
			this._queriesInContextTab.TabStop = true;
			this._queriesInContextTab.Text = "Queries in context, grouped by method";
			// 
			// _queriesInContextViewer
			// 
			this._queriesInContextViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._queriesInContextViewer.Location = new System.Drawing.Point(0, 0);
			this._queriesInContextViewer.Name = "_queriesInContextViewer";
			this._queriesInContextViewer.Size = new System.Drawing.Size(762, 243);
			this._queriesInContextViewer.TabIndex = 0;
			// 
			// _connectionsInChronologicalOrderTab
			// 
			this._connectionsInChronologicalOrderTab.Controls.Add(this._chronologicalConnectionsViewer);
			this._connectionsInChronologicalOrderTab.Key = "ConnectionsInChronologicalOrderTab";
			this._connectionsInChronologicalOrderTab.Location = new System.Drawing.Point(1, 21);
			this._connectionsInChronologicalOrderTab.Name = "_connectionsInChronologicalOrderTab";
			this._connectionsInChronologicalOrderTab.Size = new System.Drawing.Size(762, 262);
			this._connectionsInChronologicalOrderTab.TabStop = true;
			this._connectionsInChronologicalOrderTab.Text = "Connections in chronological order";
			// 
			// _chronologicalConnectionsViewer
			// 
			this._chronologicalConnectionsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._chronologicalConnectionsViewer.Location = new System.Drawing.Point(0, 0);
			this._chronologicalConnectionsViewer.Name = "_chronologicalConnectionsViewer";
			this._chronologicalConnectionsViewer.Size = new System.Drawing.Size(762, 262);
			this._chronologicalConnectionsViewer.TabIndex = 0;
			// 
			// _groupedQueriesTab
			// 
			this._groupedQueriesTab.Controls.Add(this._groupedQueriesViewer);
			this._groupedQueriesTab.Key = "GroupedQueriesTab";
			this._groupedQueriesTab.Location = new System.Drawing.Point(1, 21);
			this._groupedQueriesTab.Name = "_groupedQueriesTab";
			this._groupedQueriesTab.Size = new System.Drawing.Size(762, 238);
			this._groupedQueriesTab.TabStop = true;
			this._groupedQueriesTab.Text = "Queries, grouped";
			// 
			// _groupedQueriesViewer
			// 
			this._groupedQueriesViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._groupedQueriesViewer.Location = new System.Drawing.Point(0, 0);
			this._groupedQueriesViewer.Name = "_groupedQueriesViewer";
			this._groupedQueriesViewer.Size = new System.Drawing.Size(762, 238);
			this._groupedQueriesViewer.TabIndex = 0;
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this._lowLevelElementViewer);
			this.uiTabPage1.Key = "LowLevelActivityOverviewTab";
			this.uiTabPage1.Location = new System.Drawing.Point(1, 21);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(762, 243);
			this.uiTabPage1.TabStop = true;
			this.uiTabPage1.Text = "Low-level activity overview";
			// 
			// collapsibleSplitter1
			// 
			this.collapsibleSplitter1.AnimationDelay = 5;
			this.collapsibleSplitter1.AnimationStep = 30;
			this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Etched;
			this.collapsibleSplitter1.ControlToHide = this._detailGroup;
			this.collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.collapsibleSplitter1.ExpandParentForm = false;
			this.collapsibleSplitter1.Location = new System.Drawing.Point(0, 267);
			this.collapsibleSplitter1.Name = "collapsibleSplitter1";
			this.collapsibleSplitter1.TabIndex = 0;
			this.collapsibleSplitter1.TabStop = false;
			this.collapsibleSplitter1.UseAnimations = false;
			this.collapsibleSplitter1.VisualStyle = VisualStyles.Mozilla;
			// 
			// _lowLevelElementViewer
			// 
			this._lowLevelElementViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lowLevelElementViewer.Location = new System.Drawing.Point(0, 0);
			this._lowLevelElementViewer.Name = "_lowLevelElementViewer";
			this._lowLevelElementViewer.Size = new System.Drawing.Size(762, 243);
			this._lowLevelElementViewer.TabIndex = 0;
			// 
			// ApplicationViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._mainTabs);
			this.Controls.Add(this.collapsibleSplitter1);
			this.Controls.Add(this._detailGroup);
			this.DoubleBuffered = true;
			this.Name = "ApplicationViewer";
			this.Size = new System.Drawing.Size(766, 580);
			((System.ComponentModel.ISupportInitialize)(this._mainTabs)).EndInit();
			this._mainTabs.ResumeLayout(false);
			this._queriesInContextTab.ResumeLayout(false);
			this._connectionsInChronologicalOrderTab.ResumeLayout(false);
			this._groupedQueriesTab.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The designer fields below are created and laid out in InitializeComponent. The tree
		/// viewers among them are wired to the shared handler in the constructor.
		/// </summary>
		private Janus.Windows.UI.Tab.UITab _mainTabs;
		private Janus.Windows.UI.Tab.UITabPage _queriesInContextTab;
		private Janus.Windows.UI.Tab.UITabPage _connectionsInChronologicalOrderTab;
		private Janus.Windows.UI.Tab.UITabPage _groupedQueriesTab;
		/// <summary>
		/// Collapses _detailGroup, the bottom panel that holds the detail viewers.
		/// </summary>
		private CollapsibleSplitter collapsibleSplitter1;
		private QueriesInContextViewer _queriesInContextViewer;
		private ChronologicalConnectionsViewer _chronologicalConnectionsViewer;
		private GroupBox _detailGroup;
		private GroupedQueriesViewer _groupedQueriesViewer;
		/// <summary>
		/// Tab page holding the low-level activity viewer. Its Key is
		/// "LowLevelActivityOverviewTab".
		/// </summary>
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private LowLevelActivityElementViewer _lowLevelElementViewer;
		#endregion
	}
}
