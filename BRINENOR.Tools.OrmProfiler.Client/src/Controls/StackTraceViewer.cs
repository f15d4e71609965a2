/*
 * Lists the frames of a call stack in a read-only grid, with buttons to copy the whole stack as
 * text and to open the focused frame's source file in an editor. BindData sets both the stack kept
 * for copying and the binding source the grid reads its rows from. Each change of the focused row
 * re-checks whether that frame can be opened, and the open button's click handler passes the
 * frame's file name and line to the application's GUI controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Simple viewer for viewing the contents of a stack trace.
	/// </summary>
	public class StackTraceViewer : UserControl
	{
		#region Class Member Declarations
		/// <summary>
		/// The bound stack itself, used by the copy action; null when nothing is bound.
		/// </summary>
		private CallStack _viewedCallStack;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _openSelectedInEditorButton;
		/// <summary>
		/// The designer sets its data source to the CallStackFrame type, so the columns exist
		/// before any stack is bound.
		/// </summary>
		private System.Windows.Forms.BindingSource _callStackBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView _stackTraceGridView;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _parametersTextEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colDeclaringTypeName;
		private DevExpress.XtraGrid.Columns.GridColumn colFileName;
		private DevExpress.XtraGrid.Columns.GridColumn colLineNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colColumnNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colILOffset;
		private DevExpress.XtraGrid.Columns.GridColumn colMethodFullName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button _copyToClipboardButton;
		private BetterXtraGrid _stackTraceGrid;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		public StackTraceViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the data to display/use
		/// </summary>
		/// <param name="toBind">The call stack to bind.</param>
		public void BindData(CallStack toBind)
		{
			_viewedCallStack = toBind;
			// The grid reads its rows through this binding source.
			_callStackBindingSource.DataSource = toBind;
			// Column widths are refitted to the new content on every bind.
			_stackTraceGridView.BestFitColumns();
			// Copying depends only on a stack being bound; the open button is managed by focus
			// changes instead.
			_copyToClipboardButton.Enabled = toBind!=null;
		}


		/// <summary>
		/// Gets the selected call stack frame.
		/// </summary>
		/// <returns></returns>
		private CallStackFrame GetSelectedCallStackFrame()
		{
			// A negative handle means no data row has focus, for example when the grid is empty.
			if(_stackTraceGridView.FocusedRowHandle < 0)
			{
				return null;
			}
			// The as cast yields null when the focused row is not a CallStackFrame, which callers
			// treat as no selection.
			return _stackTraceGridView.GetRow(_stackTraceGridView.FocusedRowHandle) as CallStackFrame;
		}


		/// <summary>
		/// Handles copying the contents of the callstack formatted as text to the clipboard.
		/// </summary>
		private void HandleCopyToClipboard()
		{
			if(_viewedCallStack == null)
			{
				return;
			}
			// Replaces the clipboard content with the stack's text form.
			Clipboard.SetText(_viewedCallStack.GetAsText());
		}


		#region Event handlers
		/// <summary>
		/// Handles the Click event of the _openSelectedInEditorButton control. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _openSelectedInEditorButton_Click(object sender, System.EventArgs e)
		{
			CallStackFrame selectedFrame = GetSelectedCallStackFrame();
			// With no frame in focus the click does nothing.
			if(selectedFrame == null)
			{
				return;
			}
			GuiStateSingleton.GetInstance().GuiController.PerformOpenFileInEditor(selectedFrame.FileName, selectedFrame.LineNumber);
		}


		/// <summary>
		/// Handles the FocusedRowChanged event of the _stackTraceGridView control. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs"/> instance containing the event data.</param>
		private void _stackTraceGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			CallStackFrame selectedFrame = GetSelectedCallStackFrame();
			bool selectedIsOpenable = false;
			if(selectedFrame != null)
			{
				// The file must exist on disk at the moment focus changes; a frame with no file
				// name, a negative line or a missing file leaves the button disabled.
				selectedIsOpenable = (!string.IsNullOrEmpty(selectedFrame.FileName) && (selectedFrame.LineNumber >= 0) && File.Exists(selectedFrame.FileName));
			}
			this._openSelectedInEditorButton.Enabled = e.FocusedRowHandle >= 0 && selectedIsOpenable;
		}


		/// <summary>
		/// Handles the Click event of the _copyToClipboardButton control. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _copyToClipboardButton_Click(object sender, System.EventArgs e)
		{
			HandleCopyToClipboard();
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes components added to it, such as the binding
			// source.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._openSelectedInEditorButton = new System.Windows.Forms.Button();
			this._callStackBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this._stackTraceGrid = new BetterXtraGrid();
			this._stackTraceGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDeclaringTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLineNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colILOffset = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMethodFullName = new DevExpress.XtraGrid.Columns.GridColumn();
			this._parametersTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this._copyToClipboardButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._callStackBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._stackTraceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._stackTraceGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersTextEdit)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _openSelectedInEditorButton
			// 
			this._openSelectedInEditorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._openSelectedInEditorButton.Location = new System.Drawing.Point(4, 4);
			this._openSelectedInEditorButton.Name = "_openSelectedInEditorButton";
			this._openSelectedInEditorButton.Size = new System.Drawing.Size(161, 23);
			this._openSelectedInEditorButton.TabIndex = 23;
			this._openSelectedInEditorButton.Text = "Open selected in editor...";
			this._openSelectedInEditorButton.UseVisualStyleBackColor = true;
			this._openSelectedInEditorButton.Click += new System.EventHandler(this._openSelectedInEditorButton_Click);
			// 
			// _callStackBindingSource
			// 
			this._callStackBindingSource.DataSource = typeof(CallStackFrame);
			// 
			// _stackTraceGrid
			// 
			this._stackTraceGrid.DataSource = this._callStackBindingSource;
			this._stackTraceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._stackTraceGrid.Location = new System.Drawing.Point(0, 0);
			this._stackTraceGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._stackTraceGrid.LookAndFeel.UseDefaultLookAndFeel = false;
			this._stackTraceGrid.LookAndFeel.UseWindowsXPTheme = true;
			this._stackTraceGrid.MainView = this._stackTraceGridView;
			this._stackTraceGrid.Name = "_stackTraceGrid";
			this._stackTraceGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this._parametersTextEdit});
			this._stackTraceGrid.Size = new System.Drawing.Size(724, 293);
			this._stackTraceGrid.TabIndex = 24;
			this._stackTraceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this._stackTraceGridView});
			// 
			// _stackTraceGridView
			// 
			this._stackTraceGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDeclaringTypeName,
			this.colFileName,
			this.colLineNumber,
			this.colColumnNumber,
			this.colILOffset,
			this.colMethodFullName});
			this._stackTraceGridView.GridControl = this._stackTraceGrid;
			this._stackTraceGridView.Name = "_stackTraceGridView";
			this._stackTraceGridView.OptionsBehavior.Editable = false;
			this._stackTraceGridView.OptionsBehavior.ReadOnly = true;
			this._stackTraceGridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this._stackTraceGridView.OptionsView.ColumnAutoWidth = false;
			this._stackTraceGridView.OptionsView.ShowGroupPanel = false;
			this._stackTraceGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._stackTraceGridView_FocusedRowChanged);
			// 
			// colDeclaringTypeName
			// 
			this.colDeclaringTypeName.FieldName = "DeclaringTypeName";
			this.colDeclaringTypeName.Name = "colDeclaringTypeName";
			this.colDeclaringTypeName.OptionsColumn.AllowEdit = false;
			this.colDeclaringTypeName.OptionsColumn.AllowFocus = false;
			this.colDeclaringTypeName.OptionsColumn.ReadOnly = true;
			this.colDeclaringTypeName.Visible = true;
			this.colDeclaringTypeName.VisibleIndex = 1;
			this.colDeclaringTypeName.Width = 272;
			// 
			// colFileName
			// 
			this.colFileName.Caption = "Filename";
			this.colFileName.FieldName = "FileName";
			this.colFileName.Name = "colFileName";
			this.colFileName.OptionsColumn.AllowEdit = false;
			this.colFileName.OptionsColumn.AllowFocus = false;
			this.colFileName.OptionsColumn.ReadOnly = true;
			this.colFileName.Visible = true;
			this.colFileName.VisibleIndex = 2;
			this.colFileName.Width = 214;
			// 
			// colLineNumber
			// 
			this.colLineNumber.Caption = "Line";
			this.colLineNumber.FieldName = "LineNumber";
			this.colLineNumber.Name = "colLineNumber";
			this.colLineNumber.OptionsColumn.AllowEdit = false;
			this.colLineNumber.OptionsColumn.AllowFocus = false;
			this.colLineNumber.OptionsColumn.ReadOnly = true;
			this.colLineNumber.Visible = true;
			this.colLineNumber.VisibleIndex = 3;
			// 
			// colColumnNumber
			// 
			this.colColumnNumber.Caption = "Column";
			this.colColumnNumber.FieldName = "ColumnNumber";
			this.colColumnNumber.Name = "colColumnNumber";
			this.colColumnNumber.OptionsColumn.AllowEdit = false;
			this.colColumnNumber.OptionsColumn.AllowFocus = false;
			this.colColumnNumber.OptionsColumn.ReadOnly = true;
			this.colColumnNumber.Visible = true;
			this.colColumnNumber.VisibleIndex = 4;
			// 
			// colILOffset
			// 
			this.colILOffset.FieldName = "ILOffset";
			this.colILOffset.Name = "colILOffset";
			this.colILOffset.OptionsColumn.AllowEdit = false;
			this.colILOffset.OptionsColumn.AllowFocus = false;
			this.colILOffset.OptionsColumn.ReadOnly = true;
			this.colILOffset.Visible = true;
			this.colILOffset.VisibleIndex = 5;
			// 
			// colMethodFullName
			// 
			this.colMethodFullName.FieldName = "MethodFullName";
			this.colMethodFullName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.colMethodFullName.Name = "colMethodFullName";
			this.colMethodFullName.OptionsColumn.AllowEdit = false;
			this.colMethodFullName.OptionsColumn.AllowFocus = false;
			this.colMethodFullName.OptionsColumn.ReadOnly = true;
			this.colMethodFullName.Visible = true;
			this.colMethodFullName.VisibleIndex = 0;
			this.colMethodFullName.Width = 319;
			// 
			// _parametersTextEdit
			// 
			this._parametersTextEdit.AutoHeight = false;
			this._parametersTextEdit.Name = "_parametersTextEdit";
			this._parametersTextEdit.NullText = "<NULL>";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._copyToClipboardButton);
			this.panel1.Controls.Add(this._openSelectedInEditorButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 293);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(724, 32);
			this.panel1.TabIndex = 25;
			// 
			// _copyToClipboardButton
			// 
			this._copyToClipboardButton.Location = new System.Drawing.Point(205, 4);
			this._copyToClipboardButton.Name = "_copyToClipboardButton";
			this._copyToClipboardButton.Size = new System.Drawing.Size(136, 23);
			this._copyToClipboardButton.TabIndex = 24;
			this._copyToClipboardButton.Text = "Copy to clipboard...";
			this._copyToClipboardButton.UseVisualStyleBackColor = true;
			this._copyToClipboardButton.Click += new System.EventHandler(this._copyToClipboardButton_Click);
			// 
			// StackTraceViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._stackTraceGrid);
			this.Controls.Add(this.panel1);
			this.Name = "StackTraceViewer";
			this.Size = new System.Drawing.Size(724, 325);
			((System.ComponentModel.ISupportInitialize)(this._callStackBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._stackTraceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._stackTraceGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parametersTextEdit)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
