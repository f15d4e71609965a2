using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// User control to host a dataset
	/// </summary>
    public partial class DataSetViewer : UserControl
	{
		#region Class Member Declarations
	    private System.Data.DataSet _boundDataSet;
	    private bool _suppressEvents;

	    #endregion

		/// <summary>
		/// CTor
		/// </summary>
		public DataSetViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the control to the specified dataset. Doesn't fill anything, will bind it to the grid.
		/// </summary>
		/// <param name="toView">To view.</param>
        internal void BindData(System.Data.DataSet toView)
		{
			_boundDataSet = toView;
		    // Setting DataSource on the combobox changes its selection and fires
		    // SelectedIndexChanged, so the flag stops a bind for each intermediate change.
		    _suppressEvents = true;
		    _tableSelector.DataSource = _boundDataSet == null
		                                    ? null
		                                    : _boundDataSet.Tables.Cast<System.Data.DataTable>().Select(t => t.TableName).ToList();
			_suppressEvents = false;
			// This clears the grid first, so a null dataset or one without tables leaves the grid
			// empty.
			BindSelectedTable();
			if(_boundDataSet != null && _boundDataSet.Tables.Count > 0)
			{
				// This fires SelectedIndexChanged unsuppressed, which binds the first table.
				_tableSelector.SelectedIndex = 0;
			}
		}


		/// <summary>
		/// Binds the selected table in the combobox of the control to itself
		/// </summary>
        private void BindSelectedTable()
		{
			_resultGrid.DataSource = null;
			if(_boundDataSet == null)
			{
				return;
			}
			var selectedTable = _tableSelector.SelectedItem as string;
			if(string.IsNullOrEmpty(selectedTable))
			{
				return;
			}
			_resultGrid.DataSource = _boundDataSet.Tables[selectedTable];
            _mainView.PopulateColumns(); // needed otherwise it doesn't show the data
		}


        private void _tableSelector_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(_suppressEvents)
            {
                return;
            }
            BindSelectedTable();
        }
	}
}
