using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Control which presents all queries in one IfxSessionBase by their context of time.
	/// </summary>
	/// \ingroup QFB_Controls
	public partial class QueriesInContextViewer : System.Windows.Forms.UserControl, BRINENOR.Tools.OrmProfiler.Client.Interfaces.ISyncableControl
	{
		public event EventHandler<ContainerEventArgs<TagEntry<TreeNodeType>>> NodeSelected;

		private Dictionary<Guid, TreeListNode> _treeListNodePerCommandId;		// used for setting the selection in a control by a command id
		private bool _suppressEvents;
		private bool _nodesExpanded;
		/// <summary>
		/// Stays Guid.Empty until BindData sees a command.
		/// </summary>
		private Guid _firstCommandIdInTree;


		/// <summary>
		/// CTor
		/// </summary>
		public QueriesInContextViewer()
		{
			InitializeComponent();
			_treeListNodePerCommandId = new Dictionary<Guid, TreeListNode>();
			_firstCommandIdInTree = Guid.Empty;
		}


		/// <summary>
		/// Selects the tree list item holding the command with the Id specified
		/// </summary>
		/// <param name="commandId">Id of command.</param>
		public void SelectCommand(Guid commandId)
		{
			// see if the node with this id is in our bag
			var selectedNode = _treeListNodePerCommandId.GetValue(commandId);
			if(selectedNode == null)
			{
				// node is not in this tree
				return;
			}

			// Stops a programmatic focus change from raising NodeSelected back to the caller that
			// asked for it.
			_suppressEvents = true;
			_callStackTreeList.SetFocusedNode(selectedNode);
			_suppressEvents = false;
		}


		/// <summary>
		/// Binds the data of the gatherer object to the UI.
		/// </summary>
		/// <param name="gatherer">The gatherer holding the data to show.</param>
		internal void BindData(GenericInformationGatherer gatherer)
		{
			ArgumentVerifier.CantBeNull(gatherer, "gatherer");
			List<Command> allCommands = gatherer.GetAllCommands(true);
			// All nodes are added between BeginUnboundLoad and EndUnboundLoad, so the tree is
			// built in one batch.
			_callStackTreeList.BeginUnboundLoad();

			Dictionary<string, TreeListNode> nodesInTreeLookup = new Dictionary<string, TreeListNode>();
			Dictionary<string, CallStackFrameStatBucket> frameStatBuckets = new Dictionary<string, CallStackFrameStatBucket>();
			// Remembers the first command so that SelectFirstQuery can focus it later.
			bool first = true;
			foreach(Command toAdd in allCommands)
			{
				if(first)
				{
					_firstCommandIdInTree = toAdd.CommandId;
					first = false;
				}
				this.AddCommandWithCallStack(toAdd, nodesInTreeLookup, frameStatBuckets);
			}

			_callStackTreeList.ExpandAll();
			// Matches ExpandAll, so the first click on the toggle collapses; the button starts as
			// "Collapse all".
			_nodesExpanded = true;
			_callStackTreeList.EndUnboundLoad();
		}


		/// <summary>
		/// Selects the first query of this control
		/// </summary>
		internal void SelectFirstQuery()
		{
			if(_callStackTreeList.Nodes.Count > 0)
			{
				// Falls back to the first root node if the first command has no node.
				TreeListNode nodeToSelect = _treeListNodePerCommandId.GetValue(_firstCommandIdInTree);
				if(nodeToSelect == null)
				{
					nodeToSelect = _callStackTreeList.Nodes[0];
				}
				_callStackTreeList.SetFocusedNode(nodeToSelect);
				// Scrolls back to the top of the tree, whichever node got focus.
				_callStackTreeList.MakeNodeVisible(_callStackTreeList.Nodes[0]);
			}
		}


		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Resize"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The first column is refit to its content on every resize.
			this.SetBestFit();
		}


		/// <summary>
		/// Adds the command with call stack.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <param name="nodeLookup">The node lookup.</param>
		private void AddCommandWithCallStack(Command command, Dictionary<string, TreeListNode> nodeLookup, Dictionary<string, CallStackFrameStatBucket> frameStatBuckets)
		{
			CallStack callStack = command.GetExecCallTrace().TrimUnwantedCalls();
			string hashForNodes = string.Empty;
			CallStackFrame callingFrame = null;
			CallStackFrame calledFrame = null;
			TreeListNode topLevelNode = null;
			TreeListNode previousNode = null;
			// Walks from the last frame to index 0, so the last frame becomes the root and frame 0
			// the deepest node; the command is hung under frame 0. An empty stack skips the loop
			// and leaves the command as a root node.
			for(int i = callStack.Count - 1; i >= 0; i--)
			{
				// We've got to add the tree list node, lookup per stack frame. This means: per each unique stack frame, we
				// have to add the frame to the treelist (if not present) and add the previous frame (the callee) to the frame
				// so the 'Callees' collection is correct.

				callingFrame = calledFrame;
				calledFrame = callStack[i];

				// create a hash for the calledFrame, based on the signature & Method name
				hashForNodes = string.Format("{0}|{1}.{2}({3})", hashForNodes,
					calledFrame.DeclaringTypeName.GetHashCode(), 
					calledFrame.MethodName.GetHashCode(),
					calledFrame.Signature.GetHashCode());

				// This is null on the first pass, so the outermost frame is appended at root
				// level.
				previousNode = topLevelNode;
				CallStackFrameStatBucket currentBucket = null;
				topLevelNode = nodeLookup.GetValue(hashForNodes);
				if(topLevelNode == null)
				{
					currentBucket = new CallStackFrameStatBucket(calledFrame);
					// Cell order follows the column order: call stack, DB time, .NET time, rows
					// read, rows affected, alert. Frame nodes leave the numeric cells empty.
					topLevelNode = _callStackTreeList.AppendNode(
										new object[] { calledFrame.MethodName, null, null, null, null, _treeIcons.Images[(int)QueriesInContextViewer.IconIndex.TransparentIcon] },
										previousNode,
										// no ReSharper, this does not have to be (object), it will take the param[] one. If you pass null and cast it to
										// this type the problem would be between the compiler ears.
										new TagEntry<TreeNodeType>(TreeNodeType.CallStackFrameStatBucket, currentBucket));
					topLevelNode.StateImageIndex = (int)QueriesInContextViewer.IconIndex.MethodCall;
					nodeLookup.Add(hashForNodes, topLevelNode);
					frameStatBuckets.Add(hashForNodes, currentBucket);
				}
				else
				{
					// Every node in nodeLookup was created above with a bucket tag, so this cast
					// holds.
					currentBucket = (CallStackFrameStatBucket)((TagEntry<TreeNodeType>)topLevelNode.Tag).RepresentedObject;
				}

				// callingFrame is the frame one level up; it is null for the root frame.
				currentBucket.AddCallingFrame(callingFrame);
			}

			// convert the numeric values to null, when they're < 0, so the cell is empty
			var nrOfRowsRead = (command.RowsRead < 0) ? null : (object)command.RowsRead;
			var nrOfRowsAffected = (command.RowsAffected < 0) ? null : (object)command.RowsAffected;
			var executionDurationInMS = (command.ExecutionDurationInMS < 0) ? null : (object)command.ExecutionDurationInMS;
			var dataReaderDurationInMS = (command.DataReaderReadDurationInMS < 0) ? null : (object)command.DataReaderReadDurationInMS;

			TreeListNode commandNode = _callStackTreeList.AppendNode(
										new object[] { command.CommandText, executionDurationInMS, dataReaderDurationInMS, nrOfRowsRead, nrOfRowsAffected, DetermineAlertImage(command) },
										topLevelNode,
										// no ReSharper, this does not have to be (object), it will take the param[] one. If you pass null and cast it to
										// this type the problem would be between the compiler ears.
										new TagEntry<TreeNodeType>(TreeNodeType.Command, command));
			commandNode.StateImageIndex = (int)QueriesInContextViewer.IconIndex.Query;
			// The indexer is used, not Add, so a repeated command id keeps its latest node instead
			// of throwing.
			_treeListNodePerCommandId[command.CommandId] = commandNode;

			GuiUtils.UpdateCommandParentTimeCells(commandNode, command, this.DBTotalTimeColumn, this.NETTotalTimeColumn);
			// Marks every ancestor frame with the alert icon, for alerts and for exceptions alike.
			if(command.Alerts.Any() || command.HasExceptions)
			{
				this.SetAlertCallStackFrameIcons(commandNode);
			}
		}


		/// <summary>
		/// Sets the alert call stack frame icons.
		/// </summary>
		/// <param name="commandNode">The command node.</param>
		private void SetAlertCallStackFrameIcons(TreeListNode commandNode)
		{
			if(commandNode == null)
			{
				return;
			}

			TreeListNode currentParent = commandNode.ParentNode;
			while(currentParent != null)
			{
				currentParent.StateImageIndex = (int)IconIndex.MethodCallAlert;
				currentParent = currentParent.ParentNode;
			}
		}


		/// <summary>
		/// Handles the node cell draw.
		/// </summary>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
		private void HandleNodeCellDraw(CustomDrawNodeCellEventArgs e)
		{
			TagEntry<TreeNodeType> tag = e.Node.Tag as TagEntry<TreeNodeType>;
			if(tag == null)
			{
				return;
			}

			bool handled = false;
			switch(tag.NodeTypeSpecification)
			{
				case TreeNodeType.CallStackFrameStatBucket:
					handled = GuiUtils.DrawCallStackFrameNodeText(e, tag);
					break;
				case TreeNodeType.Command:
					handled = GuiUtils.DrawCommandNodeText(e, tag);
					break;
			}
			e.Handled = handled;
		}

		
		/// <summary>
		/// Determines the alert image.
		/// </summary>
		/// <param name="element">The element containing the alerts.</param>
		/// <returns>image to use with the element.</returns>
		private Image DetermineAlertImage(ModelBase element)
		{
			// Without an alert list, the transparent icon keeps the cell blank.
			if(element.Alerts == null)
			{
				return _treeIcons.Images[(int)IconIndex.TransparentIcon];
			}

			Image toReturn = _treeIcons.Images[(int)IconIndex.TransparentIcon];
			// Alerts take precedence over exceptions, so only one icon shows per node.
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
		/// Sets the best fit for the control.
		/// </summary>
		private void SetBestFit()
		{
			DevExpress.XtraTreeList.Nodes.Operations.TreeListOperationColumnBestWidth operation=new DevExpress.XtraTreeList.Nodes.Operations.TreeListOperationColumnBestWidth(_callStackTreeList, _callStackTreeList.Columns[0]);
			// A graphics context is attached so the operation can measure text, and it is always
			// released in the finally block.
			_callStackTreeList.ViewInfo.GInfo.AddGraphics(null);
			try 
			{
				_callStackTreeList.NodesIterator.DoOperation( operation );
			}
			finally 
			{
				_callStackTreeList.ViewInfo.GInfo.ReleaseGraphics();
			}
			int width=operation.BestWidth;
			// The column is never narrower than the column panel, plus 100 pixels of padding. For
			// example, a best width of 300 with a 600-pixel panel gives 700.
			if(width<_callStackTreeList.ViewInfo.ViewRects.ColumnPanelWidth)
			{
				width=_callStackTreeList.ViewInfo.ViewRects.ColumnPanelWidth;
			}
			_callStackTreeList.BeginUpdate();
			_callStackTreeList.Columns[0].Width = width + 100;
			_callStackTreeList.EndUpdate();
		}


		/// <summary>
		/// Handles the 'Expand all/collapse all' functionality for the call stack tree list.
		/// </summary>
		private void HandleExpandCollapseAll()
		{
			GuiUtils.PerformExpandCollapseAll(_callStackTreeList, _nodesExpanded, _expandCollapseButton);
			// The current state is passed before it is flipped, so _nodesExpanded always reflects
			// the tree after the click.
			_nodesExpanded = !_nodesExpanded;
		}


		/// <summary>
		/// Handles the CustomDrawNodeCell event of the _callStackTreeList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
		private void _callStackTreeList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			// Custom drawing applies only to the call stack column.
			if(e.Column.VisibleIndex != 0)
			{
				return;
			}
			this.HandleNodeCellDraw(e);
		}


		/// <summary>
		/// Handles the FocusedNodeChanged event of the _callStackTreeList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraTreeList.FocusedNodeChangedEventArgs"/> instance containing the event data.</param>
		private void _callStackTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			if(!_suppressEvents)
			{
				this.NodeSelected.RaiseEvent(this, new ContainerEventArgs<TagEntry<TreeNodeType>>(e.Node.Tag as TagEntry<TreeNodeType>));
			}
		}


		/// <summary>
		/// Handles the CheckedChanged event of the _onlyNodesWithAlertsCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _onlyNodesWithAlertsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			GuiUtils.FilterTreeListOnAlerts(_callStackTreeList, _onlyNodesWithAlertsCheckBox.Checked);
			// Focus returns to the tree and the focused node is scrolled into view, since
			// filtering can hide or move it.
			_callStackTreeList.Focus();
			if(_callStackTreeList.FocusedNode != null)
			{
				_callStackTreeList.MakeNodeVisible(_callStackTreeList.FocusedNode);
			}
		}


		/// <summary>
		/// Handles the Click event of the _expandCollapseButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _expandCollapseButton_Click(object sender, EventArgs e)
		{
			this.HandleExpandCollapseAll();
		}


		/// <summary>
		/// Handles the GetActiveObjectInfo event of the _mainToolTipController control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs"/> instance containing the event data.</param>
		private void _mainToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if(e.SelectedControl == _callStackTreeList)
			{
				GuiUtils.ProduceToolTipHoverTextForAlerts(_callStackTreeList, e, AlertColumn);
			}
		}
	}
}
