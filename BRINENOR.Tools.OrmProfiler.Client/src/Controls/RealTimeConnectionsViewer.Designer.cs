namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class RealTimeConnectionsViewer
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeConnectionsViewer));
			this._elementsTreeList = new DevExpress.XtraTreeList.TreeList();
			this.ChronologicalActivityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.DurationColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.DBTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NETTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsReadColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsAffectedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.AlertColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._generalPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.HasAlertsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._treeIcons = new System.Windows.Forms.ImageList(this.components);
			this._mainToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._scrollModeCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this._elementsTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._generalPictureEdit)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _elementsTreeList
			// 
			this._elementsTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this._elementsTreeList.Appearance.EvenRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this._elementsTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
			this._elementsTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this._elementsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this._elementsTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this._elementsTreeList.Appearance.HorzLine.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._elementsTreeList.Appearance.OddRow.Options.UseBackColor = true;
			this._elementsTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.Gainsboro;
			this._elementsTreeList.Appearance.VertLine.Options.UseBackColor = true;
			this._elementsTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._elementsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.ChronologicalActivityColumn,
				this.DurationColumn,
				this.DBTotalTimeColumn,
				this.NETTotalTimeColumn,
				this.NumberOfRowsReadColumn,
				this.NumberOfRowsAffectedColumn,
				this.AlertColumn,
				this.HasAlertsColumn});
			this._elementsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._elementsTreeList.Location = new System.Drawing.Point(0, 0);
			this._elementsTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._elementsTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
			this._elementsTreeList.LookAndFeel.UseWindowsXPTheme = true;
			this._elementsTreeList.Name = "_elementsTreeList";
			this._elementsTreeList.OptionsBehavior.Editable = false;
			this._elementsTreeList.OptionsBehavior.EnableFiltering = true;
			this._elementsTreeList.OptionsBehavior.PopulateServiceColumns = true;
			this._elementsTreeList.OptionsBehavior.UseTabKey = true;
			this._elementsTreeList.OptionsView.ShowVertLines = false;
			this._elementsTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this._generalPictureEdit});
			this._elementsTreeList.Size = new System.Drawing.Size(679, 272);
			this._elementsTreeList.StateImageList = this._treeIcons;
			this._elementsTreeList.TabIndex = 1;
			this._elementsTreeList.ToolTipController = this._mainToolTipController;
			this._elementsTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this._elementsTreeList_FocusedNodeChanged);
			this._elementsTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this._elementsTreeList_CustomDrawNodeCell);
			// 
			// ChronologicalActivityColumn
			// 
			this.ChronologicalActivityColumn.AppearanceCell.Options.UseBorderColor = true;
			this.ChronologicalActivityColumn.AppearanceCell.Options.UseTextOptions = true;
			this.ChronologicalActivityColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.ChronologicalActivityColumn.Caption = "Chronological Database Activity";
			this.ChronologicalActivityColumn.FieldName = "Activity";
			this.ChronologicalActivityColumn.MinWidth = 33;
			this.ChronologicalActivityColumn.Name = "ChronologicalActivityColumn";
			this.ChronologicalActivityColumn.OptionsColumn.AllowEdit = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowFocus = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowMove = false;
			this.ChronologicalActivityColumn.OptionsColumn.AllowSort = false;
			this.ChronologicalActivityColumn.Visible = true;
			this.ChronologicalActivityColumn.VisibleIndex = 0;
			this.ChronologicalActivityColumn.Width = 193;
			// 
			// DurationColumn
			// 
			this.DurationColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DurationColumn.AppearanceCell.Options.UseBackColor = true;
			this.DurationColumn.Caption = "Duration (ms)";
			this.DurationColumn.FieldName = "Duration (ms)";
			this.DurationColumn.Format.FormatString = "N2";
			this.DurationColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.DurationColumn.Name = "DurationColumn";
			this.DurationColumn.OptionsColumn.AllowEdit = false;
			this.DurationColumn.OptionsColumn.AllowFocus = false;
			this.DurationColumn.OptionsColumn.AllowMove = false;
			this.DurationColumn.OptionsColumn.AllowSort = false;
			this.DurationColumn.OptionsColumn.FixedWidth = true;
			this.DurationColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
			this.DurationColumn.Visible = true;
			this.DurationColumn.VisibleIndex = 1;
			this.DurationColumn.Width = 85;
			// 
			// DBTotalTimeColumn
			// 
			this.DBTotalTimeColumn.Caption = "DB time (ms)";
			this.DBTotalTimeColumn.FieldName = "DB total time (ms)";
			this.DBTotalTimeColumn.Format.FormatString = "N2";
			this.DBTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.DBTotalTimeColumn.Name = "DBTotalTimeColumn";
			this.DBTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.DBTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.DBTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
			this.DBTotalTimeColumn.Visible = true;
			this.DBTotalTimeColumn.VisibleIndex = 2;
			this.DBTotalTimeColumn.Width = 85;
			// 
			// NETTotalTimeColumn
			// 
			this.NETTotalTimeColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NETTotalTimeColumn.AppearanceCell.Options.UseBackColor = true;
			this.NETTotalTimeColumn.Caption = ".NET time (ms)";
			this.NETTotalTimeColumn.FieldName = ".NET total time (ms)";
			this.NETTotalTimeColumn.Format.FormatString = "N2";
			this.NETTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.NETTotalTimeColumn.Name = "NETTotalTimeColumn";
			this.NETTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.NETTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.NETTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
			this.NETTotalTimeColumn.Visible = true;
			this.NETTotalTimeColumn.VisibleIndex = 3;
			this.NETTotalTimeColumn.Width = 85;
			// 
			// NumberOfRowsReadColumn
			// 
			this.NumberOfRowsReadColumn.Caption = "# rows read";
			this.NumberOfRowsReadColumn.FieldName = "No. of rows read";
			this.NumberOfRowsReadColumn.Name = "NumberOfRowsReadColumn";
			this.NumberOfRowsReadColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowMove = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsReadColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsReadColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
			this.NumberOfRowsReadColumn.Visible = true;
			this.NumberOfRowsReadColumn.VisibleIndex = 4;
			this.NumberOfRowsReadColumn.Width = 74;
			// 
			// NumberOfRowsAffectedColumn
			// 
			this.NumberOfRowsAffectedColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NumberOfRowsAffectedColumn.AppearanceCell.Options.UseBackColor = true;
			this.NumberOfRowsAffectedColumn.Caption = "# rows affected";
			this.NumberOfRowsAffectedColumn.FieldName = "No. of rows affected";
			this.NumberOfRowsAffectedColumn.Name = "NumberOfRowsAffectedColumn";
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsAffectedColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
			this.NumberOfRowsAffectedColumn.Visible = true;
			this.NumberOfRowsAffectedColumn.VisibleIndex = 5;
			this.NumberOfRowsAffectedColumn.Width = 97;
			// 
			// AlertColumn
			// 
			this.AlertColumn.Caption = "Alert";
			this.AlertColumn.ColumnEdit = this._generalPictureEdit;
			this.AlertColumn.FieldName = "Alert";
			this.AlertColumn.Name = "AlertColumn";
			this.AlertColumn.OptionsColumn.AllowEdit = false;
			this.AlertColumn.OptionsColumn.AllowFocus = false;
			this.AlertColumn.OptionsColumn.AllowMove = false;
			this.AlertColumn.OptionsColumn.AllowSort = false;
			this.AlertColumn.OptionsColumn.FixedWidth = true;
			this.AlertColumn.Visible = true;
			this.AlertColumn.VisibleIndex = 6;
			this.AlertColumn.Width = 45;
			// 
			// _generalPictureEdit
			// 
			this._generalPictureEdit.Name = "_generalPictureEdit";
			// 
			// HasAlertsColumn
			// 
			this.HasAlertsColumn.Caption = "HasAlerts";
			this.HasAlertsColumn.FieldName = "HasAlerts";
			this.HasAlertsColumn.Name = "HasAlertsColumn";
			this.HasAlertsColumn.OptionsColumn.AllowEdit = false;
			this.HasAlertsColumn.OptionsColumn.AllowSort = false;
			this.HasAlertsColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
			// 
			// _treeIcons
			// 
			this._treeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_treeIcons.ImageStream")));
			this._treeIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._treeIcons.Images.SetKeyName(0, "StoredProcIcon_Profiler.png");
			this._treeIcons.Images.SetKeyName(1, "ConnectionIcon.png");
			this._treeIcons.Images.SetKeyName(2, "ConnectionOpenIcon.png");
			this._treeIcons.Images.SetKeyName(3, "ConnectionCloseIcon.png");
			this._treeIcons.Images.SetKeyName(4, "TransactionIcon.png");
			this._treeIcons.Images.SetKeyName(5, "CommitIcon.png");
			this._treeIcons.Images.SetKeyName(6, "RollbackIcon.png");
			this._treeIcons.Images.SetKeyName(7, "AlertIcon.png");
			this._treeIcons.Images.SetKeyName(8, "TransparentIcon.png");
			this._treeIcons.Images.SetKeyName(9, "ExceptionIcon.png");
			// 
			// _mainToolTipController
			// 
			this._mainToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this._mainToolTipController_GetActiveObjectInfo);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._scrollModeCheckBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(679, 43);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "View controls";
			// 
			// _scrollModeCheckBox
			// 
			this._scrollModeCheckBox.AutoSize = true;
			this._scrollModeCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._scrollModeCheckBox.Location = new System.Drawing.Point(6, 18);
			this._scrollModeCheckBox.Name = "_scrollModeCheckBox";
			this._scrollModeCheckBox.Size = new System.Drawing.Size(135, 17);
			this._scrollModeCheckBox.TabIndex = 0;
			this._scrollModeCheckBox.Text = "Scroll view to last node";
			this._scrollModeCheckBox.UseVisualStyleBackColor = true;
			// 
			// RealTimeConnectionsViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._elementsTreeList);
			this.Controls.Add(this.groupBox1);
			this.Name = "RealTimeConnectionsViewer";
			this.Size = new System.Drawing.Size(679, 315);
			((System.ComponentModel.ISupportInitialize)(this._elementsTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._generalPictureEdit)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraTreeList.TreeList _elementsTreeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn ChronologicalActivityColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn DBTotalTimeColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NETTotalTimeColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsReadColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsAffectedColumn;
		private System.Windows.Forms.ImageList _treeIcons;
		private DevExpress.XtraTreeList.Columns.TreeListColumn DurationColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn AlertColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn HasAlertsColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit _generalPictureEdit;
		private DevExpress.Utils.ToolTipController _mainToolTipController;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox _scrollModeCheckBox;
	}
}
