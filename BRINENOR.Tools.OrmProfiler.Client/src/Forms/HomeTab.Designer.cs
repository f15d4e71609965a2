namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class HomeTab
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeTab));
			this._startProfilingButton = new System.Windows.Forms.Button();
			this._loadSelectedSnapshotButton = new System.Windows.Forms.Button();
			this._editFilterSettingsButton = new System.Windows.Forms.Button();
			this._editAnalysisSettingsButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._recentSnapshotsGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
			this._recentSnapshotsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this._recentSnapshotsView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFilename = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this._nullableTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colFileLength = new DevExpress.XtraGrid.Columns.GridColumn();
			this._loadOtherSnapshotButton = new System.Windows.Forms.Button();
			this.notePanel1 = new DevExpress.Utils.Frames.NotePanel();
			this.notePanel2 = new DevExpress.Utils.Frames.NotePanel();
			this.notePanel3 = new DevExpress.Utils.Frames.NotePanel();
			this._openRealTimeViewButton = new System.Windows.Forms.Button();
			this._editRealTimeAnalysisSettingsButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nullableTextEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// _startProfilingButton
			// 
			this._startProfilingButton.Image = ((System.Drawing.Image)(resources.GetObject("_startProfilingButton.Image")));
			this._startProfilingButton.Location = new System.Drawing.Point(11, 13);
			this._startProfilingButton.Name = "_startProfilingButton";
			this._startProfilingButton.Size = new System.Drawing.Size(155, 35);
			this._startProfilingButton.TabIndex = 0;
			this._startProfilingButton.Text = "&Record to snapshot";
			this._startProfilingButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._startProfilingButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._startProfilingButton.UseVisualStyleBackColor = true;
			this._startProfilingButton.Click += new System.EventHandler(this._startProfilingButton_Click);
			// 
			// _loadSelectedSnapshotButton
			// 
			this._loadSelectedSnapshotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._loadSelectedSnapshotButton.Enabled = false;
			this._loadSelectedSnapshotButton.Location = new System.Drawing.Point(6, 581);
			this._loadSelectedSnapshotButton.Name = "_loadSelectedSnapshotButton";
			this._loadSelectedSnapshotButton.Size = new System.Drawing.Size(162, 25);
			this._loadSelectedSnapshotButton.TabIndex = 1;
			this._loadSelectedSnapshotButton.Text = "Load selected snapshot";
			this._loadSelectedSnapshotButton.UseVisualStyleBackColor = true;
			this._loadSelectedSnapshotButton.Click += new System.EventHandler(this._loadSelectedSnapshotButton_Click);
			// 
			// _editFilterSettingsButton
			// 
			this._editFilterSettingsButton.Location = new System.Drawing.Point(378, 13);
			this._editFilterSettingsButton.Name = "_editFilterSettingsButton";
			this._editFilterSettingsButton.Size = new System.Drawing.Size(125, 35);
			this._editFilterSettingsButton.TabIndex = 2;
			this._editFilterSettingsButton.Text = "F&ilter settings...";
			this._editFilterSettingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._editFilterSettingsButton.UseVisualStyleBackColor = true;
			this._editFilterSettingsButton.Click += new System.EventHandler(this._editFilterSettingsButton_Click);
			// 
			// _editAnalysisSettingsButton
			// 
			this._editAnalysisSettingsButton.Location = new System.Drawing.Point(509, 13);
			this._editAnalysisSettingsButton.Name = "_editAnalysisSettingsButton";
			this._editAnalysisSettingsButton.Size = new System.Drawing.Size(131, 35);
			this._editAnalysisSettingsButton.TabIndex = 3;
			this._editAnalysisSettingsButton.Text = "&Analysis settings...";
			this._editAnalysisSettingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._editAnalysisSettingsButton.UseVisualStyleBackColor = true;
			this._editAnalysisSettingsButton.Click += new System.EventHandler(this._editAnalysisSettingsButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this._recentSnapshotsGrid);
			this.groupBox1.Controls.Add(this._loadOtherSnapshotButton);
			this.groupBox1.Controls.Add(this._loadSelectedSnapshotButton);
			this.groupBox1.Location = new System.Drawing.Point(11, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(629, 612);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Recent snapshots";
			// 
			// _recentSnapshotsGrid
			// 
			this._recentSnapshotsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._recentSnapshotsGrid.DataSource = this._recentSnapshotsBindingSource;
			this._recentSnapshotsGrid.Location = new System.Drawing.Point(6, 19);
			this._recentSnapshotsGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._recentSnapshotsGrid.LookAndFeel.UseDefaultLookAndFeel = false;
			this._recentSnapshotsGrid.LookAndFeel.UseWindowsXPTheme = true;
			this._recentSnapshotsGrid.MainView = this._recentSnapshotsView;
			this._recentSnapshotsGrid.Name = "_recentSnapshotsGrid";
			this._recentSnapshotsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this._nullableTextEdit});
			this._recentSnapshotsGrid.Size = new System.Drawing.Size(617, 556);
			this._recentSnapshotsGrid.TabIndex = 0;
			this._recentSnapshotsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this._recentSnapshotsView});
			// 
			// _recentSnapshotsBindingSource
			// 
			this._recentSnapshotsBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Client.Classes.BindableSnapshotFileDescription);
			// 
			// _recentSnapshotsView
			// 
			this._recentSnapshotsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colFilename,
			this.colLastModifiedDate,
			this.colFileLength});
			this._recentSnapshotsView.GridControl = this._recentSnapshotsGrid;
			this._recentSnapshotsView.Name = "_recentSnapshotsView";
			this._recentSnapshotsView.OptionsBehavior.Editable = false;
			this._recentSnapshotsView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._recentSnapshotsView.OptionsView.ShowGroupPanel = false;
			this._recentSnapshotsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLastModifiedDate, DevExpress.Data.ColumnSortOrder.Descending)});
			this._recentSnapshotsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._recentSnapshotsView_FocusedRowChanged);
			this._recentSnapshotsView.DoubleClick += new System.EventHandler(this._recentSnapshotsView_DoubleClick);
			// 
			// colFilename
			// 
			this.colFilename.Caption = "Snapshot filename";
			this.colFilename.FieldName = "Filename";
			this.colFilename.Name = "colFilename";
			this.colFilename.OptionsColumn.AllowEdit = false;
			this.colFilename.OptionsColumn.ReadOnly = true;
			this.colFilename.Visible = true;
			this.colFilename.VisibleIndex = 0;
			this.colFilename.Width = 891;
			// 
			// colLastModifiedDate
			// 
			this.colLastModifiedDate.Caption = "Last modified on";
			this.colLastModifiedDate.ColumnEdit = this._nullableTextEdit;
			this.colLastModifiedDate.DisplayFormat.FormatString = "g";
			this.colLastModifiedDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colLastModifiedDate.FieldName = "LastModifiedDate";
			this.colLastModifiedDate.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
			this.colLastModifiedDate.Name = "colLastModifiedDate";
			this.colLastModifiedDate.OptionsColumn.AllowEdit = false;
			this.colLastModifiedDate.OptionsColumn.ReadOnly = true;
			this.colLastModifiedDate.Visible = true;
			this.colLastModifiedDate.VisibleIndex = 1;
			this.colLastModifiedDate.Width = 111;
			// 
			// _nullableTextEdit
			// 
			this._nullableTextEdit.AutoHeight = false;
			this._nullableTextEdit.Name = "_nullableTextEdit";
			this._nullableTextEdit.NullText = "<Unknown>";
			// 
			// colFileLength
			// 
			this.colFileLength.Caption = "Size (bytes)";
			this.colFileLength.ColumnEdit = this._nullableTextEdit;
			this.colFileLength.DisplayFormat.FormatString = "N0";
			this.colFileLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colFileLength.FieldName = "FileLength";
			this.colFileLength.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
			this.colFileLength.Name = "colFileLength";
			this.colFileLength.OptionsColumn.AllowEdit = false;
			this.colFileLength.OptionsColumn.ReadOnly = true;
			this.colFileLength.Visible = true;
			this.colFileLength.VisibleIndex = 2;
			this.colFileLength.Width = 130;
			// 
			// _loadOtherSnapshotButton
			// 
			this._loadOtherSnapshotButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._loadOtherSnapshotButton.Location = new System.Drawing.Point(200, 581);
			this._loadOtherSnapshotButton.Name = "_loadOtherSnapshotButton";
			this._loadOtherSnapshotButton.Size = new System.Drawing.Size(162, 25);
			this._loadOtherSnapshotButton.TabIndex = 2;
			this._loadOtherSnapshotButton.Text = "Load other snapshot...";
			this._loadOtherSnapshotButton.UseVisualStyleBackColor = true;
			this._loadOtherSnapshotButton.Click += new System.EventHandler(this._loadOtherSnapshotButton_Click);
			// 
			// notePanel1
			// 
			this.notePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notePanel1.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel1.ArrowImage")));
			this.notePanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.notePanel1.BackColor2 = System.Drawing.SystemColors.ControlLight;
			this.notePanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.notePanel1.ForeColor = System.Drawing.Color.Black;
			this.notePanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.notePanel1.Location = new System.Drawing.Point(646, 70);
			this.notePanel1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel1.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel1.MaxRows = 999;
			this.notePanel1.Name = "notePanel1";
			this.notePanel1.ParentAutoHeight = true;
			this.notePanel1.Size = new System.Drawing.Size(267, 122);
			this.notePanel1.SubstrateBackColor = System.Drawing.SystemColors.ControlLight;
			this.notePanel1.SubstrateBackColor2 = System.Drawing.SystemColors.ControlDark;
			this.notePanel1.SubstrateBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel1.SubstrateWidth = 2;
			this.notePanel1.TabIndex = 14;
			this.notePanel1.TabStop = false;
			this.notePanel1.Text = resources.GetString("notePanel1.Text");
			// 
			// notePanel2
			// 
			this.notePanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notePanel2.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel2.ArrowImage")));
			this.notePanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.notePanel2.BackColor2 = System.Drawing.SystemColors.ControlLight;
			this.notePanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.notePanel2.ForeColor = System.Drawing.Color.Black;
			this.notePanel2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.notePanel2.Location = new System.Drawing.Point(646, 200);
			this.notePanel2.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel2.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel2.MaxRows = 999;
			this.notePanel2.Name = "notePanel2";
			this.notePanel2.ParentAutoHeight = true;
			this.notePanel2.Size = new System.Drawing.Size(267, 180);
			this.notePanel2.SubstrateBackColor = System.Drawing.SystemColors.ControlLight;
			this.notePanel2.SubstrateBackColor2 = System.Drawing.SystemColors.ControlDark;
			this.notePanel2.SubstrateBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel2.SubstrateWidth = 2;
			this.notePanel2.TabIndex = 14;
			this.notePanel2.TabStop = false;
			this.notePanel2.Text = resources.GetString("notePanel2.Text");
			// 
			// notePanel3
			// 
			this.notePanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notePanel3.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel3.ArrowImage")));
			this.notePanel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.notePanel3.BackColor2 = System.Drawing.SystemColors.ControlLight;
			this.notePanel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.notePanel3.ForeColor = System.Drawing.Color.Black;
			this.notePanel3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.notePanel3.Location = new System.Drawing.Point(646, 388);
			this.notePanel3.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel3.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel3.MaxRows = 999;
			this.notePanel3.Name = "notePanel3";
			this.notePanel3.ParentAutoHeight = true;
			this.notePanel3.Size = new System.Drawing.Size(267, 238);
			this.notePanel3.SubstrateBackColor = System.Drawing.SystemColors.ControlLight;
			this.notePanel3.SubstrateBackColor2 = System.Drawing.SystemColors.ControlDark;
			this.notePanel3.SubstrateBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel3.SubstrateWidth = 2;
			this.notePanel3.TabIndex = 14;
			this.notePanel3.TabStop = false;
			this.notePanel3.Text = resources.GetString("notePanel3.Text");
			// 
			// _openRealTimeViewButton
			// 
			this._openRealTimeViewButton.Image = ((System.Drawing.Image)(resources.GetObject("_openRealTimeViewButton.Image")));
			this._openRealTimeViewButton.Location = new System.Drawing.Point(172, 13);
			this._openRealTimeViewButton.Name = "_openRealTimeViewButton";
			this._openRealTimeViewButton.Size = new System.Drawing.Size(155, 35);
			this._openRealTimeViewButton.TabIndex = 1;
			this._openRealTimeViewButton.Text = "&Open real-time view";
			this._openRealTimeViewButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._openRealTimeViewButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._openRealTimeViewButton.UseVisualStyleBackColor = true;
			this._openRealTimeViewButton.Click += new System.EventHandler(this._openRealTimeViewButton_Click);
			// 
			// _editRealTimeAnalysisSettingsButton
			// 
			this._editRealTimeAnalysisSettingsButton.Location = new System.Drawing.Point(646, 13);
			this._editRealTimeAnalysisSettingsButton.Name = "_editRealTimeAnalysisSettingsButton";
			this._editRealTimeAnalysisSettingsButton.Size = new System.Drawing.Size(165, 35);
			this._editRealTimeAnalysisSettingsButton.TabIndex = 3;
			this._editRealTimeAnalysisSettingsButton.Text = "Real-&time analysis settings...";
			this._editRealTimeAnalysisSettingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._editRealTimeAnalysisSettingsButton.UseVisualStyleBackColor = true;
			this._editRealTimeAnalysisSettingsButton.Click += new System.EventHandler(this._editRealTimeAnalysisSettingsButton_Click);
			// 
			// HomeTab
			// 
			this.AcceptButton = this._startProfilingButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(925, 688);
			this.Controls.Add(this.notePanel2);
			this.Controls.Add(this.notePanel3);
			this.Controls.Add(this.notePanel1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._editRealTimeAnalysisSettingsButton);
			this.Controls.Add(this._editAnalysisSettingsButton);
			this.Controls.Add(this._editFilterSettingsButton);
			this.Controls.Add(this._openRealTimeViewButton);
			this.Controls.Add(this._startProfilingButton);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HomeTab";
			this.Text = "Home";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._recentSnapshotsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nullableTextEdit)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button _startProfilingButton;
		private System.Windows.Forms.Button _loadSelectedSnapshotButton;
		private System.Windows.Forms.Button _editFilterSettingsButton;
		private System.Windows.Forms.Button _editAnalysisSettingsButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button _loadOtherSnapshotButton;
		private DevExpress.XtraGrid.Views.Grid.GridView _recentSnapshotsView;
		private System.Windows.Forms.BindingSource _recentSnapshotsBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colFilename;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedDate;
		private DevExpress.XtraGrid.Columns.GridColumn colFileLength;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _nullableTextEdit;
		private DevExpress.Utils.Frames.NotePanel notePanel1;
		private DevExpress.Utils.Frames.NotePanel notePanel2;
		private DevExpress.Utils.Frames.NotePanel notePanel3;
		private System.Windows.Forms.Button _openRealTimeViewButton;
		private BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid _recentSnapshotsGrid;
		private System.Windows.Forms.Button _editRealTimeAnalysisSettingsButton;
	}
}
