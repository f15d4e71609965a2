using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using System;
using System.Windows.Forms;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	public class ExportTreeListContentsButton : UserControl
	{
		#region Class Member Declarations
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor
		public ExportTreeListContentsButton() : base()
		{
			this.InitializeComponent();
		}
		#endregion

		#region Event Handlers
		private void HandleCommandClick(Janus.Windows.UI.CommandBars.UICommand clickedCommand)
		{
			if((this.DataContainer == null) || (clickedCommand == null))
			{
				return;
			}
			switch(clickedCommand.Key)
			{
				case "ExcelOldCmd":
					this.ExportData("Excel", "xls",
						s => this.DataContainer.ExportToXls(s, new DevExpress.XtraPrinting.XlsExportOptions() { ExportMode = DevExpress.XtraPrinting.XlsExportMode.SingleFile, ShowGridLines = true, Suppress65536RowsWarning = true, TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text }));
					break;
				case "ExcelNewCmd":
					this.ExportData("Excel", "xlsx",
						s => this.DataContainer.ExportToXlsx(s, new DevExpress.XtraPrinting.XlsxExportOptions() { ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile, ShowGridLines = true, TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text }));
					break;
				case "HtmlCmd":
					this.ExportData("Html", "htm",
						s => this.DataContainer.ExportToHtml(s, new DevExpress.XtraPrinting.HtmlExportOptions() { ExportMode = DevExpress.XtraPrinting.HtmlExportMode.SingleFile }));
					break;
				case "RtfCmd":
					this.ExportData("Rtf", "rtf", s => this.DataContainer.ExportToRtf(s));
					break;
			}
		}

		private void ExportData(string mainFormatName, string extension, Action<string> exportFunc)
		{
			var form = this.FindForm();
			if(form != null)
			{
				form.Cursor = Cursors.WaitCursor;
			}
			try
			{
				var fileName = string.Empty;
				using(var saveFileDialog = new SaveFileDialog())
				{
					saveFileDialog.DefaultExt = extension;
					saveFileDialog.Filter = $"{mainFormatName} files (*.{extension})|*.{extension}";
					saveFileDialog.Title = $"Export data to {mainFormatName}";
					if(saveFileDialog.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					fileName = saveFileDialog.FileName;
				}

				try
				{
					exportFunc(fileName);
				}
				catch(Exception ex)
				{
					MessageBox.Show($"Export of data failed: {ex.Message}", "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				if(form != null)
				{
					form.Cursor = Cursors.Default;
				}
			}
		}

		private void _commandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.HandleCommandClick(e.Command);
		}

		[System.ComponentModel.Description("The tree list which data to export")]
		public TreeList DataContainer
		{
			get;
			set;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			global::Janus.Windows.UI.CommandBars.UICommand UICommand1 = new global::Janus.Windows.UI.CommandBars.UICommand("ExcelOldCmd");
			global::Janus.Windows.UI.CommandBars.UICommand UICommand2 = new global::Janus.Windows.UI.CommandBars.UICommand("ExcelNewCmd");
			global::Janus.Windows.UI.CommandBars.UICommand UICommand3 = new global::Janus.Windows.UI.CommandBars.UICommand("HtmlCmd");
			global::Janus.Windows.UI.CommandBars.UICommand UICommand4 = new global::Janus.Windows.UI.CommandBars.UICommand("XmlCmd");
			global::Janus.Windows.UI.CommandBars.UICommand UICommand5 = new global::Janus.Windows.UI.CommandBars.UICommand("RtfCmd");
			global::Janus.Windows.UI.CommandBars.UICommand ExcelOldCmd1 = new global::Janus.Windows.UI.CommandBars.UICommand("ExcelOldCmd");
			global::Janus.Windows.UI.CommandBars.UICommand ExcelNewCmd1 = new global::Janus.Windows.UI.CommandBars.UICommand("ExcelNewCmd");
			global::Janus.Windows.UI.CommandBars.UICommand HtmlCmd1 = new global::Janus.Windows.UI.CommandBars.UICommand("HtmlCmd");
			global::Janus.Windows.UI.CommandBars.UICommand RtfCmd1 = new global::Janus.Windows.UI.CommandBars.UICommand("RtfCmd");
			this._exportToButton = new Janus.Windows.EditControls.UIButton();
			this._commandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.ExcelOldCmd = ExcelOldCmd1;
			this.ExcelNewCmd = ExcelNewCmd1;
			this.HtmlCmd = HtmlCmd1;
			this.XmlCmd = UICommand4;
			this.RtfCmd = RtfCmd1;
			this._dropDownContextMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.ExcelOldCmd1 = UICommand1;
			this.ExcelNewCmd1 = UICommand2;
			this.HtmlCmd1 = UICommand3;
			this.RtfCmd1 = UICommand5;
			((System.ComponentModel.ISupportInitialize)(this._commandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dropDownContextMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// _exportToButton
			// 
			this._exportToButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			this._exportToButton.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.DropDown;
			this._exportToButton.DropDownContextMenu = this._dropDownContextMenu;
			this._exportToButton.Location = new System.Drawing.Point(0, 0);
			this._exportToButton.Name = "_exportToButton";
			this._exportToButton.Size = new System.Drawing.Size(121, 23);
			this._exportToButton.TabIndex = 2;
			this._exportToButton.Text = "Export to...";
			this._exportToButton.UseCompatibleTextRendering = true;
			// 
			// _commandManager
			// 
			this._commandManager.BottomRebar = this.BottomRebar1;
			this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.ExcelOldCmd,
            this.ExcelNewCmd,
            this.HtmlCmd,
            this.XmlCmd,
            this.RtfCmd});
			this._commandManager.ContainerControl = this;
			this._commandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this._dropDownContextMenu});
			this._commandManager.Id = new System.Guid("42675d71-ec65-4e5f-ba56-739143671d13");
			this._commandManager.LeftRebar = this.LeftRebar1;
			this._commandManager.RightRebar = this.RightRebar1;
			this._commandManager.TopRebar = this.TopRebar1;
			this._commandManager.UseCompatibleTextRendering = false;
			this._commandManager.UseThemes = false;
			this._commandManager.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this._commandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._commandManager_CommandClick);
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this._commandManager;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(121, 0);
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this._commandManager;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size(0, 23);
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this._commandManager;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(121, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size(0, 23);
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this._commandManager;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 23);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(121, 0);
			// 
			// ExcelOldCmd
			// 
			this.ExcelOldCmd.Key = "ExcelOldCmd";
			this.ExcelOldCmd.Name = "ExcelOldCmd";
			this.ExcelOldCmd.Text = "Excel (.xls format)";
			// 
			// ExcelNewCmd
			// 
			this.ExcelNewCmd.Key = "ExcelNewCmd";
			this.ExcelNewCmd.Name = "ExcelNewCmd";
			this.ExcelNewCmd.Text = "Excel (.xlsx format)";
			// 
			// HtmlCmd
			// 
			this.HtmlCmd.Key = "HtmlCmd";
			this.HtmlCmd.Name = "HtmlCmd";
			this.HtmlCmd.Text = "Html";
			// 
			// XmlCmd
			// 
			this.XmlCmd.Key = "XmlCmd";
			this.XmlCmd.Name = "XmlCmd";
			this.XmlCmd.Text = "Xml";
			// 
			// RtfCmd
			// 
			this.RtfCmd.Key = "RtfCmd";
			this.RtfCmd.Name = "RtfCmd";
			this.RtfCmd.Text = "Rtf";
			// 
			// _dropDownContextMenu
			// 
			this._dropDownContextMenu.CommandManager = this._commandManager;
			this._dropDownContextMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.ExcelOldCmd1,
            this.ExcelNewCmd1,
            this.HtmlCmd1,
            this.RtfCmd1});
			this._dropDownContextMenu.Key = "DropDownContextMenu";
			this._dropDownContextMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
			this._dropDownContextMenu.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// ExcelOldCmd1
			// 
			this.ExcelOldCmd1.Key = "ExcelOldCmd";
			this.ExcelOldCmd1.Name = "ExcelOldCmd1";
			// 
			// ExcelNewCmd1
			// 
			this.ExcelNewCmd1.Key = "ExcelNewCmd";
			this.ExcelNewCmd1.Name = "ExcelNewCmd1";
			// 
			// HtmlCmd1
			// 
			this.HtmlCmd1.Key = "HtmlCmd";
			this.HtmlCmd1.Name = "HtmlCmd1";
			// 
			// RtfCmd1
			// 
			this.RtfCmd1.Key = "RtfCmd";
			this.RtfCmd1.Name = "RtfCmd1";
			// 
			// ExportTreeListContentsButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._exportToButton);
			this.Controls.Add(this.LeftRebar1);
			this.Controls.Add(this.RightRebar1);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.BottomRebar1);
			this.Name = "ExportTreeListContentsButton";
			this.Size = new System.Drawing.Size(121, 23);
			((System.ComponentModel.ISupportInitialize)(this._commandManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dropDownContextMenu)).EndInit();
			this.ResumeLayout(false);

		}

		private Janus.Windows.EditControls.UIButton _exportToButton;
		private Janus.Windows.UI.CommandBars.UICommandManager _commandManager;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UICommand ExcelOldCmd;
		private Janus.Windows.UI.CommandBars.UICommand ExcelNewCmd;
		private Janus.Windows.UI.CommandBars.UICommand HtmlCmd;
		private Janus.Windows.UI.CommandBars.UICommand XmlCmd;
		private Janus.Windows.UI.CommandBars.UICommand RtfCmd;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIContextMenu _dropDownContextMenu;
		private Janus.Windows.UI.CommandBars.UICommand ExcelOldCmd1;
		private Janus.Windows.UI.CommandBars.UICommand ExcelNewCmd1;
		private Janus.Windows.UI.CommandBars.UICommand HtmlCmd1;
		private Janus.Windows.UI.CommandBars.UICommand RtfCmd1;
		#endregion
	}
}
