/*
 * Lets the user pause, resume or finish recording of the profiling snapshot passed to the
 * constructor. The constructor shows the start time, subscribes to the shared dispatcher's
 * ReceivingData event and then calls ReflectState. ReflectState is where every state change ends
 * up, setting the action button caption and the status text. Done stops the snapshot and returns
 * OK, while Cancel (also bound to Escape) returns Cancel without stopping it. Dispose removes the
 * event subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Form to control recording.
	/// </summary>
	public class RecorderControl : Form
	{
		private Snapshot _currentSnapshot;
		/// <summary>
		/// Becomes true once any data has arrived and never goes back to false; it only changes the
		/// Recording status text.
		/// </summary>
		private bool _dataReceived;
		private IContainer components;
		private Button _actionButton;
		private Button _doneButton;
		private Label label1;
		private Label label2;
		private TextBox _startedOnTextBox;
		private TextBox _currentStateTextBox;
		private Button _cancelButton;

		/// <summary>
		/// CTor
		/// </summary>
		public RecorderControl(Snapshot snapshot)
		{
			InitializeComponent();
			_currentSnapshot = snapshot;
			// A snapshot that already holds data counts as having received data, so the status
			// shows "(data received)" before any new event.
			_dataReceived = (_currentSnapshot != null) && !_currentSnapshot.IsEmpty;
			if(_currentSnapshot != null)
			{
				// With a null snapshot this box stays blank and ReflectState leaves the designer
				// texts in place.
				_startedOnTextBox.Text = snapshot.StartedOn.ToString("dd-MMM-yyyy HH:mm:ss");
			}

			// get eventdispatcher instance and get notified when data is being received.
			EventDispatcher dispatcher = EventDispatcherSingleton.GetInstance();
			if(dispatcher != null)
			{
				dispatcher.ReceivingData += this.dispatcher_ReceivingData;
			}
			// Must run after both fields are set, because ReflectState reads _currentSnapshot and
			// _dataReceived.
			ReflectState();
		}


		/// <summary>
		/// Invoked when the window handle is being loaded. Sets the focus to the Done button
		/// </summary>
		/// <param name="e">EventArgs instance</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_doneButton.Focus();
		}


		/// <summary>
		/// clean up resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// unsubscribe from the received data event
			EventDispatcher dispatcher = EventDispatcherSingleton.GetInstance();
			if(dispatcher != null)
			{
				// Without this the dispatcher instance would keep calling into this form after it
				// is disposed.
				dispatcher.ReceivingData -= this.dispatcher_ReceivingData;
			}
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Refresh the looks of the controls based on the state of the snapshot
		/// </summary>
		private void ReflectState()
		{
			if(_currentSnapshot == null)
			{
				return;
			}
			// Any other state leaves the controls unchanged.
			switch(_currentSnapshot.State)
			{
				case SnapshotState.Recording:
					_actionButton.Text = "Pause profiling";
					_currentStateTextBox.Text = "Profiling" + ((_dataReceived ? "... (data received)" : "... (no data received)"));
					break;
				case SnapshotState.Idle:
					_actionButton.Text = "Resume profiling";
					_currentStateTextBox.Text = "Idle, not profiling...";
					break;
			}
		}
		

		/// <summary>
		/// Executes action.
		/// </summary>
		private void HandleActionClick()
		{
			if(_currentSnapshot == null)
			{
				return;
			}
			// Toggles the snapshot: Recording goes to Stop, Idle goes to Record, and then
			// ReflectState reads the new State.
			switch(_currentSnapshot.State)
			{
				case SnapshotState.Recording:
					_currentSnapshot.Stop();
					break;
				case SnapshotState.Idle:
					_currentSnapshot.Record();
					break;
			}
			ReflectState();
		}
		

		private void _doneButton_Click(object sender, System.EventArgs e)
		{
			if(_currentSnapshot != null)
			{
				// Done ends recording before closing, while Cancel leaves the snapshot in its
				// current state.
				_currentSnapshot.Stop();
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}


		private void _actionButton_Click(object sender, System.EventArgs e)
		{
			HandleActionClick();
		}


		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}


		/// <summary>
		/// Handles the received data event for the dispatcher.
		/// </summary>
		private void dispatcher_ReceivingData(object sender, EventArgs e)
		{
			// For example, while Recording the status changes from "Profiling... (no data
			// received)" to "Profiling... (data received)".
			_dataReceived = true;
			ReflectState();
		}


		/// <summary>
		/// Builds the controls of the form.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RecorderControl));
			this._actionButton = new Button();
			this._doneButton = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this._startedOnTextBox = new TextBox();
			this._currentStateTextBox = new TextBox();
			this._cancelButton = new Button();
			this.SuspendLayout();
			// 
			// _actionButton
			// 
			this._actionButton.Location = new Point(268, 35);
			this._actionButton.Name = "_actionButton";
			this._actionButton.Size = new Size(139, 23);
			this._actionButton.TabIndex = 0;
			this._actionButton.Text = "Pause";
			this._actionButton.UseVisualStyleBackColor = true;
			this._actionButton.Click += this._actionButton_Click;
			// 
			// _doneButton
			// 
			this._doneButton.Location = new Point(130, 75);
			this._doneButton.Name = "_doneButton";
			this._doneButton.Size = new Size(75, 23);
			this._doneButton.TabIndex = 1;
			this._doneButton.Text = "Done";
			this._doneButton.UseVisualStyleBackColor = true;
			this._doneButton.Click += this._doneButton_Click;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(9, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Started on";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(9, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(67, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Current state";
			// 
			// _startedOnTextBox
			// 
			this._startedOnTextBox.Location = new Point(86, 10);
			this._startedOnTextBox.Name = "_startedOnTextBox";
			this._startedOnTextBox.ReadOnly = true;
			this._startedOnTextBox.Size = new Size(176, 20);
			this._startedOnTextBox.TabIndex = 1;
			this._startedOnTextBox.TabStop = false;
			// 
			// _currentStateTextBox
			// 
			this._currentStateTextBox.Location = new Point(86, 37);
			this._currentStateTextBox.Name = "_currentStateTextBox";
			this._currentStateTextBox.ReadOnly = true;
			this._currentStateTextBox.Size = new Size(176, 20);
			this._currentStateTextBox.TabIndex = 3;
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new Point(211, 75);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += this._cancelButton_Click;
			// 
			// RecorderControl
			// 
			this.AcceptButton = this._doneButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new Size(416, 110);
			this.Controls.Add(this._currentStateTextBox);
			this.Controls.Add(this._startedOnTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._doneButton);
			this.Controls.Add(this._actionButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "RecorderControl";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Snapshot Recording Control";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
