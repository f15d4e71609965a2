namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class QueriesInContextViewer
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueriesInContextViewer));
			this._callStackTreeList = new DevExpress.XtraTreeList.TreeList();
			this.CallStackColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.DBTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NETTotalTimeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsReadColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.NumberOfRowsAffectedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.AlertColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this._alertViewer = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this._treeIcons = new System.Windows.Forms.ImageList(this.components);
			this._mainToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._expandCollapseButton = new System.Windows.Forms.Button();
			this.exportTreeListContentsButton1 = new BRINENOR.Tools.OrmProfiler.Client.Controls.ExportTreeListContentsButton();
			this._onlyNodesWithAlertsCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this._callStackTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._alertViewer)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _callStackTreeList
			// 
			this._callStackTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this._callStackTreeList.Appearance.EvenRow.Options.UseBackColor = true;
			this._callStackTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this._callStackTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this._callStackTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
			this._callStackTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this._callStackTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this._callStackTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this._callStackTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this._callStackTreeList.Appearance.HorzLine.Options.UseBackColor = true;
			this._callStackTreeList.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._callStackTreeList.Appearance.OddRow.Options.UseBackColor = true;
			this._callStackTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.Gainsboro;
			this._callStackTreeList.Appearance.VertLine.Options.UseBackColor = true;
			this._callStackTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._callStackTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.CallStackColumn,
            this.DBTotalTimeColumn,
            this.NETTotalTimeColumn,
            this.NumberOfRowsReadColumn,
            this.NumberOfRowsAffectedColumn,
            this.AlertColumn});
			this._callStackTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._callStackTreeList.Location = new System.Drawing.Point(0, 0);
			this._callStackTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._callStackTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
			this._callStackTreeList.LookAndFeel.UseWindowsXPTheme = true;
			this._callStackTreeList.Name = "_callStackTreeList";
			this._callStackTreeList.OptionsBehavior.Editable = false;
			this._callStackTreeList.OptionsBehavior.EnableFiltering = true;
			this._callStackTreeList.OptionsBehavior.PopulateServiceColumns = true;
			this._callStackTreeList.OptionsBehavior.UseTabKey = true;
			this._callStackTreeList.OptionsView.AutoWidth = false;
			this._callStackTreeList.OptionsView.ShowVertLines = false;
			this._callStackTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._alertViewer});
			this._callStackTreeList.Size = new System.Drawing.Size(630, 274);
			this._callStackTreeList.StateImageList = this._treeIcons;
			this._callStackTreeList.TabIndex = 0;
			this._callStackTreeList.ToolTipController = this._mainToolTipController;
			this._callStackTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this._callStackTreeList_FocusedNodeChanged);
			this._callStackTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this._callStackTreeList_CustomDrawNodeCell);
			// 
			// CallStackColumn
			// 
			this.CallStackColumn.AppearanceCell.BackColor = System.Drawing.Color.White;
			this.CallStackColumn.AppearanceCell.Options.UseBackColor = true;
			this.CallStackColumn.AppearanceCell.Options.UseBorderColor = true;
			this.CallStackColumn.AppearanceCell.Options.UseTextOptions = true;
			this.CallStackColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.CallStackColumn.Caption = "Call stack";
			this.CallStackColumn.FieldName = "Call stack";
			this.CallStackColumn.MinWidth = 33;
			this.CallStackColumn.Name = "CallStackColumn";
			this.CallStackColumn.OptionsColumn.AllowEdit = false;
			this.CallStackColumn.OptionsColumn.AllowFocus = false;
			this.CallStackColumn.OptionsColumn.AllowMove = false;
			this.CallStackColumn.OptionsColumn.AllowSort = false;
			this.CallStackColumn.Visible = true;
			this.CallStackColumn.VisibleIndex = 0;
			this.CallStackColumn.Width = 4096;
			// 
			// DBTotalTimeColumn
			// 
			this.DBTotalTimeColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DBTotalTimeColumn.AppearanceCell.Options.UseBackColor = true;
			this.DBTotalTimeColumn.Caption = "DB time (ms)";
			this.DBTotalTimeColumn.FieldName = "DB total time (ms)";
			this.DBTotalTimeColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.DBTotalTimeColumn.Format.FormatString = "N2";
			this.DBTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.DBTotalTimeColumn.Name = "DBTotalTimeColumn";
			this.DBTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.DBTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.DBTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.DBTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.DBTotalTimeColumn.Visible = true;
			this.DBTotalTimeColumn.VisibleIndex = 1;
			this.DBTotalTimeColumn.Width = 85;
			// 
			// NETTotalTimeColumn
			// 
			this.NETTotalTimeColumn.AppearanceCell.BackColor = System.Drawing.Color.White;
			this.NETTotalTimeColumn.AppearanceCell.Options.UseBackColor = true;
			this.NETTotalTimeColumn.Caption = ".NET time (ms)";
			this.NETTotalTimeColumn.FieldName = ".NET total time (ms)";
			this.NETTotalTimeColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.NETTotalTimeColumn.Format.FormatString = "N2";
			this.NETTotalTimeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.NETTotalTimeColumn.Name = "NETTotalTimeColumn";
			this.NETTotalTimeColumn.OptionsColumn.AllowEdit = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowFocus = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowMove = false;
			this.NETTotalTimeColumn.OptionsColumn.AllowSort = false;
			this.NETTotalTimeColumn.OptionsColumn.FixedWidth = true;
			this.NETTotalTimeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NETTotalTimeColumn.Visible = true;
			this.NETTotalTimeColumn.VisibleIndex = 2;
			this.NETTotalTimeColumn.Width = 85;
			// 
			// NumberOfRowsReadColumn
			// 
			this.NumberOfRowsReadColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NumberOfRowsReadColumn.AppearanceCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.NumberOfRowsReadColumn.AppearanceCell.Options.UseBackColor = true;
			this.NumberOfRowsReadColumn.AppearanceCell.Options.UseBorderColor = true;
			this.NumberOfRowsReadColumn.Caption = "# rows read";
			this.NumberOfRowsReadColumn.FieldName = "No. of rows read";
			this.NumberOfRowsReadColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.NumberOfRowsReadColumn.Name = "NumberOfRowsReadColumn";
			this.NumberOfRowsReadColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowMove = false;
			this.NumberOfRowsReadColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsReadColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsReadColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NumberOfRowsReadColumn.Visible = true;
			this.NumberOfRowsReadColumn.VisibleIndex = 3;
			this.NumberOfRowsReadColumn.Width = 74;
			// 
			// NumberOfRowsAffectedColumn
			// 
			this.NumberOfRowsAffectedColumn.AppearanceCell.BackColor = System.Drawing.Color.White;
			this.NumberOfRowsAffectedColumn.AppearanceCell.Options.UseBackColor = true;
			this.NumberOfRowsAffectedColumn.Caption = "# rows affected";
			this.NumberOfRowsAffectedColumn.FieldName = "No. of rows affected";
			this.NumberOfRowsAffectedColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.NumberOfRowsAffectedColumn.Name = "NumberOfRowsAffectedColumn";
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowEdit = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowFocus = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowMove = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.AllowSort = false;
			this.NumberOfRowsAffectedColumn.OptionsColumn.FixedWidth = true;
			this.NumberOfRowsAffectedColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			this.NumberOfRowsAffectedColumn.Visible = true;
			this.NumberOfRowsAffectedColumn.VisibleIndex = 4;
			this.NumberOfRowsAffectedColumn.Width = 95;
			// 
			// AlertColumn
			// 
			this.AlertColumn.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
			this.AlertColumn.AppearanceCell.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.AlertColumn.AppearanceCell.Options.UseBackColor = true;
			this.AlertColumn.AppearanceCell.Options.UseBorderColor = true;
			this.AlertColumn.Caption = "Alert";
			this.AlertColumn.ColumnEdit = this._alertViewer;
			this.AlertColumn.FieldName = "Alert";
			this.AlertColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.AlertColumn.Name = "AlertColumn";
			this.AlertColumn.OptionsColumn.AllowEdit = false;
			this.AlertColumn.OptionsColumn.AllowFocus = false;
			this.AlertColumn.OptionsColumn.AllowMove = false;
			this.AlertColumn.OptionsColumn.AllowSort = false;
			this.AlertColumn.OptionsColumn.FixedWidth = true;
			this.AlertColumn.Visible = true;
			this.AlertColumn.VisibleIndex = 5;
			this.AlertColumn.Width = 45;
			// 
			// _alertViewer
			// 
			this._alertViewer.Name = "_alertViewer";
			// 
			// _treeIcons
			// 
			this._treeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_treeIcons.ImageStream")));
			this._treeIcons.TransparentColor = System.Drawing.Color.Transparent;
			this._treeIcons.Images.SetKeyName(0, "MethodCall.png");
			this._treeIcons.Images.SetKeyName(1, "MethodCall_Alert.png");
			this._treeIcons.Images.SetKeyName(2, "StoredProcIcon_Profiler.png");
			this._treeIcons.Images.SetKeyName(3, "AlertIcon.png");
			this._treeIcons.Images.SetKeyName(4, "TransparentIcon.png");
			this._treeIcons.Images.SetKeyName(5, "ExceptionIcon.png");
			// 
			// _mainToolTipController
			// 
			this._mainToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this._mainToolTipController_GetActiveObjectInfo);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._expandCollapseButton);
			this.groupBox1.Controls.Add(this.exportTreeListContentsButton1);
			this.groupBox1.Controls.Add(this._onlyNodesWithAlertsCheckBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 274);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(630, 43);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "View controls";
			// 
			// _expandCollapseButton
			// 
			this._expandCollapseButton.Location = new System.Drawing.Point(336, 14);
			this._expandCollapseButton.Name = "_expandCollapseButton";
			this._expandCollapseButton.Size = new System.Drawing.Size(88, 23);
			this._expandCollapseButton.TabIndex = 2;
			this._expandCollapseButton.Text = "Collapse all";
			this._expandCollapseButton.UseVisualStyleBackColor = true;
			this._expandCollapseButton.Click += new System.EventHandler(this._expandCollapseButton_Click);
			// 
			// exportTreeListContentsButton1
			// 
			this.exportTreeListContentsButton1.DataContainer = this._callStackTreeList;
			this.exportTreeListContentsButton1.Location = new System.Drawing.Point(192, 14);
			this.exportTreeListContentsButton1.Name = "exportTreeListContentsButton1";
			this.exportTreeListContentsButton1.Size = new System.Drawing.Size(121, 23);
			this.exportTreeListContentsButton1.TabIndex = 1;
			// 
			// _onlyNodesWithAlertsCheckBox
			// 
			this._onlyNodesWithAlertsCheckBox.AutoSize = true;
			this._onlyNodesWithAlertsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._onlyNodesWithAlertsCheckBox.Location = new System.Drawing.Point(6, 18);
			this._onlyNodesWithAlertsCheckBox.Name = "_onlyNodesWithAlertsCheckBox";
			this._onlyNodesWithAlertsCheckBox.Size = new System.Drawing.Size(157, 17);
			this._onlyNodesWithAlertsCheckBox.TabIndex = 0;
			this._onlyNodesWithAlertsCheckBox.Text = "Show only nodes with alerts";
			this._onlyNodesWithAlertsCheckBox.UseVisualStyleBackColor = true;
			this._onlyNodesWithAlertsCheckBox.CheckedChanged += new System.EventHandler(this._onlyNodesWithAlertsCheckBox_CheckedChanged);
			// 
			// QueriesInContextViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._callStackTreeList);
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.Name = "QueriesInContextViewer";
			this.Size = new System.Drawing.Size(630, 317);
			((System.ComponentModel.ISupportInitialize)(this._callStackTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._alertViewer)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
