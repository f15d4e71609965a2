using System;
using System.IO;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Viewer for a method frame of the 'queries in context' tree: shows the frame itself and the distinct frames which called it directly,
	/// and opens the source file of either one in the editor.
	/// </summary>
	public partial class CallStackFrameStatViewer : UserControl
	{
		#region Class Member Declarations
		private CallStackFrameStatBucket _viewedBucket;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public CallStackFrameStatViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the data to display.
		/// </summary>
		/// <param name="statBucket">The bucket of the frame to view.</param>
		public void BindData(CallStackFrameStatBucket statBucket)
		{
			_viewedBucket = statBucket;
			CallStackFrame frame = (statBucket == null) ? null : statBucket.RepresentedFrame;
			_typeTextBox.Text = (frame == null) ? string.Empty : frame.DeclaringTypeName;
			_methodTextBox.Text = (frame == null) ? string.Empty : frame.MethodFullName;
			_fileTextBox.Text = ((frame == null) || string.IsNullOrEmpty(frame.FileName)) ? string.Empty : string.Format("{0}, line {1}", frame.FileName, frame.LineNumber);
			_openFrameInEditorButton.Enabled = IsOpenable(frame);
			_callingFramesBindingSource.DataSource = (statBucket == null) ? null : statBucket.CallingFrames;
			_callingFramesGridView.BestFitColumns();
			_openSelectedInEditorButton.Enabled = IsOpenable(GetSelectedCallingFrame());
		}


		/// <summary>
		/// Gets the calling frame focused in the grid, or null if none.
		/// </summary>
		private CallStackFrame GetSelectedCallingFrame()
		{
			if(_callingFramesGridView.FocusedRowHandle < 0)
			{
				return null;
			}
			return _callingFramesGridView.GetRow(_callingFramesGridView.FocusedRowHandle) as CallStackFrame;
		}


		/// <summary>
		/// Determines whether the source file of the specified frame can be opened: it has a file name and a line, and the file exists.
		/// </summary>
		private static bool IsOpenable(CallStackFrame frame)
		{
			return (frame != null) && !string.IsNullOrEmpty(frame.FileName) && (frame.LineNumber >= 0) && File.Exists(frame.FileName);
		}


		/// <summary>
		/// Opens the source file of the specified frame in the editor.
		/// </summary>
		private static void OpenInEditor(CallStackFrame frame)
		{
			if(frame == null)
			{
				return;
			}
			GuiStateSingleton.GetInstance().GuiController.PerformOpenFileInEditor(frame.FileName, frame.LineNumber);
		}


		#region Event handlers
		private void _openFrameInEditorButton_Click(object sender, EventArgs e)
		{
			OpenInEditor((_viewedBucket == null) ? null : _viewedBucket.RepresentedFrame);
		}

		private void _openSelectedInEditorButton_Click(object sender, EventArgs e)
		{
			OpenInEditor(GetSelectedCallingFrame());
		}

		private void _callingFramesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			_openSelectedInEditorButton.Enabled = IsOpenable(GetSelectedCallingFrame());
		}
		#endregion
	}
}
