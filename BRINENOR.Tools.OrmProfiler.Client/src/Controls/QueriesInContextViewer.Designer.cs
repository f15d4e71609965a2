namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class QueriesInContextViewer
	{
		private enum IconIndex
		{
			MethodCall,
			MethodCallAlert,
			Query,
			Alert,
			TransparentIcon,
			ExceptionIcon
		}


private DevExpress.XtraTreeList.TreeList _callStackTreeList;
private DevExpress.XtraTreeList.Columns.TreeListColumn CallStackColumn;
private DevExpress.XtraTreeList.Columns.TreeListColumn DBTotalTimeColumn;
private DevExpress.XtraTreeList.Columns.TreeListColumn NETTotalTimeColumn;
private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsReadColumn;
private DevExpress.XtraTreeList.Columns.TreeListColumn NumberOfRowsAffectedColumn;
private System.Windows.Forms.ImageList _treeIcons;
private DevExpress.XtraTreeList.Columns.TreeListColumn AlertColumn;
private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit _alertViewer;
private System.Windows.Forms.GroupBox groupBox1;
private System.Windows.Forms.CheckBox _onlyNodesWithAlertsCheckBox;
private ExportTreeListContentsButton exportTreeListContentsButton1;
private System.Windows.Forms.Button _expandCollapseButton;
private DevExpress.Utils.ToolTipController _mainToolTipController;
	}
}
