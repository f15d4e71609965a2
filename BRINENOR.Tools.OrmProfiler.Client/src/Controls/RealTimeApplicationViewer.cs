using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using BRINENOR.Tools.OrmProfiler.Shared;
using System.ComponentModel.Design;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Control which displays a real time session of applications viewed with OrmProfiler. 
	/// </summary>
	public class RealTimeApplicationViewer : UserControl, IRealTimeEventSubscriber
	{
		#region Class Member Declarations
		private ApplicationInstance		_viewedApplication;
		private CommandViewer			_commandViewer;
		private ConnectionViewer		_connectionViewer;
		private ConnectionUsagePeriodViewer _usagePeriodViewer;
		private TransactionViewer _transactionViewer;
		/// <summary>
		/// This is the control now hosted in _detailGroup. The detail viewers are created on first
		/// use, so they stay null until then.
		/// </summary>
		private Control _currentlyViewedControl;
		private RealTimeViewReceiver _receiver;
		private bool _inBatchUpdate;
		/// <summary>
		/// This is compared by reference with incoming changes and removals. It is null when no
		/// valid node is selected.
		/// </summary>
		private ModelBase _selectedModelElement;
		private CollapsibleSplitter collapsibleSplitter1;
		private System.Windows.Forms.GroupBox _detailGroup;
		private RealTimeConnectionsViewer _realTimeConnectionsViewer;
		private IContainer components = null;
		#endregion

		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="RealTimeApplicationViewer"/> class for 
		/// rendering the input live and show the events in the events list.
		/// </summary>
		/// <param name="toView">To view.</param>
		/// <param name="receiver">The receiver.</param>
		public RealTimeApplicationViewer(ApplicationInstance toView, RealTimeViewReceiver receiver)
		{
			InitializeComponent();
			// The handler reads _receiver.DataMap when binding, so it relies on _receiver being
			// set.
			_realTimeConnectionsViewer.NodeSelected += TopPaneControl_NodeSelected;
			// ApplicationId dereferences this, so a null instance fails on the first id lookup.
			_viewedApplication = toView;
			_receiver = receiver;
		}
		#endregion

		/// <summary>
		/// Begins a batch update
		/// </summary>
		internal void BeginBatchUpdate()
		{
			_realTimeConnectionsViewer.BeginBatchUpdate();
			// This is a plain bool, not a counter. A single EndBatchUpdate clears it however many
			// BeginBatchUpdate calls came before.
			_inBatchUpdate = true;
		}


		/// <summary>
		/// Ends a batch update.
		/// </summary>
		internal void EndBatchUpdate()
		{
			_realTimeConnectionsViewer.EndBatchUpdate();
			_inBatchUpdate = false;
		}

		
		/// <summary>
		/// Adds a model element. 
		/// </summary>
		/// <param name="message">The message.</param>
		internal void AddModelElement<T>(ModelEventArgs<T> message) where T : ModelBase
		{
			// Element types outside these four are ignored. A Value whose runtime type doesn't
			// match its ElementType reaches the connections viewer as null.
			switch(message.Value.ElementType)
			{
				case ModelElementType.Command:
					_realTimeConnectionsViewer.AddCommand(message.Value as Command);
					break;
				case ModelElementType.Connection:
					_realTimeConnectionsViewer.AddConnection(message.Value as Connection);
					break;
				case ModelElementType.ConnectionUsagePeriod:
					_realTimeConnectionsViewer.AddConnectionUsagePeriod(message.Value as ConnectionUsagePeriod);
					break;
				case ModelElementType.Transaction:
					_realTimeConnectionsViewer.AddTransaction(message.Value as Transaction);
					break;
			}
		}


		/// <summary>
		/// Reflects the new alert.
		/// </summary>
		/// <param name="message">The message.</param>
		internal void ReflectNewAlert(ModelEventArgs<ModelBase> message)
		{
			// An alert is handled as a change to the element it belongs to. If that element is
			// selected, its detail view is refreshed as well.
			ReflectChangedModelElement(message);
		}


		/// <summary>
		/// Removes the connection. 
		/// </summary>
		/// <param name="toRemove">To remove.</param>
		/// <param name="commandIds">The command ids.</param>
		/// <param name="transactionIds">The transaction ids.</param>
		/// <param name="usagePeriodIds">The usage period ids.</param>
		internal void RemoveConnection(Connection toRemove, IEnumerable<Guid> commandIds, 
									 IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds)
		{
			// A connection can only be selected after ViewConnection has run, so _connectionViewer
			// exists here. Binding null empties the pane before the tree node goes away.
			// _selectedModelElement still points at the removed connection afterwards.
			if(ReferenceEquals(_selectedModelElement, toRemove))
			{
				_connectionViewer.BindData(null, _receiver.DataMap);
			}
			_realTimeConnectionsViewer.RemoveConnection(toRemove, commandIds, transactionIds, usagePeriodIds);
		}


		/// <summary>
		/// Reflects the changed model element.
		/// </summary>
		/// <param name="message">The message.</param>
		internal void ReflectChangedModelElement<T>(ModelEventArgs<T> message) where T : ModelBase
		{
			bool handled = false;
			switch(message.Value.ElementType)
			{
				case ModelElementType.Command:
					_realTimeConnectionsViewer.UpdateCommand(message.Value as Command);
					handled = true;
					break;
				case ModelElementType.Connection:
					_realTimeConnectionsViewer.UpdateConnection(message.Value as Connection);
					handled = true;
					break;
				case ModelElementType.ConnectionUsagePeriod:
					_realTimeConnectionsViewer.UpdateConnectionUsagePeriod(message.Value as ConnectionUsagePeriod);
					handled = true;
					break;
				case ModelElementType.Transaction:
					_realTimeConnectionsViewer.UpdateTransaction(message.Value as Transaction);
					handled = true;
					break;
			}
			// Rebinding only happens for the four handled element types, and only when the update
			// carries the very instance that is selected. An equal but separate object does not
			// refresh the detail pane. The selection and _currentlyViewedControl are always set
			// together, so the control rebound here is the viewer for that element's type.
			if(handled && (null != _selectedModelElement) && ReferenceEquals(message.Value, _selectedModelElement))
			{
				// the currently viewed element has changed. rebind so the changes are reflected. 
				IElementViewer asElementViewer = _currentlyViewedControl as IElementViewer;
				if(null != asElementViewer)
				{
					asElementViewer.Rebind(_receiver.DataMap);
				}
			}
		}


		#region Overriden methods
		/// <summary>
		/// Raises the load event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		#endregion


		#region Private methods
		/// <summary>
		/// Handles the node selected event, from either one of the two viewers below or the top viewer. Determines which
		/// element is to be shown on the screen
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="tagEntry">The tag entry.</param>
		private void HandleNodeSelected(ISyncableControl source, TagEntry<TreeNodeType> tagEntry)
		{
			// A null tag changes nothing. Unknown node types only drop the selection, and the
			// detail pane keeps showing the last element.
			if(null == tagEntry)
			{
				return;
			}
			
			switch(tagEntry.NodeTypeSpecification)
			{
				case TreeNodeType.Command:
					ViewCommand(source, tagEntry.RepresentedObject as Command);
					break;
				case TreeNodeType.Connection:
					ViewConnection(tagEntry.RepresentedObject as Connection);
					break;
				// The open and close nodes both show the same usage period, so selecting either
				// one displays identical details.
				case TreeNodeType.ConnectionOpen:
				case TreeNodeType.ConnectionClose:
					ViewConnectionUsagePeriod(tagEntry.RepresentedObject as ConnectionUsagePeriod);
					break;
				// Likewise, the begin and end nodes both resolve to the one transaction.
				case TreeNodeType.TransactionBegin:
				case TreeNodeType.TransactionEnd:
					ViewTransaction(tagEntry.RepresentedObject as Transaction);
					break;
				default:
					// invalid selected item. We don't have to veiw this, and clear down _selectedModelElement, so
					// we won't have problems when we will receive updates on the previously viewed model element.
					_selectedModelElement = null; 
					break;
			}
		}


		/// <summary>
		/// Views the transaction.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		/// <remarks>Lazy control setup</remarks>
		private void ViewTransaction(Transaction transaction)
		{
			if((null == transaction) || _inBatchUpdate)
			{
				return;
			}
			if(null == _transactionViewer)
			{
				_transactionViewer = new TransactionViewer();
			}
			ShowControlInDetailPanel(_transactionViewer);
			_detailGroup.Text = "Selected transaction information";
			_transactionViewer.BindData(transaction, _receiver.DataMap);
			_selectedModelElement = transaction;
		}


		/// <summary>
		/// Views the connection usage period.
		/// </summary>
		/// <param name="usagePeriod">The usage period.</param>
		/// <remarks>Lazy control setup</remarks>
		private void ViewConnectionUsagePeriod(ConnectionUsagePeriod usagePeriod)
		{
			if((null == usagePeriod) || _inBatchUpdate)
			{
				return;
			}
			if(null == _usagePeriodViewer)
			{
				_usagePeriodViewer = new ConnectionUsagePeriodViewer();
			}
			ShowControlInDetailPanel(_usagePeriodViewer);
			_detailGroup.Text = "Selected connection usage period information";
			_usagePeriodViewer.BindData(usagePeriod, _receiver.DataMap);
			_selectedModelElement = usagePeriod;
		}
		
	
		/// <summary>
		/// Views the connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <remarks>Lazy control setup</remarks>
		private void ViewConnection(Connection connection)
		{
			if((null == connection) || _inBatchUpdate)
			{
				return;
			}
			if(null == _connectionViewer)
			{
				_connectionViewer = new ConnectionViewer();
			}
			ShowControlInDetailPanel(_connectionViewer);
			_detailGroup.Text = "Selected connection information";
			_connectionViewer.BindData(connection, _receiver.DataMap);
			_selectedModelElement = connection;
		}


		/// <summary>
		/// Views the command.
		/// </summary>
		/// <param name="source">The source control which is used to view the command. This is required to determine
		/// whether we're viewing a grouped execute (which however is one command with multiple supplied parameters) or
		/// an execute IEnumerable, which is a command per element in the source.</param>
		/// <param name="command">The command to view</param>
		/// <remarks>Lazy control setup</remarks>
		private void ViewCommand(ISyncableControl source, Command command)
		{
			// Selections reported during a batch update are ignored, so the detail pane and
			// _selectedModelElement keep their earlier values. A null command also leaves
			// everything unchanged.
			if((null == command) || _inBatchUpdate)
			{
				return;
			}
			if(null == _commandViewer)
			{
				_commandViewer = new CommandViewer();
			}
			ShowControlInDetailPanel(_commandViewer);
			_detailGroup.Text = "Selected command information";
			_commandViewer.BindData(command, _receiver.DataMap);
			// The selection is set last, after the viewer is shown and bound. This lets
			// ReflectChangedModelElement pair it with the matching _currentlyViewedControl.
			_selectedModelElement = command;
		}


		/// <summary>
		/// Shows the control in detail panel. If the passed in control is null, then the control in the detail panel will be cleared.
		/// </summary>
		/// <param name="toShow">To show.</param>
		private void ShowControlInDetailPanel(Control toShow)
		{
			if(null == toShow)
			{
				// to clear
				_detailGroup.Controls.Clear();
			}
			else
			{
				// Selecting another element of the same kind reuses the docked viewer and only
				// rebinds it. The pane is cleared and refilled only when the viewer type changes.
				if(!ReferenceEquals(_currentlyViewedControl, toShow))
				{
					_detailGroup.Controls.Clear();
					_detailGroup.Controls.Add(toShow);
					toShow.Dock = DockStyle.Fill;
				}
			}
			// This is also set to null when clearing, so a later change notification finds no
			// IElementViewer to rebind.
			_currentlyViewedControl = toShow;
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the id of the viewed application
		/// </summary>
		Guid IRealTimeEventSubscriber.ApplicationId => ApplicationId;

		/// <summary>
		/// Gets the id of the viewed application.
		/// </summary>
		internal Guid ApplicationId => _viewedApplication.ApplicationInstanceId;

		#endregion

		#region Event handlers
		private void TopPaneControl_NodeSelected(object sender, Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<TagEntry<TreeNodeType>> e)
		{
			// If the sender is not an ISyncableControl, the source becomes null, and only
			// ViewCommand receives it.
			HandleNodeSelected(sender as ISyncableControl, e.Value);
		}
		#endregion

		#region Explicit interface methods
		void IRealTimeEventSubscriber.AddModelElement<T>(ModelEventArgs<T> message)
		{
			AddModelElement(message);
		}


		void IRealTimeEventSubscriber.ReflectChangedModelElement<T>(ModelEventArgs<T> message)
		{
			ReflectChangedModelElement(message);
		}


		void IRealTimeEventSubscriber.BeginBatchUpdate()
		{
			BeginBatchUpdate();
		}


		void IRealTimeEventSubscriber.EndBatchUpdate()
		{
			EndBatchUpdate();
		}


		void IRealTimeEventSubscriber.ReflectNewAlert(ModelEventArgs<ModelBase> message)
		{
			ReflectNewAlert(message);
		}


		void IRealTimeEventSubscriber.RemoveConnection(Connection toRemove, IEnumerable<Guid> commandIds, 
						IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds)
		{
			RemoveConnection(toRemove, commandIds, transactionIds, usagePeriodIds);
		}
		#endregion

		#region Dispose methods
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_detailGroup = new System.Windows.Forms.GroupBox();
			_realTimeConnectionsViewer = new RealTimeConnectionsViewer();
			collapsibleSplitter1 = new CollapsibleSplitter();
			SuspendLayout();
			// 
			// _detailGroup
			// 
			_detailGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			_detailGroup.Location = new System.Drawing.Point(0, 270);
			_detailGroup.Name = "_detailGroup";
			_detailGroup.Size = new System.Drawing.Size(766, 310);
			_detailGroup.TabIndex = 0;
			_detailGroup.TabStop = false;
			// 
			// _realTimeConnectionsViewer
			// 
			_realTimeConnectionsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			_realTimeConnectionsViewer.Location = new System.Drawing.Point(0, 0);
			_realTimeConnectionsViewer.Name = "_realTimeConnectionsViewer";
			_realTimeConnectionsViewer.Size = new System.Drawing.Size(766, 262);
			_realTimeConnectionsViewer.TabIndex = 1;
			// 
			// collapsibleSplitter1
			// 
			collapsibleSplitter1.AnimationDelay = 5;
			collapsibleSplitter1.AnimationStep = 30;
			collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Etched;
			collapsibleSplitter1.ControlToHide = _detailGroup;
			collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			collapsibleSplitter1.ExpandParentForm = false;
			collapsibleSplitter1.Location = new System.Drawing.Point(0, 262);
			collapsibleSplitter1.Name = "collapsibleSplitter1";
			collapsibleSplitter1.TabIndex = 0;
			collapsibleSplitter1.TabStop = false;
			collapsibleSplitter1.UseAnimations = false;
			collapsibleSplitter1.VisualStyle = VisualStyles.Mozilla;
			// 
			// RealTimeApplicationViewer
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_realTimeConnectionsViewer);
			Controls.Add(collapsibleSplitter1);
			Controls.Add(_detailGroup);
			DoubleBuffered = true;
			Name = "RealTimeApplicationViewer";
			Size = new System.Drawing.Size(766, 580);
			ResumeLayout(false);
		}
		#endregion
	}
}
