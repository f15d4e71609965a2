/*
 * Shows live profiler activity as a tree: each connection is a root node, each usage period adds
 * an Open and a Close node under its connection, each transaction adds a Begin and an End node
 * under the usage period's Open node, and commands are appended under the Open or Begin node that
 * contains them. Four id-to-node dictionaries let the Add methods find parent nodes and skip
 * duplicates, and let the Update methods rewrite existing rows in place. A parent must be added
 * before its children, or the child is dropped. Node additions set a flag that EndBatchUpdate uses
 * to scroll to the last node, and focus changes raise NodeSelected except while SelectCommand
 * moves the focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	public partial class RealTimeConnectionsViewer : UserControl, ISyncableControl
	{
		#region Fields
		/// <summary>
		/// Command id to its node; read by SelectCommand, UpdateCommand and the duplicate check in
		/// AddCommand.
		/// </summary>
		private Dictionary<Guid, TreeListNode> _treeListNodePerCommandId;
		private Dictionary<Guid, TreeListNode> _treeListNodePerConnectionId;
		/// <summary>
		/// Transaction id to (Begin node, End node): commands inside the transaction are appended
		/// under Value1, while UpdateTransaction rewrites Value2.
		/// </summary>
		private Dictionary<Guid, Pair<TreeListNode, TreeListNode>> _treeListNodesPerTransactionId;
		/// <summary>
		/// Usage period id to (Open node, Close node): transactions, and commands outside a
		/// transaction, are appended under Value1, while UpdateConnectionUsagePeriod rewrites
		/// Value2.
		/// </summary>
		private Dictionary<Guid, Pair<TreeListNode, TreeListNode>> _treeListNodesPerConnectionUsagePeriodId;
		/// <summary>
		/// True only while SelectCommand moves the focus, so a selection made in code does not
		/// raise NodeSelected.
		/// </summary>
		private bool _suppressEvents;
		/// <summary>
		/// Set by each Add method that appends a node, and cleared only when EndBatchUpdate
		/// actually scrolls.
		/// </summary>
		private bool _applyScrollSetting;

		/// <summary>
		/// Each value is used as an index into _treeIcons, so the order must match the image order
		/// there: Query is 0, Connection 1, and so on up to ExceptionIcon at 9.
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
		};
		#endregion

		/// <summary>
		/// The argument wraps the focused node's tag, which is null for a node without a TagEntry
		/// tag.
		/// </summary>
		public event EventHandler<ContainerEventArgs<TagEntry<TreeNodeType>>> NodeSelected;

		#region Constructor
		public RealTimeConnectionsViewer()
		{
			InitializeComponent();
			_treeListNodePerCommandId = new Dictionary<Guid, TreeListNode>();
			_treeListNodePerConnectionId = new Dictionary<Guid, TreeListNode>();
			_treeListNodesPerConnectionUsagePeriodId = new Dictionary<Guid, Pair<TreeListNode, TreeListNode>>();
			_treeListNodesPerTransactionId = new Dictionary<Guid, Pair<TreeListNode, TreeListNode>>();
		}
		#endregion

		#region Public UI methods
		public void SelectCommand(Guid commandId)
		{
			// If no node is recorded for the id, nothing is focused.
			TreeListNode nodeToSelect = _treeListNodePerCommandId.GetValue(commandId);
			if(nodeToSelect != null)
			{
				_suppressEvents = true;
				_elementsTreeList.SetFocusedNode(nodeToSelect);
				_suppressEvents = false;
			}
		}
		#endregion

		#region Internal, interfaced methods
		internal void BeginBatchUpdate()
		{
			// Suspends tree refreshes until EndUnboundLoad in EndBatchUpdate.
			_elementsTreeList.BeginUnboundLoad();
			_elementsTreeList.OptionsBehavior.EnableFiltering = false;	// this is done to avoid troubles with custom filtered live objects not being evaluated properly.
		}


		internal void EndBatchUpdate()
		{
			// The scroll runs only when the checkbox is checked; with it unchecked the flag stays
			// set, so checking the box later makes the next batch scroll even without new nodes.
			if(_scrollModeCheckBox.Checked && _applyScrollSetting)
			{
				_elementsTreeList.MoveLast();
				_applyScrollSetting = false;
			}
			_elementsTreeList.EndUnboundLoad();
		}


		internal void AddCommand(Command toAdd)
		{
			if(toAdd == null)
			{
				return;
			}

			TreeListNode containerNode = _treeListNodePerCommandId.GetValue(toAdd.CommandId);
			if(containerNode != null)
			{
				// already exists
				return;
			}

			// A command whose ContainingTransactionId is Guid.Empty goes directly under its usage
			// period's Open node; any other command goes under its transaction's Begin node.
			Pair<TreeListNode, TreeListNode> containerNodes = (toAdd.ContainingTransactionId == Guid.Empty) 
					? _treeListNodesPerConnectionUsagePeriodId.GetValue(toAdd.ContainingUsagePeriodId) 
					: _treeListNodesPerTransactionId.GetValue(toAdd.ContainingTransactionId);
			// if containerNodes == null, it means no transaction or usage period nodes for the command are available yet. .
			TreeListNode parentNode = null;
			if(containerNodes != null)
			{
				parentNode = containerNodes.Value1;
			}
			// With no parent yet, the command is not added or recorded, so a later AddCommand for
			// the same id can still add it.
			if(parentNode == null)
			{
				return;
			}

			// The value array follows column order: Activity, Duration, DB time, .NET time, rows
			// read, rows affected, Alert image, HasAlerts.
			containerNode = _elementsTreeList.AppendNode(ProduceValueArrayForNode(toAdd), parentNode, new TagEntry<TreeNodeType>(TreeNodeType.Command, toAdd));
			containerNode.StateImageIndex = (int)IconIndex.Query;

			_treeListNodePerCommandId[toAdd.CommandId] = containerNode;
			// Expanding the parent makes the new command visible at once.
			parentNode.ExpandAll();
			_applyScrollSetting = true;
		}


		internal void AddConnectionUsagePeriod(ConnectionUsagePeriod toAdd)
		{
			if(toAdd == null)
			{
				return;
			}

			// The connection must already have been added through AddConnection.
			TreeListNode connectionNode = _treeListNodePerConnectionId.GetValue(toAdd.ConnectionId);
			if(connectionNode == null)
			{
				return;
			}

			Pair<TreeListNode, TreeListNode> usagePeriodNodesForConnectionUsagePeriodId = _treeListNodesPerConnectionUsagePeriodId.GetValue(toAdd.UsagePeriodId);
			if(usagePeriodNodesForConnectionUsagePeriodId != null)
			{
				return;
			}

			// The Open node carries only its text and alert cells; the duration goes on the Close
			// node, the one that UpdateConnectionUsagePeriod rewrites.
			TreeListNode connectionOpenNode = _elementsTreeList.AppendNode(new object[] { "Open", null, null, null, null, null, DetermineAlertImage(toAdd), toAdd.Alerts.Any() },
																		   connectionNode, new TagEntry<TreeNodeType>(TreeNodeType.ConnectionOpen, toAdd));
			connectionOpenNode.StateImageIndex = (int)IconIndex.ConnectionOpen;

			TreeListNode connectionCloseNode = _elementsTreeList.AppendNode(ProduceValueArrayForNode(toAdd), connectionNode, 
				new TagEntry<TreeNodeType>(TreeNodeType.ConnectionClose, toAdd));
			connectionCloseNode.StateImageIndex = (int) IconIndex.ConnectionClose;
			// Stored so AddTransaction and AddCommand can find the Open node, and updates can find
			// the Close node.
			_treeListNodesPerConnectionUsagePeriodId[toAdd.UsagePeriodId] = new Pair<TreeListNode, TreeListNode>(connectionOpenNode, connectionCloseNode);

			connectionNode.ExpandAll();
			_applyScrollSetting = true;
		}


		internal void AddTransaction(Transaction toAdd)
		{
			if(toAdd == null)
			{
				return;
			}

			if(_treeListNodesPerTransactionId.GetValue(toAdd.TransactionId) != null)
			{
				// already exists
				return;
			}

			Pair<TreeListNode, TreeListNode> usagePeriodNodesForTransaction = _treeListNodesPerConnectionUsagePeriodId.GetValue(toAdd.ContainingUsagePeriodId);
			if(usagePeriodNodesForTransaction == null)
			{
				return;
			}

			TreeListNode usagePeriodNode = usagePeriodNodesForTransaction.Value1;
			// Begin and End are siblings under the usage period's Open node; the transaction's
			// commands become children of Begin.
			TreeListNode transactionBeginNode = _elementsTreeList.AppendNode(new object[] { string.Format("Begin Transaction ({0})", toAdd.LevelOfIsolation.ToString()), 
																	null, null, null, null, null, DetermineAlertImage(toAdd), toAdd.Alerts.Any() },
																  usagePeriodNode, new TagEntry<TreeNodeType>(TreeNodeType.TransactionBegin, toAdd));
			transactionBeginNode.StateImageIndex = (int)IconIndex.TransactionBegin;

			TreeListNode transactionEndNode = _elementsTreeList.AppendNode(ProduceValueArrayForNode(toAdd), usagePeriodNode, new TagEntry<TreeNodeType>(TreeNodeType.TransactionEnd, toAdd));
			// Any EndAction other than Commit shows the rollback icon.
			transactionEndNode.StateImageIndex = (toAdd.EndAction == TransactionEndAction.Commit) ? (int) IconIndex.TransactionCommit : (int) IconIndex.TransactionRollback;

			_treeListNodesPerTransactionId[toAdd.TransactionId] = new Pair<TreeListNode, TreeListNode>(transactionBeginNode, transactionEndNode);

			usagePeriodNode.ExpandAll();
			_applyScrollSetting = true;
		}


		internal void AddConnection(Connection connection)
		{
			if(connection == null)
			{
				return;
			}

			TreeListNode connectionNode = _treeListNodePerConnectionId.GetValue(connection.ConnectionId);
			if(connectionNode != null)
			{
				// already in
				return;
			}

			// A null parent makes the connection a root node.
			connectionNode = _elementsTreeList.AppendNode(ProduceValueArrayForNode(connection), null, new TagEntry<TreeNodeType>(TreeNodeType.Connection, connection));
			connectionNode.StateImageIndex = (int)IconIndex.Connection;

			_treeListNodePerConnectionId[connection.ConnectionId] = connectionNode;
			_applyScrollSetting = true;
		}


		internal void UpdateConnection(Connection connection)
		{
			if(connection == null)
			{
				return;
			}
			TreeListNode connectionNode = _treeListNodePerConnectionId.GetValue(connection.ConnectionId);
			if(connectionNode == null)
			{
				return;
			}
			// SetNodeValues skips nulls, so the empty columns of a connection row are left
			// untouched.
			this.SetNodeValues(connectionNode, ProduceValueArrayForNode(connection));
		}


		internal void UpdateConnectionUsagePeriod(ConnectionUsagePeriod usagePeriod)
		{
			if(usagePeriod == null)
			{
				return;
			}
			Pair<TreeListNode, TreeListNode> nodesForUsagePeriod = _treeListNodesPerConnectionUsagePeriodId.GetValue(usagePeriod.UsagePeriodId);
			if(nodesForUsagePeriod == null)
			{
				return;
			}
			SetNodeValues(nodesForUsagePeriod.Value2, ProduceValueArrayForNode(usagePeriod));
			GuiUtils.UpdateConnectionCloseParentTimeCells(nodesForUsagePeriod.Value2, usagePeriod, DurationColumn);
		}


		internal void UpdateTransaction(Transaction transaction)
		{
			if(transaction == null)
			{
				return;
			}

			Pair<TreeListNode, TreeListNode> nodesForTransaction = _treeListNodesPerTransactionId.GetValue(transaction.TransactionId);
			if(nodesForTransaction == null)
			{
				return;
			}

			SetNodeValues(nodesForTransaction.Value2, ProduceValueArrayForNode(transaction));
			// The icon is recomputed because EndAction may differ from its value when the node was
			// added.
			nodesForTransaction.Value2.StateImageIndex = (transaction.EndAction == TransactionEndAction.Commit) ? (int)IconIndex.TransactionCommit : (int)IconIndex.TransactionRollback;
		}


		internal void UpdateCommand(Command command)
		{
			if(command == null)
			{
				return;
			}

			TreeListNode commandNode = _treeListNodePerCommandId.GetValue(command.CommandId);
			if(commandNode == null)
			{
				return;
			}

			SetNodeValues(commandNode, ProduceValueArrayForNode(command));
			GuiUtils.UpdateCommandParentTimeCells(commandNode, command, DBTotalTimeColumn, NETTotalTimeColumn);
		}


		/// <summary>
		/// The dictionaries hold no link from a connection to its children, so the given id lists
		/// are the only way the children's entries are removed.
		/// </summary>
		internal void RemoveConnection(Connection toRemove, IEnumerable<Guid> commandIds, IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds)
		{
			if(toRemove == null)
			{
				return;
			}

			TreeListNode nodeToRemove = _treeListNodePerConnectionId.GetValue(toRemove.ConnectionId);
			if(nodeToRemove == null)
			{
				return;
			}

			_treeListNodePerConnectionId.Remove(toRemove.ConnectionId);

			foreach(Guid commandId in commandIds)
			{
				_treeListNodePerCommandId.Remove(commandId);
			}
			foreach(Guid transactionId in transactionIds)
			{
				_treeListNodesPerTransactionId.Remove(transactionId);
			}
			foreach(Guid usagePeriodId in usagePeriodIds)
			{
				_treeListNodesPerConnectionUsagePeriodId.Remove(usagePeriodId);
			}
			// Clearing the focus raises no NodeSelected, since the focus handler ignores a null
			// node.
			_elementsTreeList.FocusedNode = null;
			_elementsTreeList.DeleteNode(nodeToRemove);
		}
		#endregion


		#region Class Overrides
		protected override void OnLoad(EventArgs e)
		{
			UserPreferences preferences = CoreStateSingleton.GetInstance().Preferences;
			if(preferences == null)
			{
				return;
			}
			// The checkbox starts from the stored preference.
			_scrollModeCheckBox.Checked = preferences.ScrollViewToLastNode;
			base.OnLoad(e);
		}
		#endregion


		#region Private UI methods
		private object[] ProduceValueArrayForNode(Connection source)
		{
			// For example, connection 3 enlisted in DTC transaction 'T' and escalated shows
			// "Connection #3 (Enlisted in DTC transaction 'T' Escalated. Distributed Transaction
			// Id: '...')"; unescalated, the Escalated part is omitted.
			string dtcInfo = string.Empty;
			if(source.EnlistedInDtcTransaction)
			{
				StringBuilder dtcInfoBuilder = new StringBuilder();
				dtcInfoBuilder.AppendFormat(" (Enlisted in DTC transaction '{0}'", source.DtcTransactionId);
				if(source.DtcDistributedTransactionId != Guid.Empty)
				{
					dtcInfoBuilder.AppendFormat(" Escalated. Distributed Transaction Id: '{0}'", source.DtcDistributedTransactionId.ToString());
				}
				dtcInfoBuilder.Append(")");
				dtcInfo = dtcInfoBuilder.ToString();
			}

			return new object[] { string.Format("Connection #{0}{1}", source.ConnectionNumber, dtcInfo), 
									null, null, null, null, null, DetermineAlertImage(source), source.Alerts.Any() };
		}


		private object[] ProduceValueArrayForNode(Transaction source)
		{
			// Row for the transaction's End node: the Activity cell shows the EndAction name and
			// the Duration cell shows ElapsedTimeMS.
			return new object[] { source.EndAction.ToString(), source.ElapsedTimeMS, null, null, null, null, DetermineAlertImage(source), source.Alerts.Any() };
		}


		private object[] ProduceValueArrayForNode(ConnectionUsagePeriod source)
		{
			// Row for the usage period's Close node, with its duration in the Duration column.
			return new object[] { "Close", source.DurationInMS, null, null, null, null, DetermineAlertImage(source), source.Alerts.Any() };
		}


		private object[] ProduceValueArrayForNode(Command source)
		{
			// A negative value becomes null, so the cell stays empty; for example RowsRead of -1
			// shows nothing, and on update SetNodeValues keeps the cell's earlier value.
			object rowsRead = (source.RowsRead < 0) ? null : (object) source.RowsRead;
			object rowsAffected = (source.RowsAffected < 0) ? null : (object) source.RowsAffected;
			object executeResultDuration = (source.ExecutionDurationInMS < 0) ? null : (object) source.ExecutionDurationInMS;
			object dataReaderReadDuration = (source.DataReaderReadDurationInMS < 0) ? null : (object) source.DataReaderReadDurationInMS;

			// Commands have no Duration value; their times go in the DB and .NET columns.
			return new object[] { SharedUtils.OptimizeSQLForGridDisplay(source.CommandText),	// Activity column
									null, // Duration column
									executeResultDuration,	// DB total time column
									dataReaderReadDuration,	// .NET total time column
									rowsRead,	// No. of rows read
									rowsAffected,	// No. of rows affected
									DetermineAlertImage(source), source.Alerts.Any()	// Alert & Has Alerts column
								};
		}


		/// <summary>
		/// Alerts take precedence over exceptions: an element with both shows the alert icon, and
		/// one with neither gets the transparent icon.
		/// </summary>
		private Image DetermineAlertImage(ModelBase element)
		{
			Image toReturn = _treeIcons.Images[(int)IconIndex.TransparentIcon];
			if(element.Alerts.Any())
			{
				toReturn = _treeIcons.Images[(int) IconIndex.Alert];
			}
			else
			{
				if(element.HasExceptions)
				{
					toReturn = _treeIcons.Images[(int) IconIndex.ExceptionIcon];
				}
			}
			return toReturn;
		}
		

		/// <summary>
		/// A node whose TreeList is null is no longer in the tree, so nothing is set; null entries
		/// are skipped, so this method never clears a cell.
		/// </summary>
		private void SetNodeValues(TreeListNode nodeToUpdate, object[] values)
		{
			if(nodeToUpdate == null || nodeToUpdate.TreeList == null)
			{
				return;
			}
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] != null)
				{
					nodeToUpdate.SetValue(i, values[i]);
				}
			}
		}


		/// <summary>
		/// Only Command nodes get custom text drawing; for other nodes Handled stays false and the
		/// tree draws the cell itself.
		/// </summary>
		private void HandleNodeCellDraw(CustomDrawNodeCellEventArgs e)
		{
			TagEntry<TreeNodeType> nodeTag = e.Node.Tag as TagEntry<TreeNodeType>;
			if(nodeTag == null)
			{
				return;
			}
			bool result = false;
			TreeNodeType typeSpecifier = nodeTag.NodeTypeSpecification;
			// Only the query node is coloured at the first column
			if(typeSpecifier == TreeNodeType.Command)
			{
				result = GuiUtils.DrawCommandNodeText(e, nodeTag);
			}

			e.Handled = result;
		}
		#endregion


		#region Event handlers
		private void _elementsTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if(_suppressEvents || e.Node == null)
			{
				return;
			}

			// A node whose tag is not a TagEntry still raises the event, with null content.
			this.NodeSelected.RaiseEvent(this, new ContainerEventArgs<TagEntry<TreeNodeType>>(e.Node.Tag as TagEntry<TreeNodeType>));
		}


		private void _elementsTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// Custom drawing applies only to the first visible column, the activity text.
			if(e.Column.VisibleIndex != 0)
			{
				return;
			}
			HandleNodeCellDraw(e);
		}

		private void _mainToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if(e.SelectedControl == _elementsTreeList)
			{
				// Hover text for alerts is produced only for the tree list, using the Alert
				// column.
				GuiUtils.ProduceToolTipHoverTextForAlerts(_elementsTreeList, e, this.AlertColumn);
			}
		}
		#endregion
	}
}
