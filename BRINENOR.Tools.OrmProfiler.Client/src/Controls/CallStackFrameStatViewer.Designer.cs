namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class CallStackFrameStatViewer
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
			this._frameGroupBox = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this._typeTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this._methodTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this._fileTextBox = new System.Windows.Forms.TextBox();
			this._openFrameInEditorButton = new System.Windows.Forms.Button();
			this._callersGroupBox = new System.Windows.Forms.GroupBox();
			this._callingFramesGrid = new BRINENOR.Tools.OrmProfiler.Client.Controls.BetterXtraGrid();
			this._callingFramesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this._callingFramesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colMethodFullName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeclaringTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLineNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this._openSelectedInEditorButton = new System.Windows.Forms.Button();
			this._frameGroupBox.SuspendLayout();
			this._callersGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._callingFramesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._callingFramesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._callingFramesGridView)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _frameGroupBox
			// 
			this._frameGroupBox.Controls.Add(this.label1);
			this._frameGroupBox.Controls.Add(this._typeTextBox);
			this._frameGroupBox.Controls.Add(this.label2);
			this._frameGroupBox.Controls.Add(this._methodTextBox);
			this._frameGroupBox.Controls.Add(this.label3);
			this._frameGroupBox.Controls.Add(this._fileTextBox);
			this._frameGroupBox.Controls.Add(this._openFrameInEditorButton);
			this._frameGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this._frameGroupBox.Location = new System.Drawing.Point(0, 0);
			this._frameGroupBox.Name = "_frameGroupBox";
			this._frameGroupBox.Size = new System.Drawing.Size(724, 101);
			this._frameGroupBox.TabIndex = 0;
			this._frameGroupBox.TabStop = false;
			this._frameGroupBox.Text = "Method";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Type";
			// 
			// _typeTextBox
			// 
			this._typeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._typeTextBox.Location = new System.Drawing.Point(60, 19);
			this._typeTextBox.Name = "_typeTextBox";
			this._typeTextBox.ReadOnly = true;
			this._typeTextBox.Size = new System.Drawing.Size(658, 20);
			this._typeTextBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(43, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Method";
			// 
			// _methodTextBox
			// 
			this._methodTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._methodTextBox.Location = new System.Drawing.Point(60, 45);
			this._methodTextBox.Name = "_methodTextBox";
			this._methodTextBox.ReadOnly = true;
			this._methodTextBox.Size = new System.Drawing.Size(658, 20);
			this._methodTextBox.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "File";
			// 
			// _fileTextBox
			// 
			this._fileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._fileTextBox.Location = new System.Drawing.Point(60, 71);
			this._fileTextBox.Name = "_fileTextBox";
			this._fileTextBox.ReadOnly = true;
			this._fileTextBox.Size = new System.Drawing.Size(491, 20);
			this._fileTextBox.TabIndex = 5;
			// 
			// _openFrameInEditorButton
			// 
			this._openFrameInEditorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._openFrameInEditorButton.Enabled = false;
			this._openFrameInEditorButton.Location = new System.Drawing.Point(557, 69);
			this._openFrameInEditorButton.Name = "_openFrameInEditorButton";
			this._openFrameInEditorButton.Size = new System.Drawing.Size(161, 23);
			this._openFrameInEditorButton.TabIndex = 6;
			this._openFrameInEditorButton.Text = "Open in editor...";
			this._openFrameInEditorButton.UseVisualStyleBackColor = true;
			this._openFrameInEditorButton.Click += new System.EventHandler(this._openFrameInEditorButton_Click);
			// 
			// _callersGroupBox
			// 
			this._callersGroupBox.Controls.Add(this._callingFramesGrid);
			this._callersGroupBox.Controls.Add(this.panel1);
			this._callersGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._callersGroupBox.Location = new System.Drawing.Point(0, 101);
			this._callersGroupBox.Name = "_callersGroupBox";
			this._callersGroupBox.Size = new System.Drawing.Size(724, 224);
			this._callersGroupBox.TabIndex = 1;
			this._callersGroupBox.TabStop = false;
			this._callersGroupBox.Text = "Called by (direct callers)";
			// 
			// _callingFramesGrid
			// 
			this._callingFramesGrid.DataSource = this._callingFramesBindingSource;
			this._callingFramesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._callingFramesGrid.Location = new System.Drawing.Point(3, 16);
			this._callingFramesGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._callingFramesGrid.LookAndFeel.UseDefaultLookAndFeel = false;
			this._callingFramesGrid.LookAndFeel.UseWindowsXPTheme = true;
			this._callingFramesGrid.MainView = this._callingFramesGridView;
			this._callingFramesGrid.Name = "_callingFramesGrid";
			this._callingFramesGrid.Size = new System.Drawing.Size(718, 173);
			this._callingFramesGrid.TabIndex = 0;
			this._callingFramesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this._callingFramesGridView});
			// 
			// _callingFramesBindingSource
			// 
			this._callingFramesBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Shared.CallStackFrame);
			// 
			// _callingFramesGridView
			// 
			this._callingFramesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colMethodFullName,
			this.colDeclaringTypeName,
			this.colFileName,
			this.colLineNumber});
			this._callingFramesGridView.GridControl = this._callingFramesGrid;
			this._callingFramesGridView.Name = "_callingFramesGridView";
			this._callingFramesGridView.OptionsBehavior.Editable = false;
			this._callingFramesGridView.OptionsBehavior.ReadOnly = true;
			this._callingFramesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this._callingFramesGridView.OptionsView.ColumnAutoWidth = false;
			this._callingFramesGridView.OptionsView.ShowGroupPanel = false;
			this._callingFramesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._callingFramesGridView_FocusedRowChanged);
			// 
			// colMethodFullName
			// 
			this.colMethodFullName.Caption = "Method";
			this.colMethodFullName.FieldName = "MethodFullName";
			this.colMethodFullName.Name = "colMethodFullName";
			this.colMethodFullName.OptionsColumn.AllowEdit = false;
			this.colMethodFullName.OptionsColumn.ReadOnly = true;
			this.colMethodFullName.Visible = true;
			this.colMethodFullName.VisibleIndex = 0;
			this.colMethodFullName.Width = 250;
			// 
			// colDeclaringTypeName
			// 
			this.colDeclaringTypeName.Caption = "Type";
			this.colDeclaringTypeName.FieldName = "DeclaringTypeName";
			this.colDeclaringTypeName.Name = "colDeclaringTypeName";
			this.colDeclaringTypeName.OptionsColumn.AllowEdit = false;
			this.colDeclaringTypeName.OptionsColumn.ReadOnly = true;
			this.colDeclaringTypeName.Visible = true;
			this.colDeclaringTypeName.VisibleIndex = 1;
			this.colDeclaringTypeName.Width = 250;
			// 
			// colFileName
			// 
			this.colFileName.Caption = "Filename";
			this.colFileName.FieldName = "FileName";
			this.colFileName.Name = "colFileName";
			this.colFileName.OptionsColumn.AllowEdit = false;
			this.colFileName.OptionsColumn.ReadOnly = true;
			this.colFileName.Visible = true;
			this.colFileName.VisibleIndex = 2;
			this.colFileName.Width = 200;
			// 
			// colLineNumber
			// 
			this.colLineNumber.Caption = "Line";
			this.colLineNumber.FieldName = "LineNumber";
			this.colLineNumber.Name = "colLineNumber";
			this.colLineNumber.OptionsColumn.AllowEdit = false;
			this.colLineNumber.OptionsColumn.ReadOnly = true;
			this.colLineNumber.Visible = true;
			this.colLineNumber.VisibleIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._openSelectedInEditorButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(3, 189);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(718, 32);
			this.panel1.TabIndex = 1;
			// 
			// _openSelectedInEditorButton
			// 
			this._openSelectedInEditorButton.Enabled = false;
			this._openSelectedInEditorButton.Location = new System.Drawing.Point(3, 4);
			this._openSelectedInEditorButton.Name = "_openSelectedInEditorButton";
			this._openSelectedInEditorButton.Size = new System.Drawing.Size(161, 23);
			this._openSelectedInEditorButton.TabIndex = 0;
			this._openSelectedInEditorButton.Text = "Open selected in editor...";
			this._openSelectedInEditorButton.UseVisualStyleBackColor = true;
			this._openSelectedInEditorButton.Click += new System.EventHandler(this._openSelectedInEditorButton_Click);
			// 
			// CallStackFrameStatViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._callersGroupBox);
			this.Controls.Add(this._frameGroupBox);
			this.Name = "CallStackFrameStatViewer";
			this.Size = new System.Drawing.Size(724, 325);
			this._frameGroupBox.ResumeLayout(false);
			this._frameGroupBox.PerformLayout();
			this._callersGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._callingFramesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._callingFramesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._callingFramesGridView)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox _frameGroupBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _typeTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _methodTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox _fileTextBox;
		private System.Windows.Forms.Button _openFrameInEditorButton;
		private System.Windows.Forms.GroupBox _callersGroupBox;
		private BetterXtraGrid _callingFramesGrid;
		private System.Windows.Forms.BindingSource _callingFramesBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView _callingFramesGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colMethodFullName;
		private DevExpress.XtraGrid.Columns.GridColumn colDeclaringTypeName;
		private DevExpress.XtraGrid.Columns.GridColumn colFileName;
		private DevExpress.XtraGrid.Columns.GridColumn colLineNumber;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button _openSelectedInEditorButton;
	}
}
