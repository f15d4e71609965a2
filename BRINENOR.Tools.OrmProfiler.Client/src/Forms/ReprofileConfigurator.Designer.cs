namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class ReprofileConfigurator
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._snapshotLabel = new System.Windows.Forms.Label();
			this._filteringGroupBox = new System.Windows.Forms.GroupBox();
			this._editFilteringSettingsButton = new System.Windows.Forms.Button();
			this._useDefaultFilteringSettingsRadioButton = new System.Windows.Forms.RadioButton();
			this._useSnapshotFilteringSettingsRadioButton = new System.Windows.Forms.RadioButton();
			this._analysisGroupBox = new System.Windows.Forms.GroupBox();
			this._editAnalysisSettingsButton = new System.Windows.Forms.Button();
			this._useDefaultAnalysisSettingsRadioButton = new System.Windows.Forms.RadioButton();
			this._useSnapshotAnalysisSettingsRadioButton = new System.Windows.Forms.RadioButton();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._filteringGroupBox.SuspendLayout();
			this._analysisGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// _snapshotLabel
			// 
			this._snapshotLabel.Location = new System.Drawing.Point(9, 9);
			this._snapshotLabel.Name = "_snapshotLabel";
			this._snapshotLabel.Size = new System.Drawing.Size(426, 30);
			this._snapshotLabel.TabIndex = 0;
			// 
			// _filteringGroupBox
			// 
			this._filteringGroupBox.Controls.Add(this._editFilteringSettingsButton);
			this._filteringGroupBox.Controls.Add(this._useDefaultFilteringSettingsRadioButton);
			this._filteringGroupBox.Controls.Add(this._useSnapshotFilteringSettingsRadioButton);
			this._filteringGroupBox.Location = new System.Drawing.Point(12, 45);
			this._filteringGroupBox.Name = "_filteringGroupBox";
			this._filteringGroupBox.Size = new System.Drawing.Size(423, 72);
			this._filteringGroupBox.TabIndex = 1;
			this._filteringGroupBox.TabStop = false;
			this._filteringGroupBox.Text = "Filter settings";
			// 
			// _editFilteringSettingsButton
			// 
			this._editFilteringSettingsButton.Location = new System.Drawing.Point(322, 17);
			this._editFilteringSettingsButton.Name = "_editFilteringSettingsButton";
			this._editFilteringSettingsButton.Size = new System.Drawing.Size(95, 23);
			this._editFilteringSettingsButton.TabIndex = 2;
			this._editFilteringSettingsButton.Text = "Edit...";
			this._editFilteringSettingsButton.UseVisualStyleBackColor = true;
			this._editFilteringSettingsButton.Click += new System.EventHandler(this._editFilteringSettingsButton_Click);
			// 
			// _useDefaultFilteringSettingsRadioButton
			// 
			this._useDefaultFilteringSettingsRadioButton.AutoSize = true;
			this._useDefaultFilteringSettingsRadioButton.Location = new System.Drawing.Point(9, 43);
			this._useDefaultFilteringSettingsRadioButton.Name = "_useDefaultFilteringSettingsRadioButton";
			this._useDefaultFilteringSettingsRadioButton.Size = new System.Drawing.Size(164, 17);
			this._useDefaultFilteringSettingsRadioButton.TabIndex = 1;
			this._useDefaultFilteringSettingsRadioButton.Text = "Use the default filter settings";
			this._useDefaultFilteringSettingsRadioButton.UseVisualStyleBackColor = true;
			this._useDefaultFilteringSettingsRadioButton.CheckedChanged += new System.EventHandler(this._filteringSettingsRadioButton_CheckedChanged);
			// 
			// _useSnapshotFilteringSettingsRadioButton
			// 
			this._useSnapshotFilteringSettingsRadioButton.AutoSize = true;
			this._useSnapshotFilteringSettingsRadioButton.Location = new System.Drawing.Point(9, 20);
			this._useSnapshotFilteringSettingsRadioButton.Name = "_useSnapshotFilteringSettingsRadioButton";
			this._useSnapshotFilteringSettingsRadioButton.Size = new System.Drawing.Size(207, 17);
			this._useSnapshotFilteringSettingsRadioButton.TabIndex = 0;
			this._useSnapshotFilteringSettingsRadioButton.Text = "Use the filter settings of the snapshot";
			this._useSnapshotFilteringSettingsRadioButton.UseVisualStyleBackColor = true;
			this._useSnapshotFilteringSettingsRadioButton.CheckedChanged += new System.EventHandler(this._filteringSettingsRadioButton_CheckedChanged);
			// 
			// _analysisGroupBox
			// 
			this._analysisGroupBox.Controls.Add(this._editAnalysisSettingsButton);
			this._analysisGroupBox.Controls.Add(this._useDefaultAnalysisSettingsRadioButton);
			this._analysisGroupBox.Controls.Add(this._useSnapshotAnalysisSettingsRadioButton);
			this._analysisGroupBox.Location = new System.Drawing.Point(12, 123);
			this._analysisGroupBox.Name = "_analysisGroupBox";
			this._analysisGroupBox.Size = new System.Drawing.Size(423, 72);
			this._analysisGroupBox.TabIndex = 2;
			this._analysisGroupBox.TabStop = false;
			this._analysisGroupBox.Text = "Analysis settings";
			// 
			// _editAnalysisSettingsButton
			// 
			this._editAnalysisSettingsButton.Location = new System.Drawing.Point(322, 17);
			this._editAnalysisSettingsButton.Name = "_editAnalysisSettingsButton";
			this._editAnalysisSettingsButton.Size = new System.Drawing.Size(95, 23);
			this._editAnalysisSettingsButton.TabIndex = 2;
			this._editAnalysisSettingsButton.Text = "Edit...";
			this._editAnalysisSettingsButton.UseVisualStyleBackColor = true;
			this._editAnalysisSettingsButton.Click += new System.EventHandler(this._editAnalysisSettingsButton_Click);
			// 
			// _useDefaultAnalysisSettingsRadioButton
			// 
			this._useDefaultAnalysisSettingsRadioButton.AutoSize = true;
			this._useDefaultAnalysisSettingsRadioButton.Location = new System.Drawing.Point(9, 43);
			this._useDefaultAnalysisSettingsRadioButton.Name = "_useDefaultAnalysisSettingsRadioButton";
			this._useDefaultAnalysisSettingsRadioButton.Size = new System.Drawing.Size(181, 17);
			this._useDefaultAnalysisSettingsRadioButton.TabIndex = 1;
			this._useDefaultAnalysisSettingsRadioButton.Text = "Use the default analysis settings";
			this._useDefaultAnalysisSettingsRadioButton.UseVisualStyleBackColor = true;
			this._useDefaultAnalysisSettingsRadioButton.CheckedChanged += new System.EventHandler(this._analysisSettingsRadioButton_CheckedChanged);
			// 
			// _useSnapshotAnalysisSettingsRadioButton
			// 
			this._useSnapshotAnalysisSettingsRadioButton.AutoSize = true;
			this._useSnapshotAnalysisSettingsRadioButton.Location = new System.Drawing.Point(9, 20);
			this._useSnapshotAnalysisSettingsRadioButton.Name = "_useSnapshotAnalysisSettingsRadioButton";
			this._useSnapshotAnalysisSettingsRadioButton.Size = new System.Drawing.Size(224, 17);
			this._useSnapshotAnalysisSettingsRadioButton.TabIndex = 0;
			this._useSnapshotAnalysisSettingsRadioButton.Text = "Use the analysis settings of the snapshot";
			this._useSnapshotAnalysisSettingsRadioButton.UseVisualStyleBackColor = true;
			this._useSnapshotAnalysisSettingsRadioButton.CheckedChanged += new System.EventHandler(this._analysisSettingsRadioButton_CheckedChanged);
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(254, 208);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(100, 23);
			this._okButton.TabIndex = 3;
			this._okButton.Text = "Start profiling";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this._okButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(360, 208);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 4;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// ReprofileConfigurator
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(447, 243);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._analysisGroupBox);
			this.Controls.Add(this._filteringGroupBox);
			this.Controls.Add(this._snapshotLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ReprofileConfigurator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reprofile snapshot";
			this._filteringGroupBox.ResumeLayout(false);
			this._filteringGroupBox.PerformLayout();
			this._analysisGroupBox.ResumeLayout(false);
			this._analysisGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label _snapshotLabel;
		private System.Windows.Forms.GroupBox _filteringGroupBox;
		private System.Windows.Forms.Button _editFilteringSettingsButton;
		private System.Windows.Forms.RadioButton _useDefaultFilteringSettingsRadioButton;
		private System.Windows.Forms.RadioButton _useSnapshotFilteringSettingsRadioButton;
		private System.Windows.Forms.GroupBox _analysisGroupBox;
		private System.Windows.Forms.Button _editAnalysisSettingsButton;
		private System.Windows.Forms.RadioButton _useDefaultAnalysisSettingsRadioButton;
		private System.Windows.Forms.RadioButton _useSnapshotAnalysisSettingsRadioButton;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
	}
}
