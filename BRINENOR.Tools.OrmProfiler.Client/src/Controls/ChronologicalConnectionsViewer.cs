/*
 * A WinForms control that shows profiled database activity as a tree, ordered in time. Each
 * connection is a root node with one Open node and one Close node per usage period, and the
 * period's commands and transactions hang under its Open node. BindData fetches the connections
 * from the gatherer and walks down through AddConnection, AddUsagePeriod and the node helpers, and
 * each helper appends rows whose eight cells follow the column order set in InitializeComponent.
 * Command nodes are kept in a dictionary keyed by command id, so that SelectCommand can focus them
 * from outside. User focus changes raise NodeSelected, while drawing, alert filtering,
 * expand/collapse and tooltips are handed to GuiUtils. BindData must run first, because the Add
 * methods read the gatherer it stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using BRINENOR.Tools.Algorithmia;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.Algorithmia.Sorting;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Every node appended here gets a TagEntry tag holding its node kind and model element, and
	/// drawing and the NodeSelected event both read that tag.
	/// </summary>
	public class ChronologicalConnectionsViewer : UserControl, ISyncableControl
	{
		#region Class Member Declarations
		/// <summary>
		/// Values are positional indices into _treeIcons and match the SetKeyName order 0 to 9 in
		/// InitializeComponent, so reordering either one shows the wrong icons. They are used both
		/// as node state image indices and to fetch images for the Alert cell.
		/// </summary>
		private enum IconIndex
		{
			Query,
			Connection,
			ConnectionOpen,
			ConnectionClose,
			TransactionBegin,
			TransactionCommit,
			TransactionRollback,
			Alert,
			TransparentIcon,
			ExceptionIcon
		}

		/// <summary>
		/// Set by BindData and read by AddConnection and AddUsagePeriod to fetch usage periods,
		/// commands and transactions.
		/// </summary>
		private GenericInformationGatherer _informationGatherer;
		/// <summary>
		/// Filled by AddCommandNode; a command id added again overwrites the earlier node.
		/// </summary>
		private Dictionary<Guid, TreeListNode> _treeListNodePerCommandId;
		/// <summary>
		/// True only while SelectCommand focuses a node in code, so the focus handler does not echo
		/// a NodeSelected event back.
		/// </summary>
		private bool _suppressEvents;
		/// <summary>
		/// Tracks whether the tree is currently shown expanded; BindData sets it after ExpandAll,
		/// and HandleExpandCollapseAll flips it.
		/// </summary>
		private bool _nodesExpanded;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraTreeList.TreeList _elementsTreeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn ChronologicalActivityColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn DBTotalTimeColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NETTotalTimeColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsReadColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsAffectedColumn;
		private System.Windows.Forms.ImageList _treeIcons;
		private DevExpress.XtraTreeList.Columns.TreeListColumn DurationColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn AlertColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit _generalPictureEdit;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox _onlyNodesWithAlertsCheckBox;
		private DevExpress.XtraTreeList.Columns.TreeListColumn HasAlertsColumn;
		private ExportTreeListContentsButton exportTreeListContentsButton1;
		private System.Windows.Forms.Button _expandCollapseButton;
		private DevExpress.Utils.ToolTipController _mainToolTipController;

		/// <summary>
		/// Occurs when a node gets selected
		/// </summary>
		public event EventHandler<ContainerEventArgs<TagEntry<TreeNodeType>>> NodeSelected;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		public ChronologicalConnectionsViewer()
		{
			InitializeComponent();
			_treeListNodePerCommandId = new Dictionary<Guid, TreeListNode>();
		}


		/// <summary>
		/// Selects the command node with the commandId specified in the treelist
		/// </summary>
		/// <param name="commandId">The command id.</param>
		public void SelectCommand(Guid commandId)
		{
			// When no node is found for the id, nothing is focused and no event is raised.
			TreeListNode node = _treeListNodePerCommandId.GetValue(commandId);
			if(node!=null)
			{
				// prevent events from node selection
				_suppressEvents = true;
				// The flag is set around this call so that the FocusedNodeChanged handler returns
				// early instead of raising NodeSelected for a selection made in code.
				_elementsTreeList.SetFocusedNode(node);
				// activate events again
				_suppressEvents = false;
			}
		}


		/// <summary>
		/// Binds the data in the gatherer to the viewer
		/// </summary>
		/// <param name="gatherer">The gatherer.</param>
		internal void BindData(GenericInformationGatherer gatherer)
		{
			ArgumentVerifier.CantBeNull(gatherer, "gatherer");
			_informationGatherer = gatherer;
			List<Connection> connections = gatherer.GetAllConnections(true);
			// Node appends are bracketed by BeginUnboundLoad and EndUnboundLoad so the tree is
			// updated once after all nodes are added.
			_elementsTreeList.BeginUnboundLoad();
			_elementsTreeList.OptionsBehavior.EnableFiltering = true;
			foreach(Connection connection in connections)
			{
				AddConnection(connection);
			}
			// The tree starts fully expanded, which matches the button's initial "Collapse all"
			// text and the _nodesExpanded value set next.
			_elementsTreeList.ExpandAll();
			_nodesExpanded = true;
			_elementsTreeList.EndUnboundLoad();
		}


		/// <summary>
		/// Adds a connection element to the tree as first level
		/// </summary>
		/// <param name="connection">Connection.</param>
		private void AddConnection(Connection connection)
		{
			// Stays empty unless the connection is in a DTC transaction, which gives a suffix like
			// " (Enlisted in DTC transaction 'X')" or, when escalated, " (Enlisted in DTC
			// transaction 'X' Escalated. Distributed Transaction Id: 'Y')".
			string connectionTypeNote = string.Empty;
			if(connection.EnlistedInDtcTransaction)
			{
				StringBuilder builder = new StringBuilder();
				builder.AppendFormat(" (Enlisted in DTC transaction '{0}'", connection.DtcTransactionId);
				if(connection.DtcDistributedTransactionId != Guid.Empty)
				{
					builder.AppendFormat(" Escalated. Distributed Transaction Id: '{0}'", connection.DtcDistributedTransactionId.ToString());
				}
				builder.Append(")");
				connectionTypeNote = builder.ToString();
			}
			// The cell array follows the column order: activity, duration, DB time, .NET time,
			// rows read, rows affected, alert image, HasAlerts. A null parent makes this a root
			// node, and its time and row cells start empty.
			TreeListNode connectionParent = _elementsTreeList.AppendNode(
					new object[] { string.Format("Connection #{0}{1}", connection.ConnectionNumber, connectionTypeNote),
									null, null, null, null, null, DetermineAlertImage(connection), connection.Alerts.Any() },
					null, new TagEntry<TreeNodeType>(TreeNodeType.Connection, connection));
			connectionParent.StateImageIndex = (int)IconIndex.Connection;
			
			// add all usage periods as children
			foreach(ConnectionUsagePeriod usagePeriod in _informationGatherer.GetAllUsagePeriodsForConnection(connection, true))
			{
				AddUsagePeriod(connectionParent, usagePeriod);
			}
		}


		/// <summary>
		/// Adds a usage period as child of the parent node.
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="usagePeriod">Usage period.</param>
		private void AddUsagePeriod(TreeListNode parent, ConnectionUsagePeriod usagePeriod)
		{
			// The Open node holds this period's commands and transactions, and the Close node is
			// appended later to the same connection parent as its sibling.
			TreeListNode usagePeriodNode = _elementsTreeList.AppendNode(
					new object[] { "Open", null, null, null, null, null, DetermineAlertImage(usagePeriod), usagePeriod.Alerts.Any() },
					parent, new TagEntry<TreeNodeType>(TreeNodeType.ConnectionOpen, usagePeriod));
			usagePeriodNode.StateImageIndex = (int)IconIndex.ConnectionOpen;

			// add all commands and transactions to the parent
			List<ModelBase> activities = new List<ModelBase>();
			// add commands
			activities.AddRange(_informationGatherer.GetAllCommandsForUsagePeriod(usagePeriod, true).Cast<ModelBase>());
			// add transactions
			activities.AddRange(_informationGatherer.GetAllTransactionsForUsagePeriod(usagePeriod, true).Cast<ModelBase>());
			// sort these elements
			activities.Sort(SortAlgorithm.ShellSort, SortDirection.Ascending, (a, b) => a.SequenceId.CompareTo(b.SequenceId));

			// add the elements in this order
			TreeListNode currentTransactionParent = null;
			// Commands and transactions are merged and sorted by SequenceId. For example, T1 (seq
			// 1), C1 (seq 2, in T1), C2 (seq 3, no transaction) gives a Begin node under Open, C1
			// under that Begin node, then T1's end node under Open and C2 under Open.
			Transaction currentTransaction = null;
			foreach(ModelBase activity in activities)
			{
				switch(activity.ElementType)
				{
					case ModelElementType.Command:
						// A null transaction from GetTransaction means the command runs outside a
						// transaction. If one was open, its end node is written first and later
						// commands go back under the Open node.
						Command c = ((Command)activity);
						Transaction t = _informationGatherer.GetTransaction(c);
						// As in the two cases below, the end node is appended to the Open node,
						// after the begin node if there is one.
						if(t == null && currentTransaction != null)
						{
							// end of transaction
							AddTransactionEndNode(usagePeriodNode, currentTransaction);
							currentTransactionParent = null;
						}
						currentTransaction = t;
						// Commands go under the current Begin node when one exists, otherwise
						// directly under the Open node.
						AddCommandNode((currentTransactionParent == null ? usagePeriodNode : currentTransactionParent), c);
						break;
					case ModelElementType.Transaction:
						Transaction newTransaction = ((Transaction)activity);
						// A new transaction arriving while another is current closes the current
						// one first, so its end node comes before the new Begin node.
						if(currentTransaction != null && currentTransaction != newTransaction)
						{
							// end current transaction. most likely a rollback inside a transaction scope.
							AddTransactionEndNode(usagePeriodNode, currentTransaction);
						}
						// begin new transaction as current transaction
						currentTransaction = newTransaction;
						// add a new begin transaction node as parent
						currentTransactionParent = AddTransactionBeginNode(usagePeriodNode, newTransaction);
						break;
				}
			}
			// if there's a current transaction append an end node
			if(currentTransaction != null)
			{
				// A transaction still open after the last activity gets its end node here, before
				// the Close node is appended.
				AddTransactionEndNode(usagePeriodNode, currentTransaction);
				currentTransaction = null;
				currentTransactionParent = null;
			}

			// The Close node's Duration cell holds the period's duration, and its alert cell and
			// HasAlerts flag show no alert. GuiUtils then fills the time cells of the parent from
			// it.
			TreeListNode closeNode = _elementsTreeList.AppendNode(
					new object[] { "Close", usagePeriod.DurationInMS, null, null, null, null, 
								   _treeIcons.Images[(int)IconIndex.TransparentIcon], false },
					parent, new TagEntry<TreeNodeType>(TreeNodeType.ConnectionClose, usagePeriod));
			closeNode.StateImageIndex = (int)IconIndex.ConnectionClose;
			// update the total db time cells
			GuiUtils.UpdateConnectionCloseParentTimeCells(closeNode, usagePeriod, DurationColumn);
		}


		/// <summary>
		/// Adds the begin transaction node with the specified parent and transaction.
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="transaction">Transaction.</param>
		private TreeListNode AddTransactionBeginNode(TreeListNode parent, Transaction transaction)
		{
			// Returning null leaves the caller's transaction parent null, so following commands
			// are placed under the Open node.
			if(parent == null || transaction == null)
			{
				return null;
			}
			// The caption shows the transaction's isolation level in parentheses. The node becomes
			// the parent for the transaction's commands.
			TreeListNode transactionBeginNodeResult = _elementsTreeList.AppendNode(
					new object[] { string.Format("Begin Transaction ({0})", transaction.LevelOfIsolation.ToString()),
									null, null, null, null, null, DetermineAlertImage(transaction), transaction.Alerts.Any() },
					parent, new TagEntry<TreeNodeType>(TreeNodeType.TransactionBegin, transaction));
			transactionBeginNodeResult.StateImageIndex = (int)IconIndex.TransactionBegin;
			return transactionBeginNodeResult;
		}


		/// <summary>
		/// Add a command to the treelist as child of the specified parent
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="command">Command.</param>
		private void AddCommandNode(TreeListNode parent, Command command)
		{
			// Negative counts and durations are shown as empty cells instead of numbers. Boxing to
			// object lets both branches of each conditional share a type.
			object rowsRead = command.RowsRead < 0 ? null : (object)command.RowsRead;
			object rowsAffected = command.RowsAffected < 0 ? null : (object)command.RowsAffected;
			object executionDuration = command.ExecutionDurationInMS < 0 ? null : (object)command.ExecutionDurationInMS;
			object dataReaderDuration = command.DataReaderReadDurationInMS < 0 ? null : (object)command.DataReaderReadDurationInMS;
			
			// The execution duration goes into the DB time column and the data reader read
			// duration into the .NET time column, and the duration cell stays empty. After the
			// node is added, GuiUtils updates the time totals of the parents from this command.
			TreeListNode commandNode = _elementsTreeList.AppendNode(
				new object[] { 
					SharedUtils.OptimizeSQLForGridDisplay(command.CommandText), null, 
					executionDuration, dataReaderDuration, rowsRead, rowsAffected, 
					DetermineAlertImage(command), command.Alerts.Any() },
				parent, new TagEntry<TreeNodeType>(TreeNodeType.Command, command));
			commandNode.StateImageIndex = (int)IconIndex.Query;
			// store this node so it can be looked up with the id
			_treeListNodePerCommandId[command.CommandId] = commandNode;
			// update the total db time cells
			GuiUtils.UpdateCommandParentTimeCells(commandNode, command, DBTotalTimeColumn, NETTotalTimeColumn);
		}


		/// <summary>
		/// Adds the transaction end node, being a commit or rollback node
		/// </summary>
		/// <param name="currentTransactionParent">Current transaction parent.</param>
		/// <param name="transaction">Transaction.</param>
		private void AddTransactionEndNode(TreeListNode currentTransactionParent, Transaction transaction)
		{
			// With a null parent or transaction, no end node is added.
			if(currentTransactionParent == null || transaction == null)
			{
				return;
			}
			// The caption is the EndAction name and the Duration cell holds the transaction's
			// elapsed time. Commit gets the commit icon, and every other end action gets the
			// rollback icon.
			_elementsTreeList.AppendNode(
					new object[] { transaction.EndAction.ToString(), transaction.ElapsedTimeMS, 
							null, null, null, null, _treeIcons.Images[(int)IconIndex.TransparentIcon], false },
					currentTransactionParent, new TagEntry<TreeNodeType>(TreeNodeType.TransactionEnd, transaction))
						.StateImageIndex = (int)(transaction.EndAction == TransactionEndAction.Commit ? IconIndex.TransactionCommit : IconIndex.TransactionRollback);
		}


		/// <summary>
		/// Detemines the alert image to display in the alert cell, given the passed in element.
		/// </summary>
		/// <param name="element">The element to inspect, to assign the Alert image to.</param>
		/// <returns></returns>
		private Image DetermineAlertImage(ModelBase element)
		{
			// Alerts take priority over exceptions, and the transparent icon is the fallback, so
			// every row gets an image in the Alert cell.
			Image toReturn = _treeIcons.Images[(int)IconIndex.TransparentIcon];
			if(element.Alerts.Any())
			{
				toReturn = _treeIcons.Images[(int)IconIndex.Alert];
			}
			else
			{
				if(element.HasExceptions)
				{
					toReturn = _treeIcons.Images[(int)IconIndex.ExceptionIcon];
				}
			}
			return toReturn;
		}


		/// <summary>
		/// Handles the node cell draw operation
		/// </summary>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
		private void HandleNodeCellDraw(CustomDrawNodeCellEventArgs e)
		{
			// Nodes without a TagEntry tag keep the tree list's default drawing.
			TagEntry<TreeNodeType> tagEntry = e.Node.Tag as TagEntry<TreeNodeType>;
			if(tagEntry == null)
			{
				return;
			}
			// Only command nodes are custom drawn, and GuiUtils reports whether it drew the cell.
			// All other node kinds leave Handled false and use default drawing.
			bool handled = false;
			switch(tagEntry.NodeTypeSpecification)
			{
				case TreeNodeType.Command:
					handled = GuiUtils.DrawCommandNodeText(e, tagEntry);
					break;
				default:
					// do nop
					break;
			}
			// set custom drawing is done
			e.Handled = handled;
		}


		/// <summary>
		/// Handles the expand/collapse functionality of the nodes in this control
		/// </summary>
		private void HandleExpandCollapseAll()
		{
			// The state is passed before it is flipped, so the helper acts on the current expanded
			// or collapsed state.
			GuiUtils.PerformExpandCollapseAll(_elementsTreeList, _nodesExpanded, _expandCollapseButton);
			_nodesExpanded = !_nodesExpanded;
		}


		/// <summary>
		/// Handles the FocusedNodeChanged event of the _elementsTreeList control. This will raise our own NodeSelected event when not suppressed, so we
		/// can pass this event up
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.FocusedNodeChangedEventArgs"/> instance containing the event data.</param>
		private void _elementsTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if(_suppressEvents)
			{
				return;
			}
			// A node whose tag is not a TagEntry raises the event with a null payload.
			NodeSelected.RaiseEvent(this, new ContainerEventArgs<TagEntry<TreeNodeType>>(e.Node.Tag as TagEntry<TreeNodeType>));
		}


		/// <summary>
		/// Handles the CustomDrawNodeCell event of the _elementsTreeList control. We handle the Activity column custom drawing here
		/// to be able to show the query optimized text.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
		private void _elementsTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// This depends on the activity column staying at visible position 0, which its
			// AllowMove false setting keeps.
			if(e.Column.VisibleIndex != 0)
			{
				// not the activity column, we only need to handle custom drawing for the activity column (which is at position 0)
				return;
			}
			HandleNodeCellDraw(e);
		}


		/// <summary>
		/// Handles the CheckedChanged event of the _onlyNodesWithAlertsCheckBox control. This will toggle the filter toggle on the tree list.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _onlyNodesWithAlertsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// After the filter changes, the tree gets focus back and the focused node, if any, is
			// scrolled into view.
			GuiUtils.FilterTreeListOnAlerts(_elementsTreeList, _onlyNodesWithAlertsCheckBox.Checked);
			_elementsTreeList.Focus();
			if(_elementsTreeList.FocusedNode != null)
			{
				_elementsTreeList.MakeNodeVisible(_elementsTreeList.FocusedNode);
			}
		}


		private void _expandCollapseButton_Click(object sender, EventArgs e)
		{
			HandleExpandCollapseAll();
		}


		/// <summary>
		/// Handles the GetActiveObjectInfo event of the _mainToolTipController control. This will show tooltips for queries if the mouse is over
		/// a query node.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs"/> instance containing the event data.</param>
		private void _mainToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// Tooltips are produced only for the tree list, based on its Alert column.
			if(e.SelectedControl==_elementsTreeList)
			{
				GuiUtils.ProduceToolTipHoverTextForAlerts(_elementsTreeList, e, AlertColumn);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing the components container also releases the image list and tooltip
			// controller created on it.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// The column order here must match the eight-cell arrays built by the Add methods, and the
		/// image key order must match IconIndex. HasAlertsColumn is never made visible; it only
		/// holds the flag used to filter on alerts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChronologicalConnectionsViewer));
			this._elementsTreeList = new DevExpress.XtraTreeList.TreeList();
			this.ChronologicalActivityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.DurationColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.DBTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NETTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsReadColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsAffectedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.AlertColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._generalPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.HasAlertsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._treeIcons = new System.Windows.Forms.ImageList(this.components);
			this._mainToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._expandCollapseButton = new System.Windows.Forms.Button();
			this.exportTreeListContentsButton1 = new ExportTreeListContentsButton();
			this._onlyNodesWithAlertsCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this._elementsTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._generalPictureEdit)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _elementsTreeList
			// 
			this._elementsTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
			this._elementsTreeList.Appearance.EvenRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this._elementsTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
			this._elementsTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this._elementsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this._elementsTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this._elementsTreeList.Appearance.HorzLine.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._elementsTreeList.Appearance.OddRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.Gainsboro;
			this._elementsTreeList.Appearance.VertLine.Options.UseBackColor = true;
			this._elementsTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._elementsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.ChronologicalActivityColumn,
				this.DurationColumn,
				this.DBTotalTimeColumn,
				this.NETTotalTimeColumn,
				this.NumberOfRowsReadColumn,
				this.NumberOfRowsAffectedColumn,
				this.AlertColumn,
				this.HasAlertsColumn});
			this._elementsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._elementsTreeList.Location = new System.Drawing.Point(0, 0);
			this._elementsTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._elementsTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
			this._elementsTreeList.LookAndFeel.UseWindowsXPTheme = true;
			this._elementsTreeList.Name = "_elementsTreeList";
			this._elementsTreeList.OptionsBehavior.Editable = false;
			this._elementsTreeList.OptionsBehavior.EnableFiltering = true;
			this._elementsTreeList.OptionsBehavior.PopulateServiceColumns = true;
			this._elementsTreeList.OptionsBehavior.UseTabKey = true;
			this._elementsTreeList.OptionsView.ShowVertLines = false;
			this._elementsTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this._generalPictureEdit});
			this._elementsTreeList.Size = new System.Drawing.Size(679, 272);
			this._elementsTreeList.StateImageList = this._treeIcons;
			this._elementsTreeList.TabIndex = 1;
			this._elementsTreeList.ToolTipController = this._mainToolTipController;
			this._elementsTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this._elementsTreeList_FocusedNodeChanged);
			this._elementsTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this._elementsTreeList_CustomDrawNodeCell);
			// 
			// ChronologicalActivityColumn
			// 
			this.ChronologicalActivityColumn.AppearanceCell.Options.UseBorderColor = true;
			this.ChronologicalActivityColumn.AppearanceCell.Options.UseTextOptions = true;
			this.ChronologicalActivityColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.ChronologicalActivityColumn.Caption = "Chronological Database Activity";
			this.ChronologicalActivityColumn.FieldName = "Activity";
			this.ChronologicalActivityColumn.MinWidth = 33;
			this.ChronologicalActivityColumn.Name = "ChronologicalActivityColumn";
			this.ChronologicalActivityColumn.OptionsColumn.AllowEdit = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowFocus = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowMove = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowSort = false;
			this.ChronologicalActivityColumn.Visible = true;
			this.ChronologicalActivityColumn.VisibleIndex = 0;
			this.ChronologicalActivityColumn.Width = 193;
			// 
			// DurationColumn
			// 
			this.DurationColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DurationColumn.AppearanceCell.Options.UseBackColor = true;
			this.DurationColumn.Caption = "Duration (ms)";
			this.DurationColumn.FieldName = "Duration (ms)";
			this.DurationColumn.Format.FormatString = "N2";
			this.DurationColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.DurationColumn.Name = "DurationColumn";
			this.DurationColumn.OptionsColumn.AllowEdit = false;
			this.DurationColumn.OptionsColumn.AllowFocus = false;
			this.DurationColumn.OptionsColumn.AllowMove = false;
			this.DurationColumn.OptionsColumn.AllowSort = false;
			this.DurationColumn.OptionsColumn.FixedWidth = true;
			this.DurationColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.DurationColumn.Visible = true;
			this.DurationColumn.VisibleIndex = 1;
			this.DurationColumn.Width = 85;
			// 
			// DBTotalTimeColumn
			// 
			this.DBTotalTimeColumn.Caption = "DB time (ms)";
			this.DBTotalTimeColumn.FieldName = "DB total time (ms)";
			this.DBTotalTimeColumn.Format.FormatString = "N2";
			this.DBTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.DBTotalTimeColumn.Name = "DBTotalTimeColumn";
			this.DBTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.DBTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.DBTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.DBTotalTimeColumn.Visible = true;
			this.DBTotalTimeColumn.VisibleIndex = 2;
			this.DBTotalTimeColumn.Width = 85;
			// 
			// NETTotalTimeColumn
			// 
			this.NETTotalTimeColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NETTotalTimeColumn.AppearanceCell.Options.UseBackColor = true;
			this.NETTotalTimeColumn.Caption = ".NET time (ms)";
			this.NETTotalTimeColumn.FieldName = ".NET total time (ms)";
			this.NETTotalTimeColumn.Format.FormatString = "N2";
			this.NETTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.NETTotalTimeColumn.Name = "NETTotalTimeColumn";
			this.NETTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.NETTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.NETTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NETTotalTimeColumn.Visible = true;
			this.NETTotalTimeColumn.VisibleIndex = 3;
			this.NETTotalTimeColumn.Width = 85;
			// 
			// NumberOfRowsReadColumn
			// 
			this.NumberOfRowsReadColumn.Caption = "# rows read";
			this.NumberOfRowsReadColumn.FieldName = "No. of rows read";
			this.NumberOfRowsReadColumn.Name = "NumberOfRowsReadColumn";
			this.NumberOfRowsReadColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowMove = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsReadColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsReadColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NumberOfRowsReadColumn.Visible = true;
			this.NumberOfRowsReadColumn.VisibleIndex = 4;
			this.NumberOfRowsReadColumn.Width = 74;
			// 
			// NumberOfRowsAffectedColumn
			// 
			this.NumberOfRowsAffectedColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NumberOfRowsAffectedColumn.AppearanceCell.Options.UseBackColor = true;
			this.NumberOfRowsAffectedColumn.Caption = "# rows affected";
			this.NumberOfRowsAffectedColumn.FieldName = "No. of rows affected";
			this.NumberOfRowsAffectedColumn.Name = "NumberOfRowsAffectedColumn";
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsAffectedColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NumberOfRowsAffectedColumn.Visible = true;
			this.NumberOfRowsAffectedColumn.VisibleIndex = 5;
			this.NumberOfRowsAffectedColumn.Width = 97;
			// 
			// AlertColumn
			// 
			this.AlertColumn.Caption = "Alert";
			this.AlertColumn.ColumnEdit = this._generalPictureEdit;
			this.AlertColumn.FieldName = "Alert";
			this.AlertColumn.Name = "AlertColumn";
			this.AlertColumn.OptionsColumn.AllowEdit = false;
			this.AlertColumn.OptionsColumn.AllowFocus = false;
			this.AlertColumn.OptionsColumn.AllowMove = false;
			this.AlertColumn.OptionsColumn.AllowSort = false;
			this.AlertColumn.OptionsColumn.FixedWidth = true;
			this.AlertColumn.Visible = true;
			this.AlertColumn.VisibleIndex = 6;
			this.AlertColumn.Width = 45;
			// 
			// _generalPictureEdit
			// 
			this._generalPictureEdit.Name = "_generalPictureEdit";
			// 
			// HasAlertsColumn
			// 
			this.HasAlertsColumn.Caption = "HasAlerts";
			this.HasAlertsColumn.FieldName = "HasAlerts";
			this.HasAlertsColumn.Name = "HasAlertsColumn";
			this.HasAlertsColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
			// 
			// _treeIcons
			// 
			this._treeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_treeIcons.ImageStream")));
			this._treeIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._treeIcons.Images.SetKeyName(0, "StoredProcIcon_Profiler.png");
			this._treeIcons.Images.SetKeyName(1, "ConnectionIcon.png");
			this._treeIcons.Images.SetKeyName(2, "ConnectionOpenIcon.png");
			this._treeIcons.Images.SetKeyName(3, "ConnectionCloseIcon.png");
			this._treeIcons.Images.SetKeyName(4, "TransactionIcon.png");
			this._treeIcons.Images.SetKeyName(5, "CommitIcon.png");
			this._treeIcons.Images.SetKeyName(6, "RollbackIcon.png");
			this._treeIcons.Images.SetKeyName(7, "AlertIcon.png");
			this._treeIcons.Images.SetKeyName(8, "TransparentIcon.png");
			this._treeIcons.Images.SetKeyName(9, "ExceptionIcon.png");
			// 
			// _mainToolTipController
			// 
			this._mainToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this._mainToolTipController_GetActiveObjectInfo);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._expandCollapseButton);
			this.groupBox1.Controls.Add(this.exportTreeListContentsButton1);
			this.groupBox1.Controls.Add(this._onlyNodesWithAlertsCheckBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(679, 43);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "View controls";
			// 
			// _expandCollapseButton
			// 
			this._expandCollapseButton.Location = new System.Drawing.Point(336, 14);
			this._expandCollapseButton.Name = "_expandCollapseButton";
			this._expandCollapseButton.Size = new System.Drawing.Size(88, 23);
			this._expandCollapseButton.TabIndex = 3;
			this._expandCollapseButton.Text = "Collapse all";
			this._expandCollapseButton.UseVisualStyleBackColor = true;
			this._expandCollapseButton.Click += new System.EventHandler(this._expandCollapseButton_Click);
			// 
			// exportTreeListContentsButton1
			// 
			this.exportTreeListContentsButton1.DataContainer = this._elementsTreeList;
			this.exportTreeListContentsButton1.Location = new System.Drawing.Point(192, 14);
			this.exportTreeListContentsButton1.Name = "exportTreeListContentsButton1";
			this.exportTreeListContentsButton1.Size = new System.Drawing.Size(121, 23);
			this.exportTreeListContentsButton1.TabIndex = 1;
			// 
			// _onlyNodesWithAlertsCheckBox
			// 
			this._onlyNodesWithAlertsCheckBox.AutoSize = true;
			this._onlyNodesWithAlertsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._onlyNodesWithAlertsCheckBox.Location = new System.Drawing.Point(6, 18);
			this._onlyNodesWithAlertsCheckBox.Name = "_onlyNodesWithAlertsCheckBox";
			this._onlyNodesWithAlertsCheckBox.Size = new System.Drawing.Size(157, 17);
			this._onlyNodesWithAlertsCheckBox.TabIndex = 0;
			this._onlyNodesWithAlertsCheckBox.Text = "Show only nodes with alerts";
			this._onlyNodesWithAlertsCheckBox.UseVisualStyleBackColor = true;
			this._onlyNodesWithAlertsCheckBox.CheckedChanged += new System.EventHandler(this._onlyNodesWithAlertsCheckBox_CheckedChanged);
			// 
			// ChronologicalConnectionsViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._elementsTreeList);
			this.Controls.Add(this.groupBox1);
			this.Name = "ChronologicalConnectionsViewer";
			this.Size = new System.Drawing.Size(679, 315);
			((System.ComponentModel.ISupportInitialize)(this._elementsTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._generalPictureEdit)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
