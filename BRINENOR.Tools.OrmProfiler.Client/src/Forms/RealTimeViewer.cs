/*
 * Hosts the live view of profiling data as a child window of the main window. OnLoad reads the
 * interval length and auto-cleanup preferences, creates one RealTimeViewReceiver and hands it to
 * the controller, the activity graphs and every per-application viewer, so they all work on the
 * same data. The controller calls back into AddApplicationViewer for each new application instance
 * and raises RefreshGraphsTick and DataCleared, which the form answers by redrawing or emptying
 * its views. Button clicks first toggle state through the controller, then read IsPaused and
 * IsRecording back to set the button icons, the button texts and the window title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controllers;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	///     Viewer which allows the user to inspect data collected in real time
	/// </summary>
	public class RealTimeViewer : Form
	{
		/// <summary>
		/// Created in OnLoad and null before then, which is why Dispose, CleanUpAfterClose and
		/// AddApplicationViewer check it before use.
		/// </summary>
		private RealTimeViewerController _viewerController;
		private RealTimeViewReceiver _receiver;
		/// <summary>
		/// Base title captured at load time, so ShowStatusInTitle can rebuild Text from it instead
		/// of appending to the text it set last time.
		/// </summary>
		private string _originalTitle;

		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.Tab.UITab _applicationTabs;
		private System.Windows.Forms.TabControl _viewTabs;
		private System.Windows.Forms.TabPage _connectionsTab;
		private System.Windows.Forms.TabPage _graphsTab;
		private System.Windows.Forms.Label _autoCleanupLabel1;
		private Janus.Windows.GridEX.EditControls.NumericEditBox _intervalTextBox;
		private System.Windows.Forms.ErrorProvider _mainErrorProvider;
		private System.Windows.Forms.Label _waitingLabel;
		private System.Windows.Forms.GroupBox _autoCleanupGroup;
		private System.Windows.Forms.CheckBox _enableDataCleanUpCheckBox;
		private System.Windows.Forms.Label _autoCleanupLabel2;
		private System.Windows.Forms.Button _recordStopButton;
		private System.Windows.Forms.Button _pauseRunButton;
		private System.Windows.Forms.Button _clearButton;
		private ActivityViewer _activityViewer;
		private System.Windows.Forms.Button _editRealTimeAnalysisSettingsButton;
		private System.Windows.Forms.ImageList _buttonIcons;

		/// <summary>
		///     Constructor
		/// </summary>
		public RealTimeViewer()
		{
			InitializeComponent();
		}

		/// <summary>
		///     Raises the Load event
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// Must run before ShowStatusInTitle first changes Text; otherwise status suffixes
			// would pile up in the title.
			_originalTitle = Text;
			int intervalLengthInSeconds = CoreStateSingleton.GetInstance().Preferences.IntervalLengthInSeconds;
			bool autoCleanUpData = CoreStateSingleton.GetInstance().Preferences.AutoCleanUpData;

			// create the receiver first
			_receiver = new RealTimeViewReceiver(intervalLengthInSeconds);

			// create the controller, will also handle events 		
			_viewerController = new RealTimeViewerController(this, _receiver, message => AddApplicationViewer(message));
			// These handlers keep the graphs and tabs in step with the controller's timer and its
			// data resets.
			_viewerController.RefreshGraphsTick += _viewerController_RefreshGraphsTick;
			_viewerController.DataCleared += this._viewerController_DataCleared;

			// Preferences are copied into the controls only after the receiver exists, because
			// changing the checkbox runs EnableDisableAutoCleanup, which writes to the receiver.
			_intervalTextBox.Value = intervalLengthInSeconds;
			_enableDataCleanUpCheckBox.Checked = autoCleanUpData;
			// Called explicitly because CheckedChanged fires only when the value changes; when the
			// preference is false, no event fires and the controls would stay enabled.
			this.EnableDisableAutoCleanup(autoCleanUpData);
			this.ShowStatusInTitle();

			// initialize activity viewer
			_activityViewer.Initialize(_receiver);
		}


		/// <summary>
		///     Releases the unmanaged resources used and optionally releases the managed resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
				if(_viewerController != null)
				{
					// The controller was created by this form, so it is disposed along with it.
					_viewerController.Dispose();
				}
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closed" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
			// Controller cleanup runs before the parent is told; the cast expects this form to be
			// an MDI child of MainWindow.
			this.CleanUpAfterClose();
			((MainWindow)this.MdiParent).OnMdiChildClosed(this);
            base.OnClosed(e);
        }

		private void CleanUpAfterClose()
		{
			if(_viewerController != null)
			{
				_viewerController.CleanUpAfterClose();
			}
		}


		/// <summary>
		///     Adds an application viewer for the application instance and start processing messages for that particular
		///     app instance
		/// </summary>
		/// <param name="message"></param>
		private void AddApplicationViewer(ModelEventArgs<ApplicationInstance> message)
		{
			// Layout is suspended while the tab page and its viewer are built and docked, so the
			// tab strip lays out once.
			_applicationTabs.SuspendLayout();
			var appTab = new Janus.Windows.UI.Tab.UITabPage(message.Value.ApplicationName);
			var newAppViewer = new RealTimeApplicationViewer(message.Value, _receiver);
			newAppViewer.Dock = DockStyle.Fill;
			appTab.Controls.Add(newAppViewer);
			_applicationTabs.TabPages.Add(appTab);
			_applicationTabs.ResumeLayout();
			// The first application that arrives replaces the waiting message with its tab.
			_waitingLabel.Visible = false;
			if(_viewerController != null)
			{
				// Registers the viewer so the controller can pass that application's messages on
				// to it.
				_viewerController.RegisterRealTimeApplicationViewer(newAppViewer);
			}
		}


		/// <summary>
		///     Shows the status in the Title bar (recording, paused, running)
		/// </summary>
		private void ShowStatusInTitle()
		{
			// Example: recording and paused gives "Real-time Viewer -- Recording --  (Paused)";
			// neither gives the bare title.
			string suffix = string.Empty;
			if(_viewerController.IsRecording)
			{
				suffix += " -- Recording -- ";
			}
			if (_viewerController.IsPaused)
			{
				suffix += " (Paused)";
			}
			Text = _originalTitle + suffix;
		}


		/// <summary>
		///     Sets the enables of the auto data cleanup group to correct values.
		/// </summary>
		private void EnableDisableAutoCleanup(bool enableAutoCleanup)
		{
			// Disable/enable controls in auto-cleanup group box
			_autoCleanupLabel1.Enabled = enableAutoCleanup;
			_autoCleanupLabel2.Enabled = enableAutoCleanup;
			_intervalTextBox.Enabled = enableAutoCleanup;
			// Also sets the flag on the shared receiver, so toggling the checkbox takes effect
			// right away and does not only change the controls.
			_receiver.EnableAutoCleanup = enableAutoCleanup;			
		}


		/// <summary>
		///     Properly handles clicking on the Pause/Run button
		/// </summary>
		private void HandlePauseRunClick()
		{
			// The state is toggled first, and the button is then built from the resulting state:
			// when paused it offers Run with the play icon.
			_viewerController.HandlePauseRunToggle();
			if(_viewerController.IsPaused)
			{
				_pauseRunButton.ImageIndex = (int)IconIndex.Play;
				_pauseRunButton.Text = "R&un";
			}
			else
			{
				_pauseRunButton.ImageIndex = (int) IconIndex.Pause;
				_pauseRunButton.Text = "&Pause";
			}		
			ShowStatusInTitle();
		}


		/// <summary>
		///     Properly handles clicking on the Record/Stop button
		/// </summary>
		private void HandleRecordStopClick()
		{
			_viewerController.HandleRecordStopToggle();
			if(_viewerController.IsRecording)
			{
				_recordStopButton.ImageIndex = (int) IconIndex.Stop;
				_recordStopButton.Text = "&Stop recording";
				// Clear stays disabled while a recording is in progress.
				_clearButton.Enabled = false;
			}
			else
			{
				_recordStopButton.ImageIndex = (int) IconIndex.Record;
				_recordStopButton.Text = "&Record to snapshot";
				_clearButton.Enabled = true;
			}
			ShowStatusInTitle();
		}


		/// <summary>
		///     Properly handles clicking on the Clear button
		/// </summary>
		private void HandleClear()
		{
			_viewerController.ClearData();
		}


		private void _viewerController_RefreshGraphsTick(object sender, EventArgs e)
		{
			// Graphs render only once OnLoad has created the receiver.
			if(_receiver != null)
			{
				_activityViewer.RenderGraphs();
			}
		}


		/// <summary>
		///     Create a snapshot from the data which is displayed in the current selected tab for the selected range
		/// </summary>
		private void HandleCreateSnapshotFromRange()
		{
			Pair<DateTime, DateTime> rangeInLTZ = _activityViewer.RangeSelectedLTZ;
			// A null range means nothing is selected in the graphs, and no snapshot is made.
			if(rangeInLTZ == null)
			{
				return;
			}
			_viewerController.HandleCreateSnapshotFromRange(rangeInLTZ.Value1, rangeInLTZ.Value2);
		}


		private void _viewerController_DataCleared(object sender, EventArgs e)
		{
			// Removes every application tab and empties the graphs after the controller has
			// cleared its data.
			_applicationTabs.TabPages.Clear();
			_activityViewer.Clear();
		}


		private void _intervalTextBox_Validating(object sender, CancelEventArgs e)
		{
			string errorMessage = string.Empty;
			// Example: 5 cancels validation and shows the error; 10 passes, and the empty message
			// removes any earlier error mark.
			if(Convert.ToInt32(_intervalTextBox.Value) < 10)
			{
				e.Cancel = true;
				errorMessage = "Value can't be smaller than 10";
			}
			_mainErrorProvider.SetError(_intervalTextBox, errorMessage);
		}

		private void _intervalTextBox_Validated(object sender, EventArgs e)
		{
			// Validated follows only an uncancelled Validating, so the receiver is given only
			// intervals of at least 10 seconds.
			_receiver.IntervalLength = Convert.ToInt32(_intervalTextBox.Value);
		}

		private void _enableDataCleanUpCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableAutoCleanup(_enableDataCleanUpCheckBox.Checked);
		}

		private void _pauseRunButton_Click(object sender, EventArgs e)
		{
			HandlePauseRunClick();
		}

		private void _recordStopButton_Click(object sender, EventArgs e)
		{
			HandleRecordStopClick();
		}

		private void _clearButton_Click(object sender, EventArgs e)
		{
			HandleClear();
		}

		private void _activityViewer_CreateSnapshotFromRangeClicked(object sender, EventArgs e)
		{
			this.HandleCreateSnapshotFromRange();
		}

		private void _editRealTimeAnalysisSettingsButton_Click(object sender, EventArgs e)
		{
			// Opens the real-time analysis settings from the core state in the main GUI's editor.
			GuiStateSingleton.GetInstance().GuiController.OpenRealTimeAnalysisSettingsInEditor(CoreStateSingleton.GetInstance().RealTimeAnalysisSettingsToUse);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The key order in _buttonIcons (record, stop, pause, play) must match the IconIndex
		/// values used to pick button images.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeViewer));
			this._applicationTabs = new Janus.Windows.UI.Tab.UITab();
			this._viewTabs = new System.Windows.Forms.TabControl();
			this._connectionsTab = new System.Windows.Forms.TabPage();
			this._waitingLabel = new System.Windows.Forms.Label();
			this._graphsTab = new System.Windows.Forms.TabPage();
			this._activityViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ActivityViewer();
			this._autoCleanupLabel1 = new System.Windows.Forms.Label();
			this._intervalTextBox = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this._mainErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this._autoCleanupGroup = new System.Windows.Forms.GroupBox();
			this._enableDataCleanUpCheckBox = new System.Windows.Forms.CheckBox();
			this._autoCleanupLabel2 = new System.Windows.Forms.Label();
			this._pauseRunButton = new System.Windows.Forms.Button();
			this._recordStopButton = new System.Windows.Forms.Button();
			this._clearButton = new System.Windows.Forms.Button();
			this._editRealTimeAnalysisSettingsButton = new System.Windows.Forms.Button();
			this._buttonIcons = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this._applicationTabs)).BeginInit();
			this._viewTabs.SuspendLayout();
			this._connectionsTab.SuspendLayout();
			this._graphsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._mainErrorProvider)).BeginInit();
			this._autoCleanupGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// _applicationTabs
			// 
			this._applicationTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this._applicationTabs.Location = new System.Drawing.Point(3, 3);
			this._applicationTabs.Name = "_applicationTabs";
			this._applicationTabs.PageBorder = (Janus.Windows.UI.Tab.PageBorder)1;
			this._applicationTabs.ShowFocusRectangle = false;
			this._applicationTabs.Size = new System.Drawing.Size(984, 556);
			this._applicationTabs.TabDisplay = Janus.Windows.UI.Tab.TabDisplay.Text;
			this._applicationTabs.TabIndex = 1;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackColor = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlDark;
			this._applicationTabs.TabsStateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this._applicationTabs.TabsStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._applicationTabs.TabsStateStyles.HotFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this._applicationTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackColorGradient = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabsStateStyles.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this._applicationTabs.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Bottom;
			this._applicationTabs.TabStripFormatStyle.BackColor = System.Drawing.SystemColors.Control;
			this._applicationTabs.TabStripFormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlLight;
			this._applicationTabs.TabStripFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this._applicationTabs.UseThemes = false;
			this._applicationTabs.VisualStyle = (Janus.Windows.UI.Tab.TabVisualStyle)2;
			// 
			// _viewTabs
			// 
			this._viewTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._viewTabs.Controls.Add(this._connectionsTab);
			this._viewTabs.Controls.Add(this._graphsTab);
			this._viewTabs.Location = new System.Drawing.Point(4, 62);
			this._viewTabs.Name = "_viewTabs";
			this._viewTabs.SelectedIndex = 0;
			this._viewTabs.Size = new System.Drawing.Size(998, 588);
			this._viewTabs.TabIndex = 5;
			// 
			// _connectionsTab
			// 
			this._connectionsTab.Controls.Add(this._waitingLabel);
			this._connectionsTab.Controls.Add(this._applicationTabs);
			this._connectionsTab.Location = new System.Drawing.Point(4, 22);
			this._connectionsTab.Name = "_connectionsTab";
			this._connectionsTab.Padding = new System.Windows.Forms.Padding(3);
			this._connectionsTab.Size = new System.Drawing.Size(990, 562);
			this._connectionsTab.TabIndex = 0;
			this._connectionsTab.Text = "Chronological Connections View";
			this._connectionsTab.UseVisualStyleBackColor = true;
			// 
			// _waitingLabel
			// 
			this._waitingLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._waitingLabel.AutoSize = true;
			this._waitingLabel.Location = new System.Drawing.Point(424, 275);
			this._waitingLabel.Name = "_waitingLabel";
			this._waitingLabel.Size = new System.Drawing.Size(130, 13);
			this._waitingLabel.TabIndex = 2;
			this._waitingLabel.Text = "Waiting for profiling data...";
			// 
			// _graphsTab
			// 
			this._graphsTab.Controls.Add(this._activityViewer);
			this._graphsTab.Location = new System.Drawing.Point(4, 22);
			this._graphsTab.Name = "_graphsTab";
			this._graphsTab.Padding = new System.Windows.Forms.Padding(3);
			this._graphsTab.Size = new System.Drawing.Size(990, 562);
			this._graphsTab.TabIndex = 1;
			this._graphsTab.Text = "Activity Graphs";
			this._graphsTab.UseVisualStyleBackColor = true;
			// 
			// _activityViewer
			// 
			this._activityViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._activityViewer.Location = new System.Drawing.Point(3, 3);
			this._activityViewer.Name = "_activityViewer";
			this._activityViewer.Size = new System.Drawing.Size(984, 556);
			this._activityViewer.TabIndex = 0;
			this._activityViewer.CreateSnapshotFromRangeClicked += new System.EventHandler(this._activityViewer_CreateSnapshotFromRangeClicked);
			// 
			// _autoCleanupLabel1
			// 
			this._autoCleanupLabel1.AutoSize = true;
			this._autoCleanupLabel1.Location = new System.Drawing.Point(7, 20);
			this._autoCleanupLabel1.Name = "_autoCleanupLabel1";
			this._autoCleanupLabel1.Size = new System.Drawing.Size(203, 13);
			this._autoCleanupLabel1.TabIndex = 4;
			this._autoCleanupLabel1.Text = "Auto-remove all collected data older than ";
			// 
			// _intervalTextBox
			// 
			this._intervalTextBox.AllowParentheses = Janus.Windows.GridEX.TriState.True;
			this._intervalTextBox.DecimalDigits = 0;
			this._intervalTextBox.Location = new System.Drawing.Point(216, 17);
			this._intervalTextBox.MaxLength = 6;
			this._intervalTextBox.Name = "_intervalTextBox";
			this._intervalTextBox.Size = new System.Drawing.Size(47, 20);
			this._intervalTextBox.TabIndex = 1;
			this._intervalTextBox.Text = "0";
			this._intervalTextBox.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this._intervalTextBox.Validating += new System.ComponentModel.CancelEventHandler(this._intervalTextBox_Validating);
			this._intervalTextBox.Validated += new System.EventHandler(this._intervalTextBox_Validated);
			// 
			// _mainErrorProvider
			// 
			this._mainErrorProvider.ContainerControl = this;
			// 
			// _autoCleanupGroup
			// 
			this._autoCleanupGroup.Controls.Add(this._enableDataCleanUpCheckBox);
			this._autoCleanupGroup.Controls.Add(this._intervalTextBox);
			this._autoCleanupGroup.Controls.Add(this._autoCleanupLabel2);
			this._autoCleanupGroup.Controls.Add(this._autoCleanupLabel1);
			this._autoCleanupGroup.Location = new System.Drawing.Point(4, 8);
			this._autoCleanupGroup.Name = "_autoCleanupGroup";
			this._autoCleanupGroup.Size = new System.Drawing.Size(324, 48);
			this._autoCleanupGroup.TabIndex = 0;
			this._autoCleanupGroup.TabStop = false;
			this._autoCleanupGroup.Text = "Auto Data Cleanup ";
			// 
			// _enableDataCleanUpCheckBox
			// 
			this._enableDataCleanUpCheckBox.AutoSize = true;
			this._enableDataCleanUpCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._enableDataCleanUpCheckBox.Location = new System.Drawing.Point(104, 0);
			this._enableDataCleanUpCheckBox.Name = "_enableDataCleanUpCheckBox";
			this._enableDataCleanUpCheckBox.Size = new System.Drawing.Size(15, 14);
			this._enableDataCleanUpCheckBox.TabIndex = 0;
			this._enableDataCleanUpCheckBox.UseVisualStyleBackColor = true;
			this._enableDataCleanUpCheckBox.CheckedChanged += new System.EventHandler(this._enableDataCleanUpCheckBox_CheckedChanged);
			// 
			// _autoCleanupLabel2
			// 
			this._autoCleanupLabel2.AutoSize = true;
			this._autoCleanupLabel2.Location = new System.Drawing.Point(269, 20);
			this._autoCleanupLabel2.Name = "_autoCleanupLabel2";
			this._autoCleanupLabel2.Size = new System.Drawing.Size(47, 13);
			this._autoCleanupLabel2.TabIndex = 4;
			this._autoCleanupLabel2.Text = "seconds";
			// 
			// _pauseRunButton
			// 
			this._pauseRunButton.ImageIndex = 2;
			this._pauseRunButton.ImageList = this._buttonIcons;
			this._pauseRunButton.Location = new System.Drawing.Point(334, 20);
			this._pauseRunButton.Name = "_pauseRunButton";
			this._pauseRunButton.Size = new System.Drawing.Size(77, 28);
			this._pauseRunButton.TabIndex = 1;
			this._pauseRunButton.Text = "&Pause";
			this._pauseRunButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._pauseRunButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._pauseRunButton.UseVisualStyleBackColor = true;
			this._pauseRunButton.Click += new System.EventHandler(this._pauseRunButton_Click);
			// 
			// _recordStopButton
			// 
			this._recordStopButton.ImageIndex = 0;
			this._recordStopButton.ImageList = this._buttonIcons;
			this._recordStopButton.Location = new System.Drawing.Point(417, 20);
			this._recordStopButton.Name = "_recordStopButton";
			this._recordStopButton.Size = new System.Drawing.Size(141, 28);
			this._recordStopButton.TabIndex = 2;
			this._recordStopButton.Text = "&Record to snapshot";
			this._recordStopButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._recordStopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._recordStopButton.UseVisualStyleBackColor = true;
			this._recordStopButton.Click += new System.EventHandler(this._recordStopButton_Click);
			// 
			// _clearButton
			// 
			this._clearButton.Location = new System.Drawing.Point(738, 20);
			this._clearButton.Name = "_clearButton";
			this._clearButton.Size = new System.Drawing.Size(75, 28);
			this._clearButton.TabIndex = 4;
			this._clearButton.Text = "&Clear";
			this._clearButton.UseVisualStyleBackColor = true;
			this._clearButton.Click += new System.EventHandler(this._clearButton_Click);
			// 
			// _editRealTimeAnalysisSettingsButton
			// 
			this._editRealTimeAnalysisSettingsButton.Location = new System.Drawing.Point(564, 20);
			this._editRealTimeAnalysisSettingsButton.Name = "_editRealTimeAnalysisSettingsButton";
			this._editRealTimeAnalysisSettingsButton.Size = new System.Drawing.Size(159, 28);
			this._editRealTimeAnalysisSettingsButton.TabIndex = 3;
			this._editRealTimeAnalysisSettingsButton.Text = "Real-&time analysis settings...";
			this._editRealTimeAnalysisSettingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._editRealTimeAnalysisSettingsButton.UseVisualStyleBackColor = true;
			this._editRealTimeAnalysisSettingsButton.Click += new System.EventHandler(this._editRealTimeAnalysisSettingsButton_Click);
			// 
			// _buttonIcons
			// 
			this._buttonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_buttonIcons.ImageStream")));
			this._buttonIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._buttonIcons.Images.SetKeyName(0, "recordIcon_16x16.png");
			this._buttonIcons.Images.SetKeyName(1, "stopIcon_16x16.png");
			this._buttonIcons.Images.SetKeyName(2, "pauseIcon_16x16.png");
			this._buttonIcons.Images.SetKeyName(3, "playIcon_16x16.png");
			// 
			// RealTimeViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(1005, 653);
			this.Controls.Add(this._editRealTimeAnalysisSettingsButton);
			this.Controls.Add(this._clearButton);
			this.Controls.Add(this._recordStopButton);
			this.Controls.Add(this._pauseRunButton);
			this.Controls.Add(this._autoCleanupGroup);
			this.Controls.Add(this._viewTabs);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RealTimeViewer";
			this.Text = "Real-time Viewer";
			((System.ComponentModel.ISupportInitialize)(this._applicationTabs)).EndInit();
			this._viewTabs.ResumeLayout(false);
			this._connectionsTab.ResumeLayout(false);
			this._connectionsTab.PerformLayout();
			this._graphsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._mainErrorProvider)).EndInit();
			this._autoCleanupGroup.ResumeLayout(false);
			this._autoCleanupGroup.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Enum
		/// <summary>
		/// icon indices into _buttonIcons ImageList
		/// </summary>
		private enum IconIndex
		{
			/// <summary>
			/// These values index _buttonIcons; reordering the images in InitializeComponent
			/// without changing them would show the wrong icons.
			/// </summary>
			Record = 0,
			Stop = 1,
			Pause = 2,
			Play = 3
		}
		#endregion
	}
}
