using System.Collections.Generic;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// User control which shows a list of alerts in a grid
	/// </summary>
	public partial class AlertsViewer : UserControl
	{
		/// <summary>
		/// CTor
		/// </summary>
		public AlertsViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the data to display in the view.
		/// </summary>
		/// <param name="toBind">To bind.</param>
		public void BindData(List<AlertBase> toBind)
		{
			// Columns are fixed in the designer to Type and Description; other AlertBase members
			// don't appear in the grid.
			_alertsBindingSource.DataSource = toBind;
		}
	}
}
