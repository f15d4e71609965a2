namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class CommandViewer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandViewer));
			this._mainTabs = new Janus.Windows.UI.Tab.UITab();
			this._tabIcons = new System.Windows.Forms.ImageList(this.components);
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this._sqlTextBox = new System.Windows.Forms.RichTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this._inlineParametersCheckBox = new System.Windows.Forms.CheckBox();
			this._copyToClipBoardButton = new System.Windows.Forms.Button();
			this.collapsibleSplitter1 = new BRINENOR.Tools.OrmProfiler.Client.Controls.CollapsibleSplitter();
			this._parametersQuickViewPanel = new System.Windows.Forms.Panel();
			this._parametersQuickViewGroup = new System.Windows.Forms.GroupBox();
			this._parametersQuickOverviewGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
			this._parametersBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this._parametersQuickOverviewView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._quickViewTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this._parametersGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
			this._parametersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colOrdinal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDbType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDirection = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsNullable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrecision = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScale = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValueBeforeExecution = new DevExpress.XtraGrid.Columns.GridColumn();
			this._parametersTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colValueAfterExecution = new DevExpress.XtraGrid.Columns.GridColumn();
			this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.notePanel1 = new DevExpress.Utils.Frames.NotePanel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._executedInTransactionCheckBox = new System.Windows.Forms.CheckBox();
			this._percentageOfConnectionOpenTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.label9 = new System.Windows.Forms.Label();
			this._totalTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this._numberOfParametersLabel = new DevExpress.XtraEditors.LabelControl();
			this._executionTypeLabel = new DevExpress.XtraEditors.LabelControl();
			this._commandTypeLabel = new DevExpress.XtraEditors.LabelControl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._executedOnLabel = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this._queryExecutionTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new System.Windows.Forms.Label();
			this._numberOfRowsAffectedLabel = new DevExpress.XtraEditors.LabelControl();
			this._dataReadStatisticsGroup = new System.Windows.Forms.GroupBox();
			this._dataReadStartedLabel = new DevExpress.XtraEditors.LabelControl();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this._numberOfRowsReadLabel = new DevExpress.XtraEditors.LabelControl();
			this._dataReadTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.uiTabPage9 = new Janus.Windows.UI.Tab.UITabPage();
			this._planViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.QueryPlanStatsViewer();
			this.uiTabPage8 = new Janus.Windows.UI.Tab.UITabPage();
			this._alertsViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.AlertsViewer();
			this.uiTabPage7 = new Janus.Windows.UI.Tab.UITabPage();
			this._exceptionViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ExceptionInfoViewer();
			this.ResultViewerTab = new Janus.Windows.UI.Tab.UITabPage();
			this._resultsetViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ResultsetViewer();
			this.uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
			this._executionCallStackViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.StackTraceViewer();
			this.uiTabPage5 = new Janus.Windows.UI.Tab.UITabPage();
			this._dataReadStartStackTraceViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.StackTraceViewer();
			this.uiTabPage6 = new Janus.Windows.UI.Tab.UITabPage();
			this._dataReadEndStackTraceViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.StackTraceViewer();
			((System.ComponentModel.ISupportInitialize)(this._mainTabs)).BeginInit();
			this._mainTabs.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this._parametersQuickViewPanel.SuspendLayout();
			this._parametersQuickViewGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._parametersQuickOverviewGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersQuickOverviewView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._quickViewTextEdit)).BeginInit();
			this.uiTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._parametersGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersTextEdit)).BeginInit();
			this.uiTabPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this._dataReadStatisticsGroup.SuspendLayout();
			this.uiTabPage9.SuspendLayout();
			this.uiTabPage8.SuspendLayout();
			this.uiTabPage7.SuspendLayout();
			this.ResultViewerTab.SuspendLayout();
			this.uiTabPage4.SuspendLayout();
			this.uiTabPage5.SuspendLayout();
			this.uiTabPage6.SuspendLayout();
			this.SuspendLayout();
			// 
			// _mainTabs
			// 
			this._mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this._mainTabs.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this._mainTabs.ImageList = this._tabIcons;
			this._mainTabs.Location = new System.Drawing.Point(0, 0);
			this._mainTabs.Name = "_mainTabs";
			this._mainTabs.ShowFocusRectangle = false;
			this._mainTabs.Size = new System.Drawing.Size(847, 474);
			this._mainTabs.TabIndex = 0;
			this._mainTabs.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage2,
            this.uiTabPage3,
            this.uiTabPage9,
            this.uiTabPage8,
            this.uiTabPage7,
            this.ResultViewerTab,
            this.uiTabPage4,
            this.uiTabPage5,
            this.uiTabPage6});
			this._mainTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this._mainTabs.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			// 
			// _tabIcons
			// 
			this._tabIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_tabIcons.ImageStream")));
			this._tabIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._tabIcons.Images.SetKeyName(0, "StoredProcIcon_v3.png");
			this._tabIcons.Images.SetKeyName(1, "ParametersIcon_v3.png");
			this._tabIcons.Images.SetKeyName(2, "MethodCall_plain.png");
			this._tabIcons.Images.SetKeyName(3, "ExceptionIcon.png");
			this._tabIcons.Images.SetKeyName(4, "ChartIcon.png");
			this._tabIcons.Images.SetKeyName(5, "ExceptionIcon.png");
			this._tabIcons.Images.SetKeyName(6, "TableHS.png");
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.panel1);
			this.uiTabPage1.Controls.Add(this.collapsibleSplitter1);
			this.uiTabPage1.Controls.Add(this._parametersQuickViewPanel);
			this.uiTabPage1.ImageIndex = 0;
			this.uiTabPage1.Key = "SQLTab";
			this.uiTabPage1.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage1.TabStop = true;
			this.uiTabPage1.Text = "SQL";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._sqlTextBox);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(522, 448);
			this.panel1.TabIndex = 6;
			// 
			// _sqlTextBox
			// 
			this._sqlTextBox.BackColor = System.Drawing.SystemColors.Window;
			this._sqlTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._sqlTextBox.DetectUrls = false;
			this._sqlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._sqlTextBox.Font = new System.Drawing.Font("Consolas", 11.25F);
			this._sqlTextBox.Location = new System.Drawing.Point(0, 0);
			this._sqlTextBox.Name = "_sqlTextBox";
			this._sqlTextBox.Size = new System.Drawing.Size(522, 414);
			this._sqlTextBox.TabIndex = 5;
			this._sqlTextBox.Text = "";
			this._sqlTextBox.WordWrap = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this._inlineParametersCheckBox);
			this.panel2.Controls.Add(this._copyToClipBoardButton);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 414);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(522, 34);
			this.panel2.TabIndex = 6;
			// 
			// _inlineParametersCheckBox
			// 
			this._inlineParametersCheckBox.AutoSize = true;
			this._inlineParametersCheckBox.Checked = true;
			this._inlineParametersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this._inlineParametersCheckBox.Location = new System.Drawing.Point(125, 9);
			this._inlineParametersCheckBox.Name = "_inlineParametersCheckBox";
			this._inlineParametersCheckBox.Size = new System.Drawing.Size(236, 17);
			this._inlineParametersCheckBox.TabIndex = 1;
			this._inlineParametersCheckBox.Text = "In-line parameters when copying to clipboard";
			this._inlineParametersCheckBox.UseVisualStyleBackColor = true;
			// 
			// _copyToClipBoardButton
			// 
			this._copyToClipBoardButton.Location = new System.Drawing.Point(4, 5);
			this._copyToClipBoardButton.Name = "_copyToClipBoardButton";
			this._copyToClipBoardButton.Size = new System.Drawing.Size(115, 23);
			this._copyToClipBoardButton.TabIndex = 0;
			this._copyToClipBoardButton.Text = "Copy to clipboard";
			this._copyToClipBoardButton.UseVisualStyleBackColor = true;
			this._copyToClipBoardButton.Click += new System.EventHandler(this._copyToClipBoardButton_Click);
			// 
			// collapsibleSplitter1
			// 
			this.collapsibleSplitter1.AnimationDelay = 5;
			this.collapsibleSplitter1.AnimationStep = 30;
			this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Etched;
			this.collapsibleSplitter1.ControlToHide = this._parametersQuickViewPanel;
			this.collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.collapsibleSplitter1.ExpandParentForm = false;
			this.collapsibleSplitter1.Location = new System.Drawing.Point(522, 0);
			this.collapsibleSplitter1.Name = "collapsibleSplitter1";
			this.collapsibleSplitter1.TabIndex = 2;
			this.collapsibleSplitter1.TabStop = false;
			this.collapsibleSplitter1.UseAnimations = false;
			this.collapsibleSplitter1.VisualStyle = BRINENOR.Tools.OrmProfiler.Client.Controls.VisualStyles.Mozilla;
			// 
			// _parametersQuickViewPanel
			// 
			this._parametersQuickViewPanel.Controls.Add(this._parametersQuickViewGroup);
			this._parametersQuickViewPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this._parametersQuickViewPanel.Location = new System.Drawing.Point(530, 0);
			this._parametersQuickViewPanel.Name = "_parametersQuickViewPanel";
			this._parametersQuickViewPanel.Size = new System.Drawing.Size(313, 448);
			this._parametersQuickViewPanel.TabIndex = 4;
			// 
			// _parametersQuickViewGroup
			// 
			this._parametersQuickViewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._parametersQuickViewGroup.Controls.Add(this._parametersQuickOverviewGrid);
			this._parametersQuickViewGroup.Location = new System.Drawing.Point(3, 3);
			this._parametersQuickViewGroup.Name = "_parametersQuickViewGroup";
			this._parametersQuickViewGroup.Size = new System.Drawing.Size(307, 442);
			this._parametersQuickViewGroup.TabIndex = 3;
			this._parametersQuickViewGroup.TabStop = false;
			this._parametersQuickViewGroup.Text = "Parameters Quick View";
			// 
			// _parametersQuickOverviewGrid
			// 
			this._parametersQuickOverviewGrid.DataSource = this._parametersBindingSource;
			this._parametersQuickOverviewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._parametersQuickOverviewGrid.Location = new System.Drawing.Point(3, 16);
			this._parametersQuickOverviewGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._parametersQuickOverviewGrid.LookAndFeel.UseDefaultLookAndFeel = false;
			this._parametersQuickOverviewGrid.LookAndFeel.UseWindowsXPTheme = true;
			this._parametersQuickOverviewGrid.MainView = this._parametersQuickOverviewView;
			this._parametersQuickOverviewGrid.Name = "_parametersQuickOverviewGrid";
			this._parametersQuickOverviewGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._quickViewTextEdit});
			this._parametersQuickOverviewGrid.Size = new System.Drawing.Size(301, 423);
			this._parametersQuickOverviewGrid.TabIndex = 1;
			this._parametersQuickOverviewGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._parametersQuickOverviewView});
			// 
			// _parametersBindingSource
			// 
			this._parametersBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Client.Core.Model.Parameter);
			// 
			// _parametersQuickOverviewView
			// 
			this._parametersQuickOverviewView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn9});
			this._parametersQuickOverviewView.GridControl = this._parametersQuickOverviewGrid;
			this._parametersQuickOverviewView.Name = "_parametersQuickOverviewView";
			this._parametersQuickOverviewView.OptionsBehavior.Editable = false;
			this._parametersQuickOverviewView.OptionsBehavior.ReadOnly = true;
			this._parametersQuickOverviewView.OptionsSelection.EnableAppearanceHideSelection = false;
			this._parametersQuickOverviewView.OptionsView.ColumnAutoWidth = false;
			this._parametersQuickOverviewView.OptionsView.ShowGroupPanel = false;
			this._parametersQuickOverviewView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn1
			// 
			this.gridColumn1.FieldName = "Ordinal";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Width = 59;
			// 
			// gridColumn2
			// 
			this.gridColumn2.FieldName = "Name";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 0;
			this.gridColumn2.Width = 106;
			// 
			// gridColumn3
			// 
			this.gridColumn3.Caption = "DbType";
			this.gridColumn3.FieldName = "DbType";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 1;
			this.gridColumn3.Width = 91;
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "Value";
			this.gridColumn9.ColumnEdit = this._quickViewTextEdit;
			this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn9.FieldName = "ValueBeforeExecution";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 2;
			this.gridColumn9.Width = 164;
			// 
			// _quickViewTextEdit
			// 
			this._quickViewTextEdit.AutoHeight = false;
			this._quickViewTextEdit.LookAndFeel.UseDefaultLookAndFeel = false;
			this._quickViewTextEdit.LookAndFeel.UseWindowsXPTheme = true;
			this._quickViewTextEdit.Name = "_quickViewTextEdit";
			this._quickViewTextEdit.NullText = "<NULL>";
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this._parametersGrid);
			this.uiTabPage2.ImageIndex = 1;
			this.uiTabPage2.Key = "ParametersTab";
			this.uiTabPage2.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage2.TabStop = true;
			this.uiTabPage2.Text = "Parameters";
			// 
			// _parametersGrid
			// 
			this._parametersGrid.DataSource = this._parametersBindingSource;
			this._parametersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._parametersGrid.Location = new System.Drawing.Point(0, 0);
			this._parametersGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._parametersGrid.LookAndFeel.UseDefaultLookAndFeel = false;
			this._parametersGrid.LookAndFeel.UseWindowsXPTheme = true;
			this._parametersGrid.MainView = this._parametersGridView;
			this._parametersGrid.Name = "_parametersGrid";
			this._parametersGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._parametersTextEdit});
			this._parametersGrid.Size = new System.Drawing.Size(843, 448);
			this._parametersGrid.TabIndex = 0;
			this._parametersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._parametersGridView});
			// 
			// _parametersGridView
			// 
			this._parametersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrdinal,
            this.colName,
            this.colDbType,
            this.colDirection,
            this.colIsNullable,
            this.colSize,
            this.colPrecision,
            this.colScale,
            this.colValueBeforeExecution,
            this.colValueAfterExecution});
			this._parametersGridView.GridControl = this._parametersGrid;
			this._parametersGridView.Name = "_parametersGridView";
			this._parametersGridView.OptionsBehavior.Editable = false;
			this._parametersGridView.OptionsBehavior.ReadOnly = true;
			this._parametersGridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this._parametersGridView.OptionsView.ColumnAutoWidth = false;
			this._parametersGridView.OptionsView.ShowGroupPanel = false;
			this._parametersGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOrdinal, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colOrdinal
			// 
			this.colOrdinal.FieldName = "Ordinal";
			this.colOrdinal.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.colOrdinal.Name = "colOrdinal";
			this.colOrdinal.Visible = true;
			this.colOrdinal.VisibleIndex = 0;
			this.colOrdinal.Width = 59;
			// 
			// colName
			// 
			this.colName.FieldName = "Name";
			this.colName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 148;
			// 
			// colDbType
			// 
			this.colDbType.Caption = "DbType";
			this.colDbType.FieldName = "DbType";
			this.colDbType.Name = "colDbType";
			this.colDbType.Visible = true;
			this.colDbType.VisibleIndex = 2;
			this.colDbType.Width = 126;
			// 
			// colDirection
			// 
			this.colDirection.FieldName = "Direction";
			this.colDirection.Name = "colDirection";
			this.colDirection.Visible = true;
			this.colDirection.VisibleIndex = 3;
			this.colDirection.Width = 57;
			// 
			// colIsNullable
			// 
			this.colIsNullable.Caption = "Nullable";
			this.colIsNullable.FieldName = "IsNullable";
			this.colIsNullable.Name = "colIsNullable";
			this.colIsNullable.Visible = true;
			this.colIsNullable.VisibleIndex = 4;
			this.colIsNullable.Width = 53;
			// 
			// colSize
			// 
			this.colSize.FieldName = "Size";
			this.colSize.Name = "colSize";
			this.colSize.Visible = true;
			this.colSize.VisibleIndex = 5;
			this.colSize.Width = 35;
			// 
			// colPrecision
			// 
			this.colPrecision.FieldName = "Precision";
			this.colPrecision.Name = "colPrecision";
			this.colPrecision.Visible = true;
			this.colPrecision.VisibleIndex = 6;
			this.colPrecision.Width = 57;
			// 
			// colScale
			// 
			this.colScale.FieldName = "Scale";
			this.colScale.Name = "colScale";
			this.colScale.Visible = true;
			this.colScale.VisibleIndex = 7;
			this.colScale.Width = 43;
			// 
			// colValueBeforeExecution
			// 
			this.colValueBeforeExecution.Caption = "Value Before Execution";
			this.colValueBeforeExecution.ColumnEdit = this._parametersTextEdit;
			this.colValueBeforeExecution.FieldName = "ValueBeforeExecution";
			this.colValueBeforeExecution.Name = "colValueBeforeExecution";
			this.colValueBeforeExecution.Visible = true;
			this.colValueBeforeExecution.VisibleIndex = 8;
			this.colValueBeforeExecution.Width = 164;
			// 
			// _parametersTextEdit
			// 
			this._parametersTextEdit.AutoHeight = false;
			this._parametersTextEdit.Name = "_parametersTextEdit";
			this._parametersTextEdit.NullText = "<NULL>";
			// 
			// colValueAfterExecution
			// 
			this.colValueAfterExecution.Caption = "Value After Execution";
			this.colValueAfterExecution.ColumnEdit = this._parametersTextEdit;
			this.colValueAfterExecution.FieldName = "ValueAfterExecution";
			this.colValueAfterExecution.Name = "colValueAfterExecution";
			this.colValueAfterExecution.Visible = true;
			this.colValueAfterExecution.VisibleIndex = 9;
			this.colValueAfterExecution.Width = 193;
			// 
			// uiTabPage3
			// 
			this.uiTabPage3.AutoScroll = true;
			this.uiTabPage3.Controls.Add(this.notePanel1);
			this.uiTabPage3.Controls.Add(this.groupBox2);
			this.uiTabPage3.Controls.Add(this.groupBox1);
			this.uiTabPage3.Controls.Add(this._dataReadStatisticsGroup);
			this.uiTabPage3.ImageIndex = 4;
			this.uiTabPage3.Key = "GeneralStatisticsTab";
			this.uiTabPage3.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage3.Name = "uiTabPage3";
			this.uiTabPage3.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage3.TabStop = true;
			this.uiTabPage3.Text = "General Statistics";
			// 
			// notePanel1
			// 
			this.notePanel1.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel1.ArrowImage")));
			this.notePanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel1.ForeColor = System.Drawing.Color.Black;
			this.notePanel1.Location = new System.Drawing.Point(8, 220);
			this.notePanel1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel1.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel1.Name = "notePanel1";
			this.notePanel1.Size = new System.Drawing.Size(667, 26);
			this.notePanel1.TabIndex = 13;
			this.notePanel1.TabStop = false;
			this.notePanel1.Text = "All date and time values are converted to the local time zone.";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this._executedInTransactionCheckBox);
			this.groupBox2.Controls.Add(this._percentageOfConnectionOpenTimeLabel);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this._totalTimeLabel);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this._numberOfParametersLabel);
			this.groupBox2.Controls.Add(this._executionTypeLabel);
			this.groupBox2.Controls.Add(this._commandTypeLabel);
			this.groupBox2.Location = new System.Drawing.Point(8, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(320, 208);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "General";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(8, 73);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(118, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "Executed in transaction";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(8, 48);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(77, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Execution type";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Command type";
			// 
			// _executedInTransactionCheckBox
			// 
			this._executedInTransactionCheckBox.BackColor = System.Drawing.Color.Transparent;
			this._executedInTransactionCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._executedInTransactionCheckBox.Enabled = false;
			this._executedInTransactionCheckBox.Location = new System.Drawing.Point(147, 70);
			this._executedInTransactionCheckBox.Name = "_executedInTransactionCheckBox";
			this._executedInTransactionCheckBox.Size = new System.Drawing.Size(18, 21);
			this._executedInTransactionCheckBox.TabIndex = 4;
			this._executedInTransactionCheckBox.UseVisualStyleBackColor = false;
			// 
			// _percentageOfConnectionOpenTimeLabel
			// 
			this._percentageOfConnectionOpenTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._percentageOfConnectionOpenTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._percentageOfConnectionOpenTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._percentageOfConnectionOpenTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._percentageOfConnectionOpenTimeLabel.Location = new System.Drawing.Point(147, 149);
			this._percentageOfConnectionOpenTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._percentageOfConnectionOpenTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._percentageOfConnectionOpenTimeLabel.Name = "_percentageOfConnectionOpenTimeLabel";
			this._percentageOfConnectionOpenTimeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._percentageOfConnectionOpenTimeLabel.Size = new System.Drawing.Size(97, 20);
			this._percentageOfConnectionOpenTimeLabel.TabIndex = 2;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(8, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(132, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "% of connection open time";
			// 
			// _totalTimeLabel
			// 
			this._totalTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._totalTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._totalTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._totalTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._totalTimeLabel.Location = new System.Drawing.Point(147, 123);
			this._totalTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._totalTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._totalTimeLabel.Name = "_totalTimeLabel";
			this._totalTimeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._totalTimeLabel.Size = new System.Drawing.Size(97, 20);
			this._totalTimeLabel.TabIndex = 2;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(8, 126);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Total time (ms)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(8, 100);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(111, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Number of parameters";
			// 
			// _numberOfParametersLabel
			// 
			this._numberOfParametersLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._numberOfParametersLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._numberOfParametersLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._numberOfParametersLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._numberOfParametersLabel.Location = new System.Drawing.Point(147, 97);
			this._numberOfParametersLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._numberOfParametersLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._numberOfParametersLabel.Name = "_numberOfParametersLabel";
			this._numberOfParametersLabel.Padding = new System.Windows.Forms.Padding(2);
			this._numberOfParametersLabel.Size = new System.Drawing.Size(97, 20);
			this._numberOfParametersLabel.TabIndex = 2;
			// 
			// _executionTypeLabel
			// 
			this._executionTypeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._executionTypeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._executionTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._executionTypeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._executionTypeLabel.Location = new System.Drawing.Point(147, 45);
			this._executionTypeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._executionTypeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._executionTypeLabel.Name = "_executionTypeLabel";
			this._executionTypeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._executionTypeLabel.Size = new System.Drawing.Size(159, 20);
			this._executionTypeLabel.TabIndex = 2;
			// 
			// _commandTypeLabel
			// 
			this._commandTypeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._commandTypeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._commandTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._commandTypeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._commandTypeLabel.Location = new System.Drawing.Point(147, 19);
			this._commandTypeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._commandTypeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._commandTypeLabel.Name = "_commandTypeLabel";
			this._commandTypeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._commandTypeLabel.Size = new System.Drawing.Size(159, 20);
			this._commandTypeLabel.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this._executedOnLabel);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this._queryExecutionTimeLabel);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this._numberOfRowsAffectedLabel);
			this.groupBox1.Location = new System.Drawing.Point(334, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(341, 102);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SQL query statistics";
			// 
			// _executedOnLabel
			// 
			this._executedOnLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._executedOnLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._executedOnLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._executedOnLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._executedOnLabel.Location = new System.Drawing.Point(164, 19);
			this._executedOnLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._executedOnLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._executedOnLabel.Name = "_executedOnLabel";
			this._executedOnLabel.Padding = new System.Windows.Forms.Padding(2);
			this._executedOnLabel.Size = new System.Drawing.Size(159, 20);
			this._executedOnLabel.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(7, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Executed on";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(7, 74);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(151, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "Total  number of rows affected";
			// 
			// _queryExecutionTimeLabel
			// 
			this._queryExecutionTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._queryExecutionTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._queryExecutionTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._queryExecutionTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._queryExecutionTimeLabel.Location = new System.Drawing.Point(164, 45);
			this._queryExecutionTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._queryExecutionTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._queryExecutionTimeLabel.Name = "_queryExecutionTimeLabel";
			this._queryExecutionTimeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._queryExecutionTimeLabel.Size = new System.Drawing.Size(97, 20);
			this._queryExecutionTimeLabel.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(7, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Query execution time (ms)";
			// 
			// _numberOfRowsAffectedLabel
			// 
			this._numberOfRowsAffectedLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._numberOfRowsAffectedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._numberOfRowsAffectedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._numberOfRowsAffectedLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._numberOfRowsAffectedLabel.Location = new System.Drawing.Point(164, 71);
			this._numberOfRowsAffectedLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._numberOfRowsAffectedLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._numberOfRowsAffectedLabel.Name = "_numberOfRowsAffectedLabel";
			this._numberOfRowsAffectedLabel.Padding = new System.Windows.Forms.Padding(2);
			this._numberOfRowsAffectedLabel.Size = new System.Drawing.Size(97, 20);
			this._numberOfRowsAffectedLabel.TabIndex = 2;
			// 
			// _dataReadStatisticsGroup
			// 
			this._dataReadStatisticsGroup.BackColor = System.Drawing.Color.Transparent;
			this._dataReadStatisticsGroup.Controls.Add(this._dataReadStartedLabel);
			this._dataReadStatisticsGroup.Controls.Add(this.label5);
			this._dataReadStatisticsGroup.Controls.Add(this.label6);
			this._dataReadStatisticsGroup.Controls.Add(this.label4);
			this._dataReadStatisticsGroup.Controls.Add(this._numberOfRowsReadLabel);
			this._dataReadStatisticsGroup.Controls.Add(this._dataReadTimeLabel);
			this._dataReadStatisticsGroup.Location = new System.Drawing.Point(334, 114);
			this._dataReadStatisticsGroup.Name = "_dataReadStatisticsGroup";
			this._dataReadStatisticsGroup.Size = new System.Drawing.Size(341, 100);
			this._dataReadStatisticsGroup.TabIndex = 3;
			this._dataReadStatisticsGroup.TabStop = false;
			this._dataReadStatisticsGroup.Text = "Data read statistics";
			// 
			// _dataReadStartedLabel
			// 
			this._dataReadStartedLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._dataReadStartedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._dataReadStartedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._dataReadStartedLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._dataReadStartedLabel.Location = new System.Drawing.Point(164, 19);
			this._dataReadStartedLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._dataReadStartedLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._dataReadStartedLabel.Name = "_dataReadStartedLabel";
			this._dataReadStartedLabel.Padding = new System.Windows.Forms.Padding(2);
			this._dataReadStartedLabel.Size = new System.Drawing.Size(159, 20);
			this._dataReadStartedLabel.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(7, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Data read started on";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(7, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(133, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Total  number of rows read";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(7, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Data read time (ms)";
			// 
			// _numberOfRowsReadLabel
			// 
			this._numberOfRowsReadLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._numberOfRowsReadLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._numberOfRowsReadLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._numberOfRowsReadLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._numberOfRowsReadLabel.Location = new System.Drawing.Point(164, 71);
			this._numberOfRowsReadLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._numberOfRowsReadLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._numberOfRowsReadLabel.Name = "_numberOfRowsReadLabel";
			this._numberOfRowsReadLabel.Padding = new System.Windows.Forms.Padding(2);
			this._numberOfRowsReadLabel.Size = new System.Drawing.Size(97, 20);
			this._numberOfRowsReadLabel.TabIndex = 2;
			// 
			// _dataReadTimeLabel
			// 
			this._dataReadTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this._dataReadTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._dataReadTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._dataReadTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this._dataReadTimeLabel.Location = new System.Drawing.Point(164, 45);
			this._dataReadTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
			this._dataReadTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
			this._dataReadTimeLabel.Name = "_dataReadTimeLabel";
			this._dataReadTimeLabel.Padding = new System.Windows.Forms.Padding(2);
			this._dataReadTimeLabel.Size = new System.Drawing.Size(97, 20);
			this._dataReadTimeLabel.TabIndex = 2;
			// 
			// uiTabPage9
			// 
			this.uiTabPage9.Controls.Add(this._planViewer);
			this.uiTabPage9.ImageIndex = 4;
			this.uiTabPage9.Key = "QueryPlanStatisticsTab";
			this.uiTabPage9.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage9.Name = "uiTabPage9";
			this.uiTabPage9.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage9.TabStop = true;
			this.uiTabPage9.Text = "Query Plan Statistics";
			// 
			// _planViewer
			// 
			this._planViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._planViewer.Location = new System.Drawing.Point(0, 0);
			this._planViewer.Name = "_planViewer";
			this._planViewer.Size = new System.Drawing.Size(843, 448);
			this._planViewer.TabIndex = 0;
			// 
			// uiTabPage8
			// 
			this.uiTabPage8.Controls.Add(this._alertsViewer);
			this.uiTabPage8.ImageIndex = 3;
			this.uiTabPage8.Key = "AlertsTab";
			this.uiTabPage8.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage8.Name = "uiTabPage8";
			this.uiTabPage8.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage8.TabStop = true;
			this.uiTabPage8.Text = "Alerts";
			// 
			// _alertsViewer
			// 
			this._alertsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._alertsViewer.Location = new System.Drawing.Point(0, 0);
			this._alertsViewer.Name = "_alertsViewer";
			this._alertsViewer.Size = new System.Drawing.Size(843, 448);
			this._alertsViewer.TabIndex = 0;
			// 
			// uiTabPage7
			// 
			this.uiTabPage7.Controls.Add(this._exceptionViewer);
			this.uiTabPage7.ImageIndex = 5;
			this.uiTabPage7.Key = "ExceptionDetailsTab";
			this.uiTabPage7.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage7.Name = "uiTabPage7";
			this.uiTabPage7.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage7.TabStop = true;
			this.uiTabPage7.Text = "Exception Details";
			// 
			// _exceptionViewer
			// 
			this._exceptionViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._exceptionViewer.Location = new System.Drawing.Point(0, 0);
			this._exceptionViewer.Name = "_exceptionViewer";
			this._exceptionViewer.Size = new System.Drawing.Size(843, 448);
			this._exceptionViewer.TabIndex = 0;
			// 
			// ResultViewerTab
			// 
			this.ResultViewerTab.Controls.Add(this._resultsetViewer);
			this.ResultViewerTab.ImageIndex = 6;
			this.ResultViewerTab.Key = "ResultViewerTab";
			this.ResultViewerTab.Location = new System.Drawing.Point(1, 23);
			this.ResultViewerTab.Name = "ResultViewerTab";
			this.ResultViewerTab.Size = new System.Drawing.Size(843, 448);
			this.ResultViewerTab.TabStop = true;
			this.ResultViewerTab.Text = "Result Set";
			// 
			// _resultsetViewer
			// 
			this._resultsetViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._resultsetViewer.Location = new System.Drawing.Point(0, 0);
			this._resultsetViewer.Name = "_resultsetViewer";
			this._resultsetViewer.Size = new System.Drawing.Size(843, 448);
			this._resultsetViewer.TabIndex = 0;
			// 
			// uiTabPage4
			// 
			this.uiTabPage4.Controls.Add(this._executionCallStackViewer);
			this.uiTabPage4.ImageIndex = 2;
			this.uiTabPage4.Key = "ExecutionCallStackTab";
			this.uiTabPage4.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage4.Name = "uiTabPage4";
			this.uiTabPage4.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage4.TabStop = true;
			this.uiTabPage4.Text = "Execution Call Stack";
			// 
			// _executionCallStackViewer
			// 
			this._executionCallStackViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._executionCallStackViewer.Location = new System.Drawing.Point(0, 0);
			this._executionCallStackViewer.Name = "_executionCallStackViewer";
			this._executionCallStackViewer.Size = new System.Drawing.Size(843, 448);
			this._executionCallStackViewer.TabIndex = 0;
			// 
			// uiTabPage5
			// 
			this.uiTabPage5.Controls.Add(this._dataReadStartStackTraceViewer);
			this.uiTabPage5.ImageIndex = 2;
			this.uiTabPage5.Key = "DataReadCallStackStartTab";
			this.uiTabPage5.Location = new System.Drawing.Point(1, 23);
			this.uiTabPage5.Name = "uiTabPage5";
			this.uiTabPage5.Size = new System.Drawing.Size(843, 448);
			this.uiTabPage5.TabStop = true;
			this.uiTabPage5.Text = "Data Read Start Call Stack";
			// 
			// _dataReadStartStackTraceViewer
			// 
			this._dataReadStartStackTraceViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dataReadStartStackTraceViewer.Location = new System.Drawing.Point(0, 0);
			this._dataReadStartStackTraceViewer.Name = "_dataReadStartStackTraceViewer";
			this._dataReadStartStackTraceViewer.Size = new System.Drawing.Size(843, 448);
			this._dataReadStartStackTraceViewer.TabIndex = 0;
			// 
			// uiTabPage6
			// 
			this.uiTabPage6.Controls.Add(this._dataReadEndStackTraceViewer);
			this.uiTabPage6.ImageIndex = 2;
			this.uiTabPage6.Key = "DataReadCallStackEndTab";
			this.uiTabPage6.Location = new System.Drawing.Point(1, 21);
			this.uiTabPage6.Name = "uiTabPage6";
			this.uiTabPage6.Size = new System.Drawing.Size(843, 450);
			this.uiTabPage6.TabStop = true;
			this.uiTabPage6.Text = "Data Read End Call Stack";
			// 
			// _dataReadEndStackTraceViewer
			// 
			this._dataReadEndStackTraceViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dataReadEndStackTraceViewer.Location = new System.Drawing.Point(0, 0);
			this._dataReadEndStackTraceViewer.Name = "_dataReadEndStackTraceViewer";
			this._dataReadEndStackTraceViewer.Size = new System.Drawing.Size(843, 450);
			this._dataReadEndStackTraceViewer.TabIndex = 1;
			// 
			// CommandViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._mainTabs);
			this.Name = "CommandViewer";
			this.Size = new System.Drawing.Size(847, 474);
			((System.ComponentModel.ISupportInitialize)(this._mainTabs)).EndInit();
			this._mainTabs.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this._parametersQuickViewPanel.ResumeLayout(false);
			this._parametersQuickViewGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._parametersQuickOverviewGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersQuickOverviewView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._quickViewTextEdit)).EndInit();
			this.uiTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._parametersGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersTextEdit)).EndInit();
			this.uiTabPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this._dataReadStatisticsGroup.ResumeLayout(false);
			this._dataReadStatisticsGroup.PerformLayout();
			this.uiTabPage9.ResumeLayout(false);
			this.uiTabPage8.ResumeLayout(false);
			this.uiTabPage7.ResumeLayout(false);
			this.ResultViewerTab.ResumeLayout(false);
			this.uiTabPage4.ResumeLayout(false);
			this.uiTabPage5.ResumeLayout(false);
			this.uiTabPage6.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private Janus.Windows.UI.Tab.UITab _mainTabs;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage4;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage5;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage6;
		private DevExpress.XtraGrid.Views.Grid.GridView _parametersGridView;
		private System.Windows.Forms.BindingSource _parametersBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colOrdinal;
		private DevExpress.XtraGrid.Columns.GridColumn colDbType;
		private DevExpress.XtraGrid.Columns.GridColumn colDirection;
		private DevExpress.XtraGrid.Columns.GridColumn colIsNullable;
		private DevExpress.XtraGrid.Columns.GridColumn colSize;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colValueBeforeExecution;
		private DevExpress.XtraGrid.Columns.GridColumn colValueAfterExecution;
		private DevExpress.XtraGrid.Columns.GridColumn colPrecision;
		private DevExpress.XtraGrid.Columns.GridColumn colScale;
		private CollapsibleSplitter collapsibleSplitter1;
		private DevExpress.XtraGrid.Views.Grid.GridView _parametersQuickOverviewView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _quickViewTextEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _parametersTextEdit;
		private System.Windows.Forms.GroupBox _parametersQuickViewGroup;
		private System.Windows.Forms.Panel _parametersQuickViewPanel;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.LabelControl _commandTypeLabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.LabelControl _executedOnLabel;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.LabelControl _queryExecutionTimeLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox _dataReadStatisticsGroup;
		private DevExpress.XtraEditors.LabelControl _dataReadStartedLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.LabelControl _numberOfRowsReadLabel;
		private DevExpress.XtraEditors.LabelControl _dataReadTimeLabel;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.LabelControl _totalTimeLabel;
		private System.Windows.Forms.CheckBox _executedInTransactionCheckBox;
		private DevExpress.XtraEditors.LabelControl _numberOfParametersLabel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox2;
		private DevExpress.XtraEditors.LabelControl _percentageOfConnectionOpenTimeLabel;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.LabelControl _executionTypeLabel;
		private DevExpress.Utils.Frames.NotePanel notePanel1;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.LabelControl _numberOfRowsAffectedLabel;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RichTextBox _sqlTextBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox _inlineParametersCheckBox;
		private System.Windows.Forms.Button _copyToClipBoardButton;
		private StackTraceViewer _executionCallStackViewer;
		private StackTraceViewer _dataReadStartStackTraceViewer;
		private StackTraceViewer _dataReadEndStackTraceViewer;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage7;
		private ExceptionInfoViewer _exceptionViewer;
		private System.Windows.Forms.ImageList _tabIcons;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage8;
		private AlertsViewer _alertsViewer;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage9;
		private QueryPlanStatsViewer _planViewer;
		private BetterXtraGrid _parametersGrid;
		private BetterXtraGrid _parametersQuickOverviewGrid;
		private Janus.Windows.UI.Tab.UITabPage ResultViewerTab;
		private ResultsetViewer _resultsetViewer;
	}
}
