using System;
using System.Collections.Generic;
using System.Linq;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;
using DevExpress.XtraGrid.Views.Base;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls {
	/// <summary>
	/// User control for viewing low level activity elements
	/// </summary>
	public partial class LowLevelActivityElementViewer : System.Windows.Forms.UserControl, ISyncableControl {
		#region Class Member Declarations
        private GenericInformationGatherer _informationGatherer;
        private Dictionary<Guid, int> _indexPerCommandId;
        private bool _suppressEvents;
	    #endregion

		/// <summary>
		/// Event raised when a user selects an element which refers to a node in the tree
		/// </summary>
        public event EventHandler<ContainerEventArgs<TagEntry<TreeNodeType>>> NodeSelected;


		/// <summary>
		/// CTor
		/// </summary>
		public LowLevelActivityElementViewer() {
			InitializeComponent();
            _indexPerCommandId = new Dictionary<Guid, int>();
		}


		/// <summary>
		/// Selects the command with the specified id in the control, if it can be found.
		/// </summary>
		/// <param name="commandId">The command id.</param>
		public void SelectCommand(Guid commandId) {
		    int commandArrayIndex = -1;
            // Only CommandExecution rows are in the map, so this focuses the row where the
            // command starts.
            if(_indexPerCommandId.TryGetValue(commandId, out commandArrayIndex))
            {
                // found
                int gridControlHandle = -1;
                try
                {
                    // The map holds positions in the bound list, and the grid's row handles differ
                    // once rows are sorted, grouped or filtered, so the position is converted. A
                    // failure or a negative handle means there is no data row to focus.
                    gridControlHandle = _mainView.GetRowHandle(commandArrayIndex);
                }
                catch
                {
                    gridControlHandle = -1;
                }
                if(gridControlHandle >= 0)
                {
                    // Focusing a row from code must not raise NodeSelected back to the caller that
                    // asked for this selection.
                    _suppressEvents = true;
                    _mainView.FocusedRowHandle = gridControlHandle;
                    _suppressEvents = false;
                }
            }
		}


		/// <summary>
		/// Binds the control to the data in the datatable
		/// </summary>
		/// <param name="gatherer">The gatherer which holds the low level elements.</param>
		public void BindData(GenericInformationGatherer gatherer) {
			// A null gatherer keeps the current binding and map.
			if(gatherer == null) {
				return;
			}
			_informationGatherer = gatherer;

            // The list is taken once so the indexes stored in the map match the positions in the
            // bound list.
            List<LowLevelActionElement> elementList = gatherer.LowLevelElements.ToList();
			// first create a map between element index and command ids. This map is used when a command is selected, so we
			// can find the elements of a command back in this view.
            _indexPerCommandId.Clear();
            for(int i = 0; i < elementList.Count; i++)
            {
                // An ElementId seen twice keeps its last index.
                if(elementList[i].ElementTypeAsInt == (int)LowLevelElementType.CommandExecution)
                {
                    // found it, add to map
                    _indexPerCommandId[elementList[i].ElementId] = i;
                }
            }

			// next, fetch all elements and bind to the list.
            _lowLevelElementBindingSource.DataSource = elementList;
            // This is done after binding so the widths fit the loaded data.
            _mainView.BestFitColumns();
		}


		/// <summary>
		/// Handles the FocusedRowChanged event of the _mainView
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		private void _mainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			// Before the first bind there is nothing to resolve rows against.
			if(_informationGatherer == null) {
				return;
			}
			if(!_suppressEvents) {
				// GetRow gives no element for group rows or invalid handles, and those are
				// ignored.
				if(_mainView.GetRow(e.FocusedRowHandle) is LowLevelActionElement selectedRow) {
				    object targetNodeInstance = null;
				    var targetNodeType = TreeNodeType.Command;
					switch((LowLevelElementType)selectedRow.ElementTypeAsInt) {
						case LowLevelElementType.BeginTransaction:
						case LowLevelElementType.CommitTransaction:
						case LowLevelElementType.RollbackTransaction:
							targetNodeInstance = _informationGatherer.GetTransaction(selectedRow.ElementId);
							targetNodeType = TreeNodeType.TransactionBegin;
							break;
						case LowLevelElementType.CommandExecution:
						case LowLevelElementType.DataRead:
						case LowLevelElementType.ExceptionCaught:
							targetNodeInstance = _informationGatherer.GetCommand(selectedRow.ElementId);
							targetNodeType = TreeNodeType.Command;
							break;
						case LowLevelElementType.ConnectionOpen:
						case LowLevelElementType.ConnectionClose:
							targetNodeInstance = _informationGatherer.GetUsagePeriod(selectedRow.ElementId);
							targetNodeType = TreeNodeType.ConnectionOpen;
							break;
						case LowLevelElementType.ConnectionDispose:
						case LowLevelElementType.ConnectionEnlistedInDtc:
							targetNodeInstance = _informationGatherer.GetConnection(selectedRow.ElementId);
							targetNodeType = TreeNodeType.Connection;
							break;
					}
					// Element types without a case, or ids the gatherer can't resolve, raise no
					// event.
					if(targetNodeInstance != null) {
						NodeSelected.RaiseEvent(this, new ContainerEventArgs<TagEntry<TreeNodeType>>(new TagEntry<TreeNodeType>(targetNodeType, targetNodeInstance)));
					}
				}
			}
		}
	}
}
