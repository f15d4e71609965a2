// Stand-in for DevExpress XtraGrid (GridControl and its designer items): only the members the client uses.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>The kind of a format condition.</summary>
	public enum FormatConditionEnum
	{
		None, Equal, NotEqual, Expression
	}

	/// <summary>
	/// The grid control: a read-only, virtual-mode DataGridView that shows its MainView (a GridView) over DataSource.
	/// The view keeps the rows (sorted) and the columns; this control only paints them and passes on focus, clicks and mouse moves.
	/// </summary>
	public class GridControl : DataGridView, ISupportInitialize
	{
		#region Fields
		/// <summary>The row handle of no row.</summary>
		public const int InvalidRowHandle = int.MinValue;
		private object _dataSource;
		private BaseView _mainView;
		private bool _creatingHandle;
		#endregion

		/// <summary>Creates the grid.</summary>
		public GridControl()
		{
			this.VirtualMode = true;
			this.ReadOnly = true;
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.AllowUserToResizeRows = false;
			this.AutoGenerateColumns = false;
			this.MultiSelect = false;
			this.RowHeadersVisible = false;
			this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.BackgroundColor = SystemColors.Window;
			this.ShowCellToolTips = false;
		}

		#region Properties
		/// <summary>The data: a BindingSource, a list or a DataTable; setting it reloads the main view.</summary>
		public new object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				(_mainView as GridView)?.Reload(true);
			}
		}

		/// <summary>The view that shows the data.</summary>
		public BaseView MainView
		{
			get { return _mainView; }
			set
			{
				_mainView = value;
				if(value != null && value.GridControl != this)
				{
					value.GridControl = this;
				}
			}
		}

		/// <summary>Look-and-feel settings.</summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		/// <summary>The in-cell editors.</summary>
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		/// <summary>The controller asked for tool tips on mouse moves.</summary>
		public ToolTipController ToolTipController { get; set; }
		/// <summary>The views of the grid.</summary>
		public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
		#endregion

		#region Public methods
		/// <summary>Returns the view at a point: the main view.</summary>
		public BaseView GetViewAt(Point point)
		{
			return _mainView;
		}

		/// <summary>Starts initialization.</summary>
		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>Ends initialization: loads the main view.</summary>
		void ISupportInitialize.EndInit()
		{
			(_mainView as GridView)?.Reload(true);
		}
		#endregion

		#region Overrides
		/// <summary>Supplies a cell's display value from the view.</summary>
		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			var view = _mainView as GridView;
			if(view != null)
			{
				e.Value = view.GetCellDisplayValue(e.RowIndex, e.ColumnIndex);
			}
			base.OnCellValueNeeded(e);
		}

		/// <summary>Paints an Image cell value as the image.</summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			var image = e.Value as Image;
			if(image == null || e.Handled || e.RowIndex < 0)
			{
				return;
			}
			e.PaintBackground(e.ClipBounds, true);
			int size = System.Math.Min(image.Height, e.CellBounds.Height - 2);
			e.Graphics.DrawImage(image, new Rectangle(e.CellBounds.X + (e.CellBounds.Width - size) / 2, e.CellBounds.Y + (e.CellBounds.Height - size) / 2, size, size));
			e.Handled = true;
		}

		/// <summary>Passes a change of the current row to the view.</summary>
		protected override void OnCurrentCellChanged(System.EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if(!_creatingHandle)
			{
				(_mainView as GridView)?.SyncFocusedRow();
			}
		}

		/// <summary>Keeps the view's focused row: Mono's grid binds again when its handle is created (first shown) and moves to the first row.</summary>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			var view = _mainView as GridView;
			_creatingHandle = true;
			try
			{
				base.OnHandleCreated(e);
			}
			finally
			{
				_creatingHandle = false;
			}
			if(view != null)
			{
				view.FocusedRowHandle = view.FocusedRowHandle;
			}
		}

		/// <summary>Raises the view's DoubleClick.</summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick(e);
			(_mainView as GridView)?.RaiseDoubleClick();
		}

		/// <summary>Asks the tool tip controller for a tip.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.ToolTipController?.ProcessMouseMove(this, e.Location);
		}
		#endregion
	}

	/// <summary>The views a grid holds.</summary>
	public class ViewRepositoryCollection : List<BaseView>
	{
	}

	#region Designer items
	/// <summary>A summary item (kept only; the stand-in shows no summaries).</summary>
	public class GridSummaryItem
	{
	}

	/// <summary>A group summary item (kept only).</summary>
	public class GridGroupSummaryItem : GridSummaryItem
	{
		/// <summary>Creates the item: a summary of the field shown in the column's group footer.</summary>
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
		{
		}
	}

	/// <summary>A conditional style (kept only).</summary>
	public class StyleFormatCondition
	{
		/// <summary>The style applied.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>The column the style applies to.</summary>
		public GridColumn Column { get; set; }
		/// <summary>The kind of condition.</summary>
		public FormatConditionEnum Condition { get; set; }
		/// <summary>The condition expression.</summary>
		public string Expression { get; set; }
	}
	#endregion
}
