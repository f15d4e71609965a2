// Stand-in for DevExpress XtraGrid.Views.Grid: only the members the client uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
	#region Options and designer collections
	/// <summary>Behaviour options (the stand-in's grid is always read-only).</summary>
	public class GridOptionsBehavior
	{
		/// <summary>Whether rows can be added.</summary>
		public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
		/// <summary>Whether rows can be deleted.</summary>
		public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
		/// <summary>Whether cells can be edited.</summary>
		public bool Editable { get; set; } = true;
		/// <summary>Whether the view is read-only.</summary>
		public bool ReadOnly { get; set; }
	}

	/// <summary>Selection options.</summary>
	public class GridOptionsSelection
	{
		/// <summary>Whether the focused cell is highlighted.</summary>
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		/// <summary>Whether the selection shows when the grid has no focus.</summary>
		public bool EnableAppearanceHideSelection { get; set; } = true;
	}

	/// <summary>View options.</summary>
	public class GridOptionsView
	{
		/// <summary>Whether the columns (but FixedWidth ones) are stretched to fill the grid's width.</summary>
		public bool ColumnAutoWidth { get; set; } = true;
		/// <summary>Whether the group panel shows.</summary>
		public bool ShowGroupPanel { get; set; } = true;
	}

	/// <summary>The view's element appearances.</summary>
	public class GridViewAppearances
	{
		/// <summary>The line next to fixed columns.</summary>
		public AppearanceObject FixedLine { get; } = new AppearanceObject();
		/// <summary>Group footers.</summary>
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		/// <summary>Group rows.</summary>
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		/// <summary>Horizontal lines.</summary>
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		/// <summary>Vertical lines.</summary>
		public AppearanceObject VertLine { get; } = new AppearanceObject();
	}

	/// <summary>The format conditions of a view (kept only).</summary>
	public class StyleFormatConditionCollection : List<StyleFormatCondition>
	{
	}

	/// <summary>The group summary items of a view (kept only).</summary>
	public class GridGroupSummaryItemCollection : List<GridSummaryItem>
	{
	}
	#endregion

	/// <summary>What is at a point of the grid.</summary>
	public class GridHitInfo
	{
		internal GridHitInfo(bool inRow, int rowHandle, GridColumn column)
		{
			this.InRow = inRow;
			this.RowHandle = rowHandle;
			this.Column = column;
		}

		/// <summary>True over a data row.</summary>
		public bool InRow { get; }
		/// <summary>The row handle; negative when not over a row.</summary>
		public int RowHandle { get; }
		/// <summary>The column; null when not over one.</summary>
		public GridColumn Column { get; }
	}

	/// <summary>
	/// A table view. Rows come from the grid's DataSource (followed through ListChanged) in SortInfo order; a row handle is the
	/// position in that order. Shown are the Visible columns by VisibleIndex; the first GroupCount sort columns lead as plain
	/// columns (no group rows).
	/// </summary>
	public class GridView : BaseView
	{
		#region Fields
		private IList _list;
		private IBindingList _watchedList;
		private PropertyDescriptorCollection _properties = new PropertyDescriptorCollection(null);
		private List<int> _order = new List<int>();
		private List<GridColumn> _shownColumns = new List<GridColumn>();
		private int _focusedRowHandle = GridControl.InvalidRowHandle;
		private bool _reloading;
		#endregion

		#region Events
		/// <summary>Raised on a double click in the grid.</summary>
		public event EventHandler DoubleClick;
		/// <summary>Raised, synchronously, whenever the focused row changes (by the user or by FocusedRowHandle).</summary>
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		#endregion

		#region Properties
		/// <summary>Element appearances.</summary>
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		/// <summary>The columns.</summary>
		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		/// <summary>The format conditions.</summary>
		public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
		/// <summary>How many of the first sort columns group the rows; they are shown as leading columns.</summary>
		public int GroupCount { get; set; }
		/// <summary>The group row format.</summary>
		public string GroupFormat { get; set; }
		/// <summary>The group summaries.</summary>
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
		/// <summary>Behaviour options.</summary>
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		/// <summary>Selection options.</summary>
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		/// <summary>View options.</summary>
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		/// <summary>The sorts, first one first.</summary>
		public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

		/// <summary>The focused row handle; negative for none. Setting it focuses the row and raises FocusedRowChanged.</summary>
		public int FocusedRowHandle
		{
			get { return _focusedRowHandle; }
			set
			{
				GridControl grid = this.GridControl;
				if(grid != null && grid.ColumnCount > 0 && grid.RowCount > 0)
				{
					grid.CurrentCell = (value >= 0 && value < grid.RowCount) ? grid.Rows[value].Cells[0] : null;
				}
				this.SyncFocusedRow();
			}
		}
		#endregion

		#region Public methods
		/// <summary>Returns the bound item shown in the row, or null.</summary>
		public object GetRow(int rowHandle)
		{
			return (_list != null && rowHandle >= 0 && rowHandle < _order.Count) ? _list[_order[rowHandle]] : null;
		}

		/// <summary>Returns the row handle of the item at an index of the bound list; InvalidRowHandle when it is not shown.</summary>
		public int GetRowHandle(int dataSourceIndex)
		{
			int handle = _order.IndexOf(dataSourceIndex);
			return handle < 0 ? GridControl.InvalidRowHandle : handle;
		}

		/// <summary>Returns the selected row handles (the focused row when none is selected).</summary>
		public int[] GetSelectedRows()
		{
			GridControl grid = this.GridControl;
			List<int> rows = grid == null ? new List<int>() : grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToList();
			if(rows.Count == 0 && _focusedRowHandle >= 0)
			{
				rows.Add(_focusedRowHandle);
			}
			return rows.ToArray();
		}

		/// <summary>Returns what is at a point in the grid's client coordinates.</summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			if(this.GridControl == null)
			{
				return new GridHitInfo(false, GridControl.InvalidRowHandle, null);
			}
			DataGridView.HitTestInfo hit = this.GridControl.HitTest(point.X, point.Y);
			bool inRow = hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0;
			GridColumn column = (hit.ColumnIndex >= 0 && hit.ColumnIndex < _shownColumns.Count) ? _shownColumns[hit.ColumnIndex] : null;
			return new GridHitInfo(inRow, inRow ? hit.RowIndex : GridControl.InvalidRowHandle, column);
		}

		/// <summary>Sizes the columns (but stretched ones) to their shown content.</summary>
		public void BestFitColumns()
		{
			GridControl grid = this.GridControl;
			if(grid == null)
			{
				return;
			}
			for(int i = 0; i < grid.ColumnCount; i++)
			{
				if(grid.Columns[i].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
				{
					grid.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.DisplayedCells);
				}
			}
		}

		/// <summary>Replaces the columns with one visible column per field of the data source.</summary>
		public void PopulateColumns()
		{
			this.Columns.Clear();
			int index = 0;
			foreach(PropertyDescriptor property in _properties)
			{
				this.Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true, VisibleIndex = index++ });
			}
			this.Reload(true);
		}
		#endregion

		#region Grid control callbacks
		/// <summary>Reads the data source again, sorts the rows and, when asked or needed, rebuilds the shown columns.</summary>
		internal void Reload(bool rebuildColumns)
		{
			GridControl grid = this.GridControl;
			if(grid == null || this.IsInitializing || grid.MainView != this)
			{
				return;
			}
			object source = grid.DataSource;
			_list = source == null ? null : ListBindingHelper.GetList(source) as IList;
			if(!ReferenceEquals(_list, _watchedList))
			{
				if(_watchedList != null)
				{
					_watchedList.ListChanged -= this.List_ListChanged;
				}
				_watchedList = _list as IBindingList;
				if(_watchedList != null)
				{
					_watchedList.ListChanged += this.List_ListChanged;
				}
			}
			_properties = source == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(source);
			_order = this.SortedOrder();
			_reloading = true;
			try
			{
				grid.RowCount = 0;
				if(rebuildColumns || grid.ColumnCount == 0)
				{
					this.BuildColumns(grid);
				}
				if(grid.ColumnCount > 0)
				{
					grid.RowCount = _order.Count;
					// like the real grid, loaded data focuses its first row now, not later when the grid's handle is created.
					if(grid.RowCount > 0 && grid.CurrentCell == null)
					{
						grid.CurrentCell = grid.Rows[0].Cells[0];
					}
				}
			}
			finally
			{
				_reloading = false;
			}
			grid.Invalidate();
			this.SyncFocusedRow();
		}

		/// <summary>Returns a cell's display value: an Image, or the formatted text (NullText for null).</summary>
		internal object GetCellDisplayValue(int rowHandle, int columnIndex)
		{
			object row = this.GetRow(rowHandle);
			if(row == null || columnIndex < 0 || columnIndex >= _shownColumns.Count)
			{
				return null;
			}
			GridColumn column = _shownColumns[columnIndex];
			PropertyDescriptor property = _properties.Find(column.FieldName, true);
			object value = property == null ? null : property.GetValue(row);
			var checkEdit = column.ColumnEdit as RepositoryItemCheckEdit;
			if(checkEdit != null)
			{
				return checkEdit.GetDisplay(value);
			}
			if(value is Image)
			{
				return value;
			}
			if(value == null || value is DBNull)
			{
				var textEdit = column.ColumnEdit as RepositoryItemTextEdit;
				return textEdit == null ? string.Empty : textEdit.NullText;
			}
			return column.DisplayFormat.Format(value);
		}

		/// <summary>Takes the grid's current row as the focused row; raises FocusedRowChanged when it changed.</summary>
		internal void SyncFocusedRow()
		{
			if(_reloading || this.GridControl == null)
			{
				return;
			}
			DataGridViewCell cell = this.GridControl.CurrentCell;
			int handle = cell == null ? GridControl.InvalidRowHandle : cell.RowIndex;
			if(handle == _focusedRowHandle)
			{
				return;
			}
			int previous = _focusedRowHandle;
			_focusedRowHandle = handle;
			this.FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
		}

		/// <summary>Raises DoubleClick.</summary>
		internal void RaiseDoubleClick() => this.DoubleClick?.Invoke(this, EventArgs.Empty);

		/// <summary>Loads the view when it is attached to a grid or initialization ends.</summary>
		protected override void OnGridControlChanged() => this.Reload(true);
		#endregion

		#region Private methods
		private void List_ListChanged(object sender, ListChangedEventArgs e) => this.Reload(false);

		private List<int> SortedOrder()
		{
			IEnumerable<int> rows = Enumerable.Range(0, _list == null ? 0 : _list.Count);
			IOrderedEnumerable<int> sorted = null;
			foreach(GridColumnSortInfo sortInfo in this.SortInfo)
			{
				PropertyDescriptor property = sortInfo.Column == null ? null : _properties.Find(sortInfo.Column.FieldName, true);
				if(property == null || sortInfo.SortOrder == ColumnSortOrder.None)
				{
					continue;
				}
				Func<int, object> key = i => property.GetValue(_list[i]);
				bool descending = sortInfo.SortOrder == ColumnSortOrder.Descending;
				sorted = sorted == null
					? (descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance))
					: (descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
			}
			return (sorted ?? rows).ToList();
		}

		private void BuildColumns(GridControl grid)
		{
			grid.Columns.Clear();
			IEnumerable<GridColumn> grouped = this.SortInfo.Take(this.GroupCount).Select(s => s.Column);
			IEnumerable<GridColumn> visible = this.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex);
			_shownColumns = grouped.Concat(visible).Where(c => c != null).Distinct().ToList();
			foreach(GridColumn column in _shownColumns)
			{
				var gridColumn = new DataGridViewTextBoxColumn
				{
					HeaderText = string.IsNullOrEmpty(column.Caption) ? Regex.Replace(column.FieldName, "(?<=[a-z0-9])(?=[A-Z])", " ") : column.Caption,
					Width = Math.Max(5, column.Width),
					FillWeight = Math.Max(1, column.Width),
					SortMode = DataGridViewColumnSortMode.NotSortable,
					AutoSizeMode = (this.OptionsView.ColumnAutoWidth && !column.OptionsColumn.FixedWidth) ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None
				};
				PropertyDescriptor property = _properties.Find(column.FieldName, true);
				Type type = property == null ? typeof(object) : (Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
				if(Type.GetTypeCode(type) >= TypeCode.SByte && Type.GetTypeCode(type) <= TypeCode.Decimal && !type.IsEnum)
				{
					gridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				grid.Columns.Add(gridColumn);
			}
		}
		#endregion

		/// <summary>Orders cell values: nulls first, then by their own comparison, else by text.</summary>
		private class ValueComparer : IComparer<object>
		{
			internal static readonly ValueComparer Instance = new ValueComparer();

			public int Compare(object x, object y)
			{
				if(x == null || x is DBNull || y == null || y is DBNull)
				{
					return (x == null || x is DBNull ? 0 : 1) - (y == null || y is DBNull ? 0 : 1);
				}
				try
				{
					return Comparer.Default.Compare(x, y);
				}
				catch(ArgumentException)
				{
					return string.CompareOrdinal(x.ToString(), y.ToString());
				}
			}
		}
	}
}
