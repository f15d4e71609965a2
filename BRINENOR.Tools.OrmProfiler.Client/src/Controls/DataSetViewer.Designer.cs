namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class DataSetViewer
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
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.panel1 = new System.Windows.Forms.Panel();
            this._tableSelector = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._resultGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
            this._mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._tableSelector);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(930, 27);
            this.panel1.TabIndex = 0;
            // 
            // _tableSelector
            // 
            this._tableSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tableSelector.FormattingEnabled = true;
            this._tableSelector.Location = new System.Drawing.Point(82, 3);
            this._tableSelector.Name = "_tableSelector";
            this._tableSelector.Size = new System.Drawing.Size(315, 21);
            this._tableSelector.TabIndex = 1;
            this._tableSelector.SelectedIndexChanged += new System.EventHandler(this._tableSelector_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Table to view";
            // 
            // _resultGrid
            // 
            this._resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._resultGrid.Location = new System.Drawing.Point(0, 27);
            this._resultGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._resultGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this._resultGrid.LookAndFeel.UseWindowsXPTheme = true;
            this._resultGrid.MainView = this._mainView;
            this._resultGrid.Name = "_resultGrid";
            this._resultGrid.Size = new System.Drawing.Size(930, 220);
            this._resultGrid.TabIndex = 2;
            this._resultGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._mainView});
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
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Blue;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[ElementTypeAsInt] == 4";
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[ElementTypeAsInt]==9";
            this._mainView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this._mainView.GridControl = this._resultGrid;
            this._mainView.GroupFormat = "{0}: {1}";
            this._mainView.Name = "_mainView";
            this._mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._mainView.OptionsBehavior.Editable = false;
            this._mainView.OptionsBehavior.ReadOnly = true;
            this._mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._mainView.OptionsView.ColumnAutoWidth = false;
            // 
            // DataSetViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._resultGrid);
            this.Controls.Add(this.panel1);
            this.Name = "DataSetViewer";
            this.Size = new System.Drawing.Size(930, 247);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mainView)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	    private System.Windows.Forms.Panel panel1;
	    private BetterXtraGrid _resultGrid;
	    private DevExpress.XtraGrid.Views.Grid.GridView _mainView;
	    private System.Windows.Forms.ComboBox _tableSelector;
	    private System.Windows.Forms.Label label1;

	}
}
