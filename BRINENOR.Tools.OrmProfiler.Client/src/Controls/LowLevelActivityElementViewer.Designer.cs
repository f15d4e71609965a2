namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class LowLevelActivityElementViewer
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
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.colActionDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this._mainGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
            this._lowLevelElementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colConnectionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThreadId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStartTimeUtc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colElementTypeAsInt = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this._mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lowLevelElementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).BeginInit();
            this.SuspendLayout();
            // 
            // colActionDescription
            // 
            this.colActionDescription.FieldName = "ActionDescription";
            this.colActionDescription.Name = "colActionDescription";
            this.colActionDescription.OptionsColumn.ReadOnly = true;
            this.colActionDescription.Visible = true;
            this.colActionDescription.VisibleIndex = 1;
            this.colActionDescription.Width = 969;
            // 
            // _mainGrid
            // 
            this._mainGrid.DataSource = this._lowLevelElementBindingSource;
            this._mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainGrid.Location = new System.Drawing.Point(0, 0);
            this._mainGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._mainGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this._mainGrid.LookAndFeel.UseWindowsXPTheme = true;
            this._mainGrid.MainView = this._mainView;
            this._mainGrid.Name = "_mainGrid";
            this._mainGrid.Size = new System.Drawing.Size(843, 567);
            this._mainGrid.TabIndex = 1;
            this._mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._mainView});
            // 
            // _lowLevelElementBindingSource
            // 
            this._lowLevelElementBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Client.Core.Model.LowLevelActionElement);
            // 
            // _mainView
            // 
            this._mainView.Appearance.FixedLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this._mainView.Appearance.FixedLine.Options.UseBackColor = true;
            this._mainView.Appearance.GroupFooter.BackColor = System.Drawing.SystemColors.ControlLight;
            this._mainView.Appearance.GroupFooter.Options.UseBackColor = true;
            this._mainView.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this._mainView.Appearance.GroupRow.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this._mainView.Appearance.GroupRow.Options.UseBackColor = true;
            this._mainView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.Control;
            this._mainView.Appearance.HorzLine.Options.UseBackColor = true;
            this._mainView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.Control;
            this._mainView.Appearance.VertLine.Options.UseBackColor = true;
            this._mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActionDescription,
            this.colConnectionNumber,
            this.colThreadId,
            this.colStartTimeUtc,
            this.colElementTypeAsInt});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Blue;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.colActionDescription;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[ElementTypeAsInt] == 4";
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = this.colActionDescription;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[ElementTypeAsInt]==9";
            this._mainView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this._mainView.GridControl = this._mainGrid;
            this._mainView.GroupFormat = "{0}: {1}";
            this._mainView.Name = "_mainView";
            this._mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.Editable = false;
            this._mainView.OptionsBehavior.ReadOnly = true;
            this._mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._mainView.OptionsView.ColumnAutoWidth = false;
            this._mainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._mainView_FocusedRowChanged);
            // 
            // colConnectionNumber
            // 
            this.colConnectionNumber.Caption = "Connection No.";
            this.colConnectionNumber.FieldName = "ConnectionNumber";
            this.colConnectionNumber.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colConnectionNumber.Name = "colConnectionNumber";
            this.colConnectionNumber.Visible = true;
            this.colConnectionNumber.VisibleIndex = 0;
            this.colConnectionNumber.Width = 89;
            // 
            // colThreadId
            // 
            this.colThreadId.Caption = "Thread Id";
            this.colThreadId.FieldName = "ThreadId";
            this.colThreadId.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colThreadId.Name = "colThreadId";
            this.colThreadId.OptionsColumn.ReadOnly = true;
            this.colThreadId.Visible = true;
            this.colThreadId.VisibleIndex = 3;
            this.colThreadId.Width = 64;
            // 
            // colStartTimeUtc
            // 
            this.colStartTimeUtc.Caption = "Timestamp";
            this.colStartTimeUtc.DisplayFormat.FormatString = "dd-MMM-yyyy HH:mm.ss.ffffff";
            this.colStartTimeUtc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStartTimeUtc.FieldName = "StartTimeUtc";
            this.colStartTimeUtc.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colStartTimeUtc.Name = "colStartTimeUtc";
            this.colStartTimeUtc.OptionsColumn.ReadOnly = true;
            this.colStartTimeUtc.Visible = true;
            this.colStartTimeUtc.VisibleIndex = 2;
            this.colStartTimeUtc.Width = 164;
            // 
            // colElementTypeAsInt
            // 
            this.colElementTypeAsInt.FieldName = "ElementTypeAsInt";
            this.colElementTypeAsInt.Name = "colElementTypeAsInt";
            this.colElementTypeAsInt.OptionsColumn.ReadOnly = true;
            // 
            // LowLevelActivityElementViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainGrid);
            this.Name = "LowLevelActivityElementViewer";
            this.Size = new System.Drawing.Size(843, 567);
            ((System.ComponentModel.ISupportInitialize)(this._mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lowLevelElementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	    private BetterXtraGrid _mainGrid;
	    private DevExpress.XtraGrid.Views.Grid.GridView _mainView;
	    private System.Windows.Forms.BindingSource _lowLevelElementBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colActionDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colConnectionNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colThreadId;
		private DevExpress.XtraGrid.Columns.GridColumn colStartTimeUtc;
		private DevExpress.XtraGrid.Columns.GridColumn colElementTypeAsInt;
	}
}
