using System;
using System.Windows.Forms;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Modeless window which shows the progress of a long running job: one bar for the tasks (e.g. filter, analyze) and one bar for the
	/// subtasks of the current task. Opened and closed through the ProgressViewerStarter, which hands the handlers below to the job.
	/// </summary>
	public partial class ProgressViewer : Form
	{
		#region Class Member Declarations
		private readonly Action<int> _taskProgressInitHandler, _subTaskProgressInitHandler;
		private readonly Action<string> _taskProgressTaskStartHandler, _subTaskProgressTaskStartHandler;
		private readonly Action _taskProgressTaskCompletedHandler, _subTaskProgressTaskCompletedHandler;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public ProgressViewer()
		{
			InitializeComponent();
			_taskProgressInitHandler = n => RunOnUIThread(() => InitProgress(_taskProgressBar, _taskLabel, n));
			_taskProgressTaskStartHandler = s => RunOnUIThread(() => StartStep(_taskLabel, s));
			_taskProgressTaskCompletedHandler = () => RunOnUIThread(() => CompleteStep(_taskProgressBar));
			_subTaskProgressInitHandler = n => RunOnUIThread(() => InitProgress(_subTaskProgressBar, _subTaskLabel, n));
			_subTaskProgressTaskStartHandler = s => RunOnUIThread(() => StartStep(_subTaskLabel, s));
			_subTaskProgressTaskCompletedHandler = () => RunOnUIThread(() => CompleteStep(_subTaskProgressBar));
		}


		/// <summary>
		/// Sets the visible property. Called through Invoke by the starter, so it runs on the UI thread.
		/// </summary>
		/// <param name="visible">the new value for Visible</param>
		public void SetVisibleProperty(bool visible)
		{
			this.Visible = visible;
		}


		/// <summary>
		/// Runs the action on the thread which owns this window and repaints the window and its controls right away: the job reporting
		/// progress mostly runs on the UI thread itself, so no paint message would be handled before it ends.
		/// </summary>
		/// <param name="toRun">the action to run.</param>
		private void RunOnUIThread(Action toRun)
		{
			if(this.IsDisposed)
			{
				return;
			}
			if(this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() => RunOnUIThread(toRun)));
				return;
			}
			toRun();
			this.Refresh();
			foreach(Control control in this.Controls)
			{
				control.Update();
			}
		}


		/// <summary>
		/// Resets the bar to 0 of the number of steps specified.
		/// </summary>
		private static void InitProgress(ProgressBar bar, Label descriptionLabel, int numberOfSteps)
		{
			bar.Minimum = 0;
			bar.Maximum = Math.Max(1, numberOfSteps);
			bar.Value = 0;
			descriptionLabel.Text = string.Empty;
		}


		/// <summary>
		/// Shows the description of the step which starts.
		/// </summary>
		private static void StartStep(Label descriptionLabel, string description)
		{
			descriptionLabel.Text = description ?? string.Empty;
		}


		/// <summary>
		/// Moves the bar one step further, not past its maximum.
		/// </summary>
		private static void CompleteStep(ProgressBar bar)
		{
			bar.Value = Math.Min(bar.Maximum, bar.Value + 1);
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets the handler which sets the number of tasks.
		/// </summary>
		public Action<int> TaskProgressInitHandler
		{
			get { return _taskProgressInitHandler; }
		}

		/// <summary>
		/// Gets the handler which shows the description of the task which starts.
		/// </summary>
		public Action<string> TaskProgressTaskStartHandler
		{
			get { return _taskProgressTaskStartHandler; }
		}

		/// <summary>
		/// Gets the handler which marks the current task as completed.
		/// </summary>
		public Action TaskProgressTaskCompletedHandler
		{
			get { return _taskProgressTaskCompletedHandler; }
		}

		/// <summary>
		/// Gets the handler which sets the number of subtasks of the current task.
		/// </summary>
		public Action<int> SubTaskProgressInitHandler
		{
			get { return _subTaskProgressInitHandler; }
		}

		/// <summary>
		/// Gets the handler which shows the description of the subtask which starts.
		/// </summary>
		public Action<string> SubTaskProgressTaskStartHandler
		{
			get { return _subTaskProgressTaskStartHandler; }
		}

		/// <summary>
		/// Gets the handler which marks the current subtask as completed.
		/// </summary>
		public Action SubTaskProgressTaskCompletedHandler
		{
			get { return _subTaskProgressTaskCompletedHandler; }
		}
		#endregion
	}
}
