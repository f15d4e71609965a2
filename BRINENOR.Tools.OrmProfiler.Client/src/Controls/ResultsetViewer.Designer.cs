namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class ResultsetViewer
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
			if(disposing && (components != null))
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
			this._limitLabel = new System.Windows.Forms.Label();
			this._executeButton = new System.Windows.Forms.Button();
			this._resultsGroupBox = new System.Windows.Forms.GroupBox();
			this._dataSetViewer = new DataSetViewer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this._numberOfRowsReadLabel = new DevExpress.XtraEditors.LabelControl();
			this._executedOnLabel = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new System.Windows.Forms.Label();
			this._executingGroupBox = new System.Windows.Forms.GroupBox();
			this._cancelingLabel = new System.Windows.Forms.Label();
			this._cancelExecutionButton = new System.Windows.Forms.Button();
			this._connectLabel = new System.Windows.Forms.Label();
			this._queryExecutorBW = new System.ComponentModel.BackgroundWorker();
			this._rowLimit = new System.Windows.Forms.NumericUpDown();
			this._connectionInfo = new BRINENOR.Tools.OrmProfiler.Client.Controls.DatabaseConnectionInfo();
			this._resultsGroupBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this._executingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._rowLimit)).BeginInit();
			this.SuspendLayout();
			// 
			// _limitLabel
			// 
			this._limitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._limitLabel.AutoSize = true;
			this._limitLabel.Location = new System.Drawing.Point(681, 9);
			this._limitLabel.Name = "_limitLabel";
			this._limitLabel.Size = new System.Drawing.Size(28, 13);
			this._limitLabel.TabIndex = 2;
			this._limitLabel.Text = "Limit";
			// 
			// _executeButton
			// 
			this._executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._executeButton.Location = new System.Drawing.Point(788, 4);
			this._executeButton.Name = "_executeButton";
			this._executeButton.Size = new System.Drawing.Size(75, 23);
			this._executeButton.TabIndex = 3;
			this._executeButton.Text = "Execute...";
			this._executeButton.UseVisualStyleBackColor = true;
			this._executeButton.Click += new System.EventHandler(this._executeButton_Click);
			// 
			// _resultsGroupBox
			// 
			this._resultsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this._resultsGroupBox.Controls.Add(this._dataSetViewer);
			this._resultsGroupBox.Controls.Add(this.panel1);
			this._resultsGroupBox.Location = new System.Drawing.Point(4, 29);
			this._resultsGroupBox.Name = "_resultsGroupBox";
			this._resultsGroupBox.Size = new System.Drawing.Size(859, 213);
			this._resultsGroupBox.TabIndex = 4;
			this._resultsGroupBox.TabStop = false;
			this._resultsGroupBox.Text = "Retrieved resultset ";
			// 
			// _dataSetViewer
			// 
			this._dataSetViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dataSetViewer.Location = new System.Drawing.Point(3, 16);
			this._dataSetViewer.Name = "_dataSetViewer";
			this._dataSetViewer.Size = new System.Drawing.Size(853, 167);
			this._dataSetViewer.TabIndex = 8;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this._numberOfRowsReadLabel);
			this.panel1.Controls.Add(this._executedOnLabel);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(3, 183);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(853, 27);
			this.panel1.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(283, 6);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(133, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Total  number of rows read";
			// 
			// _numberOfRowsReadLabel
			// 
			this._numberOfRowsReadLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._numberOfRowsReadLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this._numberOfRowsReadLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._numberOfRowsReadLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._numberOfRowsReadLabel.Location = new System.Drawing.Point(422, 3);
			this._numberOfRowsReadLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._numberOfRowsReadLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._numberOfRowsReadLabel.Name = "_numberOfRowsReadLabel";
			this._numberOfRowsReadLabel.Padding = new System.Windows.Forms.Padding(2);
			this._numberOfRowsReadLabel.Size = new System.Drawing.Size(61, 20);
			this._numberOfRowsReadLabel.TabIndex = 9;
			// 
			// _executedOnLabel
			// 
			this._executedOnLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._executedOnLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this._executedOnLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._executedOnLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._executedOnLabel.Location = new System.Drawing.Point(106, 3);
			this._executedOnLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._executedOnLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._executedOnLabel.Name = "_executedOnLabel";
			this._executedOnLabel.Padding = new System.Windows.Forms.Padding(2);
			this._executedOnLabel.Size = new System.Drawing.Size(159, 20);
			this._executedOnLabel.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Query executed on";
			// 
			// _executingGroupBox
			// 
			this._executingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this._executingGroupBox.Controls.Add(this._cancelingLabel);
			this._executingGroupBox.Controls.Add(this._cancelExecutionButton);
			this._executingGroupBox.Location = new System.Drawing.Point(4, 32);
			this._executingGroupBox.Name = "_executingGroupBox";
			this._executingGroupBox.Size = new System.Drawing.Size(859, 210);
			this._executingGroupBox.TabIndex = 2;
			this._executingGroupBox.TabStop = false;
			this._executingGroupBox.Text = "Executing query...";
			// 
			// _cancelingLabel
			// 
			this._cancelingLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._cancelingLabel.AutoSize = true;
			this._cancelingLabel.Location = new System.Drawing.Point(397, 97);
			this._cancelingLabel.Name = "_cancelingLabel";
			this._cancelingLabel.Size = new System.Drawing.Size(63, 13);
			this._cancelingLabel.TabIndex = 1;
			this._cancelingLabel.Text = "Canceling...";
			// 
			// _cancelExecutionButton
			// 
			this._cancelExecutionButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._cancelExecutionButton.Location = new System.Drawing.Point(342, 92);
			this._cancelExecutionButton.Name = "_cancelExecutionButton";
			this._cancelExecutionButton.Size = new System.Drawing.Size(176, 23);
			this._cancelExecutionButton.TabIndex = 0;
			this._cancelExecutionButton.Text = "Cancel execution";
			this._cancelExecutionButton.UseVisualStyleBackColor = true;
			this._cancelExecutionButton.Click += new System.EventHandler(this._cancelExecutionButton_Click);
			// 
			// _connectLabel
			// 
			this._connectLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._connectLabel.AutoSize = true;
			this._connectLabel.Location = new System.Drawing.Point(335, 129);
			this._connectLabel.Name = "_connectLabel";
			this._connectLabel.Size = new System.Drawing.Size(195, 13);
			this._connectLabel.TabIndex = 1;
			this._connectLabel.Text = "Click \'Execute...\' to retrieve the resultset";
			// 
			// _queryExecutorBW
			// 
			this._queryExecutorBW.WorkerSupportsCancellation = true;
			this._queryExecutorBW.DoWork += new System.ComponentModel.DoWorkEventHandler(this._queryExecutorBW_DoWork);
			this._queryExecutorBW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._queryExecutorBW_RunWorkerCompleted);
			// 
			// _rowLimit
			// 
			this._rowLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._rowLimit.Location = new System.Drawing.Point(715, 6);
			this._rowLimit.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this._rowLimit.Name = "_rowLimit";
			this._rowLimit.Size = new System.Drawing.Size(67, 20);
			this._rowLimit.TabIndex = 5;
			// 
			// _connectionInfo
			// 
			this._connectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this._connectionInfo.Location = new System.Drawing.Point(0, 0);
			this._connectionInfo.Name = "_connectionInfo";
			this._connectionInfo.Size = new System.Drawing.Size(675, 31);
			this._connectionInfo.TabIndex = 0;
			// 
			// ResultsetViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._resultsGroupBox);
			this.Controls.Add(this._rowLimit);
			this.Controls.Add(this._executingGroupBox);
			this.Controls.Add(this._executeButton);
			this.Controls.Add(this._limitLabel);
			this.Controls.Add(this._connectionInfo);
			this.Controls.Add(this._connectLabel);
			this.Name = "ResultsetViewer";
			this.Size = new System.Drawing.Size(866, 245);
			this._resultsGroupBox.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this._executingGroupBox.ResumeLayout(false);
			this._executingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._rowLimit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DatabaseConnectionInfo _connectionInfo;
		private System.Windows.Forms.Label _limitLabel;
		private System.Windows.Forms.Button _executeButton;
		private System.Windows.Forms.GroupBox _resultsGroupBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.LabelControl _executedOnLabel;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.LabelControl _numberOfRowsReadLabel;
		private System.Windows.Forms.GroupBox _executingGroupBox;
		private System.Windows.Forms.Button _cancelExecutionButton;
		private System.Windows.Forms.Label _connectLabel;
		private System.ComponentModel.BackgroundWorker _queryExecutorBW;
		private System.Windows.Forms.NumericUpDown _rowLimit;
		private System.Windows.Forms.Label _cancelingLabel;
		private DataSetViewer _dataSetViewer;
	}
}
