namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class ActivityViewer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this._commandsGroupBox = new System.Windows.Forms.GroupBox();
			this._commandsChart = new BRINENOR.Tools.OrmProfiler.Client.Controls.RangeSelectionChartControl();
			this._connectionsGroupBox = new System.Windows.Forms.GroupBox();
			this._connectionsChart = new BRINENOR.Tools.OrmProfiler.Client.Controls.RangeSelectionChartControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this._rangeLabel = new System.Windows.Forms.Label();
			this._createSnapshotFromRangeButton = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this._commandsGroupBox.SuspendLayout();
			this._connectionsGroupBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this._commandsGroupBox);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this._connectionsGroupBox);
			this.splitContainer1.Size = new System.Drawing.Size(984, 520);
			this.splitContainer1.SplitterDistance = 258;
			this.splitContainer1.TabIndex = 0;
			// 
			// _commandsGroupBox
			// 
			this._commandsGroupBox.Controls.Add(this._commandsChart);
			this._commandsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commandsGroupBox.Location = new System.Drawing.Point(0, 0);
			this._commandsGroupBox.Name = "_commandsGroupBox";
			this._commandsGroupBox.Size = new System.Drawing.Size(984, 258);
			this._commandsGroupBox.TabIndex = 0;
			this._commandsGroupBox.TabStop = false;
			this._commandsGroupBox.Text = "Commands per second";
			// 
			// _commandsChart
			// 
			this._commandsChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commandsChart.Location = new System.Drawing.Point(3, 16);
			this._commandsChart.Name = "_commandsChart";
			this._commandsChart.Size = new System.Drawing.Size(978, 239);
			this._commandsChart.TabIndex = 0;
			this._commandsChart.RangeSelected += new System.EventHandler<BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<BRINENOR.Tools.Algorithmia.GeneralDataStructures.Pair<System.DateTime, System.DateTime>>>(this._chart_RangeSelected);
			// 
			// _connectionsGroupBox
			// 
			this._connectionsGroupBox.Controls.Add(this._connectionsChart);
			this._connectionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._connectionsGroupBox.Location = new System.Drawing.Point(0, 0);
			this._connectionsGroupBox.Name = "_connectionsGroupBox";
			this._connectionsGroupBox.Size = new System.Drawing.Size(984, 258);
			this._connectionsGroupBox.TabIndex = 0;
			this._connectionsGroupBox.TabStop = false;
			this._connectionsGroupBox.Text = "Connections per second";
			// 
			// _connectionsChart
			// 
			this._connectionsChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this._connectionsChart.Location = new System.Drawing.Point(3, 16);
			this._connectionsChart.Name = "_connectionsChart";
			this._connectionsChart.Size = new System.Drawing.Size(978, 239);
			this._connectionsChart.TabIndex = 0;
			this._connectionsChart.RangeSelected += new System.EventHandler<BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<BRINENOR.Tools.Algorithmia.GeneralDataStructures.Pair<System.DateTime, System.DateTime>>>(this._chart_RangeSelected);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._rangeLabel);
			this.panel1.Controls.Add(this._createSnapshotFromRangeButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 520);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(984, 36);
			this.panel1.TabIndex = 1;
			// 
			// _rangeLabel
			// 
			this._rangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._rangeLabel.AutoEllipsis = true;
			this._rangeLabel.Location = new System.Drawing.Point(3, 12);
			this._rangeLabel.Name = "_rangeLabel";
			this._rangeLabel.Size = new System.Drawing.Size(755, 13);
			this._rangeLabel.TabIndex = 0;
			this._rangeLabel.Text = "Select a range in a graph with the mouse to create a snapshot from it.";
			// 
			// _createSnapshotFromRangeButton
			// 
			this._createSnapshotFromRangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._createSnapshotFromRangeButton.Enabled = false;
			this._createSnapshotFromRangeButton.Location = new System.Drawing.Point(764, 7);
			this._createSnapshotFromRangeButton.Name = "_createSnapshotFromRangeButton";
			this._createSnapshotFromRangeButton.Size = new System.Drawing.Size(217, 23);
			this._createSnapshotFromRangeButton.TabIndex = 1;
			this._createSnapshotFromRangeButton.Text = "Create snapshot from selected range";
			this._createSnapshotFromRangeButton.UseVisualStyleBackColor = true;
			this._createSnapshotFromRangeButton.Click += new System.EventHandler(this._createSnapshotFromRangeButton_Click);
			// 
			// ActivityViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Name = "ActivityViewer";
			this.Size = new System.Drawing.Size(984, 556);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this._commandsGroupBox.ResumeLayout(false);
			this._connectionsGroupBox.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox _commandsGroupBox;
		private RangeSelectionChartControl _commandsChart;
		private System.Windows.Forms.GroupBox _connectionsGroupBox;
		private RangeSelectionChartControl _connectionsChart;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label _rangeLabel;
		private System.Windows.Forms.Button _createSnapshotFromRangeButton;
	}
}
