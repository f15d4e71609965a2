using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Starter class for the progressviewer, so the form can be opened from anywhere, without having to create
	/// the form directly yourself.
	/// </summary>
	internal class ProgressViewerStarter
	{
		#region Class Member Delegates
		/// <summary>
		/// Its signature matches ProgressViewer.SetVisibleProperty, so Invoke can pass the flag as
		/// its single argument.
		/// </summary>
		internal delegate void SetViewerVisibileFlagDelegate(bool visible);
		#endregion

		#region Class Member Declarations
		private Action<int>		_taskProgressInitHandler, _subTaskProgressInitHandler;
		private Action<string>	_taskProgressTaskStartHandler, _subTaskProgressTaskStartHandler;
		private Action			_taskProgressTaskCompletedHandler, _subTaskProgressTaskCompletedHandler;
		private ProgressViewer	_progressViewerWindow;
		#endregion

		#region Class Method Implementations
		/// <summary>
		/// Shows the window
		/// </summary>
		/// <param name="owner">The owner.</param>
		internal void Show(Form owner)
		{
			if(_progressViewerWindow != null)
			{
				// already open.
				return;
			}
			// The owner is set both here and by Show(owner) below. The null check above means a
			// second Show while a viewer exists keeps the first window and its delegates.
			_progressViewerWindow = new ProgressViewer {Owner = owner};

			// get a hold of the delegates of the viewer for each type of callback.
			_subTaskProgressInitHandler			= _progressViewerWindow.SubTaskProgressInitHandler;
			_subTaskProgressTaskCompletedHandler = _progressViewerWindow.SubTaskProgressTaskCompletedHandler;
			_subTaskProgressTaskStartHandler	= _progressViewerWindow.SubTaskProgressTaskStartHandler;
			_taskProgressInitHandler			= _progressViewerWindow.TaskProgressInitHandler;
			_taskProgressTaskCompletedHandler	= _progressViewerWindow.TaskProgressTaskCompletedHandler;
			_taskProgressTaskStartHandler		= _progressViewerWindow.TaskProgressTaskStartHandler;

			_progressViewerWindow.TopLevel = true;
			_progressViewerWindow.Show(owner);
		}


		/// <summary>
		/// Closes this instance.
		/// </summary>
		internal void Close()
		{
			if(_progressViewerWindow == null)
			{
				return;
			}
			try
			{
				// Close may be called from a worker thread, so the form's own Close is marshalled
				// to its UI thread. Any exception, such as the handle already being gone, is
				// swallowed so the reference below is still cleared.
				_progressViewerWindow.Invoke(new MethodInvoker(_progressViewerWindow.Close));
			}
			catch
			{
			}
			// Only the window reference is cleared; the cached handler fields keep the old
			// viewer's delegates until the next Show replaces them.
			_progressViewerWindow = null;
		}


		/// <summary>
		/// Activates the progress viewer so it receives focus
		/// </summary>
		internal void SetFocus()
		{
			if(_progressViewerWindow == null)
			{
				return;
			}
			// Activate has to run on the window's UI thread, hence the Invoke. Unlike Close, an
			// exception here reaches the caller.
			_progressViewerWindow.Invoke(new MethodInvoker(_progressViewerWindow.Activate));
		}


		/// <summary>
		/// Gets the delegates exposed by this class
		/// </summary>
		/// <returns></returns>
		internal Dictionary<ProgressCallBack, object> GetAllCallBacks()
		{
			// The values are read when this is called, so calling it before Show stores nulls, and
			// after a Close the stored delegates still point at the closed viewer.
			return new Dictionary<ProgressCallBack, object> {
				{ ProgressCallBack.SubTaskProgressInitCallBack, SubTaskProgressInitHandler},
				{ ProgressCallBack.SubTaskProgressTaskCompletedCallBack, SubTaskProgressTaskCompletedHandler},
				{ ProgressCallBack.SubTaskProgressTaskStartCallBack, SubTaskProgressTaskStartHandler},
				{ ProgressCallBack.TaskProgressInitCallBack, TaskProgressInitHandler},
				{ ProgressCallBack.TaskProgressTaskCompletedCallBack, TaskProgressTaskCompletedHandler},
				{ ProgressCallBack.TaskProgressTaskStartCallBack, TaskProgressTaskStartHandler}
			};
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
		/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
		public bool Visible
		{
			// Neither accessor checks for a missing window, so both throw when Show has not run or
			// Close has cleared the reference.
			get
			{
				return _progressViewerWindow.Visible;
			}
			set
			{
				// SetVisibleProperty runs on the window's UI thread through Invoke, so the value
				// can be set from any thread. The getter reads the flag directly without
				// marshalling.
				_progressViewerWindow.Invoke(new SetViewerVisibileFlagDelegate(_progressViewerWindow.SetVisibleProperty), value);
			}
		}

		/// <summary>
		/// Gets the task progress init handler.
		/// </summary>
		/// <value>The task progress init handler.</value>
		public Action<int> TaskProgressInitHandler
		{
			get { return _taskProgressInitHandler; }
		}

		/// <summary>
		/// Gets the task progress task start handler.
		/// </summary>
		/// <value>The task progress task start handler.</value>
		public Action<string> TaskProgressTaskStartHandler
		{
			get { return _taskProgressTaskStartHandler; }
		}

		/// <summary>
		/// Gets the task progress task completed handler.
		/// </summary>
		/// <value>The task progress task completed handler.</value>
		public Action TaskProgressTaskCompletedHandler
		{
			get { return _taskProgressTaskCompletedHandler; }
		}

		/// <summary>
		/// Gets the subtask progress init handler.
		/// </summary>
		/// <value>The subtask progress init handler.</value>
		public Action<int> SubTaskProgressInitHandler
		{
			get { return _subTaskProgressInitHandler; }
		}

		/// <summary>
		/// Gets the subtask progress task start handler.
		/// </summary>
		/// <value>The subtask progress task start handler.</value>
		public Action<string> SubTaskProgressTaskStartHandler
		{
			get { return _subTaskProgressTaskStartHandler; }
		}
		
		/// <summary>
		/// Gets the subtask progress task completed handler.
		/// </summary>
		/// <value>The subtask progress task completed handler.</value>
		public Action SubTaskProgressTaskCompletedHandler
		{
			get { return _subTaskProgressTaskCompletedHandler; }
		}
		#endregion
	}
}
