/*
 * The Home tab of the profiler client: its buttons hand straight off to the shared GuiController
 * to start profiling, open the real-time view or edit the default filter, analysis and real-time
 * analysis settings. The grid shows the recent-snapshot list and is rebuilt whenever that list
 * reports a change. A snapshot opens from the first selected row or from a double-clicked row,
 * both through OpenSnapshotOfRow. SetMRUList must be called before the grid shows any entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	public partial class HomeTab : Form
	{
		/// <summary>
		/// Set only by SetMRUList; RebuildRecentSnapshotList reads it, so it must not run before
		/// that call.
		/// </summary>
		private MRUList _mruList;

		public HomeTab()
		{
			InitializeComponent();
		}


		internal void SetMRUList(MRUList mainMRUList)
		{
			ArgumentVerifier.CantBeNull(mainMRUList, "mainMRUList");
			_mruList = mainMRUList;
			// The subscription keeps the grid in step with later list changes, and the immediate
			// rebuild covers entries already present.
			_mruList.ContentChanged += new EventHandler(_mruList_ContentChanged);
			RebuildRecentSnapshotList();
		}


		protected override void OnClosed(EventArgs e)
		{
			// let the MainWindow know we're closed
			((MainWindow)this.MdiParent).OnMdiChildClosed(this);
			base.OnClosed(e);
		}
		

		/// <summary>
		/// Loads the selected snapshot in the recent snapshots grid.
		/// </summary>
		private void HandleLoadSelectedSnapshot()
		{
			int[] selectedRows = _recentSnapshotsView.GetSelectedRows();
			// When several rows are selected, only the first handle in the returned array is
			// opened.
			if(selectedRows.Length == 0)
			{
				return;
			}
			OpenSnapshotOfRow(selectedRows[0]);
		}


		/// <summary>
		/// Loads the snapshot displayed in the row with the rowId specified
		/// </summary>
		/// <param name="rowId">The row id.</param>
		private void OpenSnapshotOfRow(int rowId)
		{
			// A handle with no data row behind it yields no BindableSnapshotFileDescription, so
			// nothing is opened.
			if(!(_recentSnapshotsView.GetRow(rowId) is BindableSnapshotFileDescription row))
			{
				return;
			}
			GuiStateSingleton.GetInstance().GuiController.PerformOpenSnapshotAction(row.Filename);
		}
		

		/// <summary>
		/// Rebuilds the recent snapshots grid
		/// </summary>
		private void RebuildRecentSnapshotList()
		{
			// A fresh list with one wrapper per list entry replaces the old data, and the view's
			// designer sort shows the newest LastModifiedDate first.
			_recentSnapshotsBindingSource.DataSource = new List<BindableSnapshotFileDescription>(_mruList.Select(s => new BindableSnapshotFileDescription(s)));
		}


		private void _startProfilingButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.PerformStartProfiling();
		}


		private void _editFilterSettingsButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenFilteringSettingsInEditor(CoreStateSingleton.GetInstance().DefaultFilteringSettings, true);
		}


		private void _editAnalysisSettingsButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenAnalysisSettingsInEditor(CoreStateSingleton.GetInstance().DefaultAnalysisSettings);
		}


		private void _mruList_ContentChanged(object sender, EventArgs e)
		{
			RebuildRecentSnapshotList();
		}


		private void _loadOtherSnapshotButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.PerformOpenSnapshotAction();
		}


		private void _loadSelectedSnapshotButton_Click(object sender, EventArgs e)
		{
			HandleLoadSelectedSnapshot();
		}


		private void _recentSnapshotsView_DoubleClick(object sender, EventArgs e)
		{
			// lookup the row at the mouse position
			var clickedPoint = _recentSnapshotsView.GridControl.PointToClient(Control.MousePosition);
			// MousePosition is in screen coordinates, so it is converted to grid client
			// coordinates first, and double-clicks on headers or empty space open nothing.
			var hitInfo = _recentSnapshotsView.CalcHitInfo(clickedPoint);
			if(hitInfo.InRow)
			{
				OpenSnapshotOfRow(hitInfo.RowHandle);
			}
		}


		private void _recentSnapshotsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// A negative handle means no data row has focus; the button also starts disabled.
			_loadSelectedSnapshotButton.Enabled = (_recentSnapshotsView.FocusedRowHandle >= 0);
		}

		private void _openRealTimeViewButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenRealTimeViewer();
		}

		private void _editRealTimeAnalysisSettingsButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenRealTimeAnalysisSettingsInEditor(CoreStateSingleton.GetInstance().RealTimeAnalysisSettingsToUse);
		}
	}
}
