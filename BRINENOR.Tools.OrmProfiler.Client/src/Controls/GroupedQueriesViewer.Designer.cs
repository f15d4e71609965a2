namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class GroupedQueriesViewer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.BindingSource _commandsBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView _mainView;
		private DevExpress.XtraGrid.Columns.GridColumn colExecutionDurationInMS;
		private DevExpress.XtraGrid.Columns.GridColumn colDataReaderReadDurationInMS;
		private DevExpress.XtraGrid.Columns.GridColumn colCommandText;
		private DevExpress.XtraGrid.Columns.GridColumn colTypeOfCommand;
		private DevExpress.XtraGrid.Columns.GridColumn colRowsAffected;
		private DevExpress.XtraGrid.Columns.GridColumn colRowsRead;
		private DevExpress.XtraGrid.Columns.GridColumn colSequenceId;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalTime;
		private DevExpress.XtraGrid.Columns.GridColumn colHasAlert;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Windows.Forms.ImageList _alertIcons;
		private BetterXtraGrid _mainGrid;
		private DevExpress.Utils.ToolTipController _mainToolTipController;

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
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupedQueriesViewer));
            this._mainGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
            this._commandsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colExecutionDurationInMS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataReaderReadDurationInMS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCommandText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeOfCommand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowsAffected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowsRead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequenceId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasAlert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._alertIcons = new System.Windows.Forms.ImageList(this.components);
            this._mainToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._commandsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // _mainGrid
            // 
            this._mainGrid.DataSource = this._commandsBindingSource;
            this._mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainGrid.Location = new System.Drawing.Point(0, 0);
            this._mainGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._mainGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this._mainGrid.LookAndFeel.UseWindowsXPTheme = true;
            this._mainGrid.MainView = this._mainView;
            this._mainGrid.Name = "_mainGrid";
            this._mainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this._mainGrid.Size = new System.Drawing.Size(806, 359);
            this._mainGrid.TabIndex = 0;
            this._mainGrid.ToolTipController = this._mainToolTipController;
            this._mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._mainView});
            // 
            // _commandsBindingSource
            // 
            this._commandsBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Client.Classes.BindableCommand);
            // 
            // _mainView
            // 
            this._mainView.Appearance.GroupFooter.BackColor = System.Drawing.SystemColors.ControlLight;
            this._mainView.Appearance.GroupFooter.Options.UseBackColor = true;
            this._mainView.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this._mainView.Appearance.GroupRow.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this._mainView.Appearance.GroupRow.Options.UseBackColor = true;
            this._mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colExecutionDurationInMS,
            this.colDataReaderReadDurationInMS,
            this.colCommandText,
            this.colTypeOfCommand,
            this.colRowsAffected,
            this.colRowsRead,
            this.colSequenceId,
            this.colTotalTime,
            this.colHasAlert});
            this._mainView.GridControl = this._mainGrid;
            this._mainView.GroupCount = 1;
            this._mainView.GroupFormat = "{2}. {1}";
            this._mainView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "SequenceId", null, "# of queries: {0}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Average, "TotalTime", this.colTotalTime, "Average: {0:N4}")});
            this._mainView.Name = "_mainView";
            this._mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.Editable = false;
            this._mainView.OptionsBehavior.ReadOnly = true;
            this._mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._mainView.OptionsView.ColumnAutoWidth = false;
            this._mainView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCommandText, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTotalTime, DevExpress.Data.ColumnSortOrder.Descending)});
            this._mainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._mainView_FocusedRowChanged);
            // 
            // colExecutionDurationInMS
            // 
            this.colExecutionDurationInMS.Caption = "DB time (ms)";
            this.colExecutionDurationInMS.DisplayFormat.FormatString = "N4";
            this.colExecutionDurationInMS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colExecutionDurationInMS.FieldName = "DBTime";
            this.colExecutionDurationInMS.Name = "colExecutionDurationInMS";
            this.colExecutionDurationInMS.OptionsColumn.FixedWidth = true;
            this.colExecutionDurationInMS.Visible = true;
            this.colExecutionDurationInMS.VisibleIndex = 1;
            this.colExecutionDurationInMS.Width = 85;
            // 
            // colDataReaderReadDurationInMS
            // 
            this.colDataReaderReadDurationInMS.Caption = ".NET time (ms)";
            this.colDataReaderReadDurationInMS.DisplayFormat.FormatString = "N4";
            this.colDataReaderReadDurationInMS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDataReaderReadDurationInMS.FieldName = "NetTime";
            this.colDataReaderReadDurationInMS.Name = "colDataReaderReadDurationInMS";
            this.colDataReaderReadDurationInMS.OptionsColumn.FixedWidth = true;
            this.colDataReaderReadDurationInMS.Visible = true;
            this.colDataReaderReadDurationInMS.VisibleIndex = 2;
            this.colDataReaderReadDurationInMS.Width = 90;
            // 
            // colCommandText
            // 
            this.colCommandText.FieldName = "CommandText";
            this.colCommandText.Name = "colCommandText";
            this.colCommandText.Width = 593;
            // 
            // colTypeOfCommand
            // 
            this.colTypeOfCommand.Caption = "Command type";
            this.colTypeOfCommand.FieldName = "CommandType";
            this.colTypeOfCommand.Name = "colTypeOfCommand";
            this.colTypeOfCommand.OptionsColumn.FixedWidth = true;
            this.colTypeOfCommand.Visible = true;
            this.colTypeOfCommand.VisibleIndex = 0;
            this.colTypeOfCommand.Width = 142;
            // 
            // colRowsAffected
            // 
            this.colRowsAffected.Caption = "# rows affected";
            this.colRowsAffected.FieldName = "NumberOfRowsAffected";
            this.colRowsAffected.Name = "colRowsAffected";
            this.colRowsAffected.OptionsColumn.FixedWidth = true;
            this.colRowsAffected.Visible = true;
            this.colRowsAffected.VisibleIndex = 4;
            this.colRowsAffected.Width = 97;
            // 
            // colRowsRead
            // 
            this.colRowsRead.Caption = "# rows read";
            this.colRowsRead.FieldName = "NumberOfRowsRead";
            this.colRowsRead.Name = "colRowsRead";
            this.colRowsRead.OptionsColumn.FixedWidth = true;
            this.colRowsRead.Visible = true;
            this.colRowsRead.VisibleIndex = 5;
            this.colRowsRead.Width = 85;
            // 
            // colSequenceId
            // 
            this.colSequenceId.Caption = "#";
            this.colSequenceId.FieldName = "SequenceId";
            this.colSequenceId.Name = "colSequenceId";
            this.colSequenceId.Width = 55;
            // 
            // colTotalTime
            // 
            this.colTotalTime.Caption = "Total time (ms)";
            this.colTotalTime.DisplayFormat.FormatString = "N4";
            this.colTotalTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalTime.FieldName = "TotalTime";
            this.colTotalTime.Name = "colTotalTime";
            this.colTotalTime.OptionsColumn.FixedWidth = true;
            this.colTotalTime.Visible = true;
            this.colTotalTime.VisibleIndex = 3;
            this.colTotalTime.Width = 124;
            // 
            // colHasAlert
            // 
            this.colHasAlert.Caption = "Alert";
            this.colHasAlert.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colHasAlert.FieldName = "HasAlert";
            this.colHasAlert.Name = "colHasAlert";
            this.colHasAlert.Visible = true;
            this.colHasAlert.VisibleIndex = 6;
            this.colHasAlert.Width = 45;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AllowGrayed = true;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEdit1.DisplayValueChecked = "Has Alert: Yes";
            this.repositoryItemCheckEdit1.DisplayValueGrayed = "Has Alert: Exception";
            this.repositoryItemCheckEdit1.DisplayValueUnchecked = "Has Alert: No";
            this.repositoryItemCheckEdit1.ImageIndexChecked = 0;
            this.repositoryItemCheckEdit1.ImageIndexGrayed = 2;
            this.repositoryItemCheckEdit1.ImageIndexUnchecked = 1;
            this.repositoryItemCheckEdit1.Images = this._alertIcons;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // _alertIcons
            // 
            this._alertIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_alertIcons.ImageStream")));
            this._alertIcons.TransparentColor = System.Drawing.Color.Transparent;
            this._alertIcons.Images.SetKeyName(0, "AlertIcon.png");
            this._alertIcons.Images.SetKeyName(1, "TransparentIcon.png");
            this._alertIcons.Images.SetKeyName(2, "ExceptionIcon.png");
            // 
            // _mainToolTipController
            // 
            this._mainToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this._mainToolTipController_GetActiveObjectInfo);
            // 
            // GroupedQueriesViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainGrid);
            this.Name = "GroupedQueriesViewer";
            this.Size = new System.Drawing.Size(806, 359);
            ((System.ComponentModel.ISupportInitialize)(this._mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._commandsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
