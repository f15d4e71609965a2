using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Viewer which shows queries grouped by command text, so each unique query is shown in a grid within a group and can be selected. 
	/// </summary>
	public partial class GroupedQueriesViewer : UserControl, ISyncableControl
	{
		#region Events
		/// <summary>
		/// Event which is raised when a node is selected by the user.
		/// </summary>
		public event EventHandler<ContainerEventArgs<TagEntry<TreeNodeType>>> NodeSelected;
		#endregion
		#region Members
		/// <summary>
		/// Maps each command id to its position in the bound list, which is the data source index,
		/// not the on-screen row handle.
		/// </summary>
		private Dictionary<Guid, int> _indexPerCommandId;
		private bool _suppressEvents;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		public GroupedQueriesViewer()
		{
			InitializeComponent();
			_indexPerCommandId = new Dictionary<Guid, int>();
		}


		/// <summary>
		/// Selects the command specified by the id passed in
		/// </summary>
		/// <param name="commandId">The command id.</param>
		public void SelectCommand(Guid commandId)
		{
			int rowIndex = -1;
			if(_indexPerCommandId.TryGetValue(commandId, out rowIndex))
			{
				int rowHandle = -1;
				try
				{
					// The view is grouped by command text and sorted, so the list index must be
					// turned into a row handle; any failure counts as not found.
					rowHandle = _mainView.GetRowHandle(rowIndex);
				}
				catch
				{
					// swallow it
					rowHandle = -1;
				}
				// Negative handles are group rows or invalid, so only data rows get focus.
				if(rowHandle >= 0)
				{
					// Programmatic focus must not raise NodeSelected back to the caller.
					_suppressEvents = true;
					_mainView.FocusedRowHandle = rowHandle;
					_suppressEvents = false;
				}
			}
		}
		
		
		/// <summary>
		/// Binds data from the profile gatherer to the grid
		/// </summary>
		/// <param name="gatherer">Gatherer with profile information</param>
		public void BindData(GenericInformationGatherer gatherer)
		{
			// A null gatherer leaves the grid and the id map as they were.
			if(gatherer == null)
			{
				return;
			}
			_indexPerCommandId.Clear();
			// gather all commands from the gatherer. 
			List<Command> commands = gatherer.GetAllCommands(true);

			// bind it to the grid. 
			List<BindableCommand> commandsAsList = new List<BindableCommand>();
			int index = 0;
			foreach(Command c in commands)
			{
				commandsAsList.Add(new BindableCommand(c));
				// A duplicate command id makes Add throw before the new list is bound.
				_indexPerCommandId.Add(c.CommandId, index);
				index++;
			}
			_commandsBindingSource.DataSource = commandsAsList;
		}


		private void _mainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if(_suppressEvents)
			{
				return;
			}
			// Group rows yield null here, so they raise no event.
			BindableCommand focusedRow = _mainView.GetRow(e.FocusedRowHandle) as BindableCommand;
			if(focusedRow != null)
			{
				this.NodeSelected.RaiseEvent(this, new ContainerEventArgs<TagEntry<TreeNodeType>>(new TagEntry<TreeNodeType>(TreeNodeType.Command, focusedRow.RepresentedCommand)));
			}
		}


		private void _mainToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if(e.SelectedControl != _mainGrid)
			{
				return;
			}
			GridView gridView = _mainGrid.GetViewAt(e.ControlMousePosition) as GridView;
			if(gridView == null)
			{
				return;
			}
			GuiUtils.ProduceToolTipHoverTextForAlerts(gridView, e, colHasAlert);
		}
	}
}
