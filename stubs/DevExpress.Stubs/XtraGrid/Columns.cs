// Stand-in for DevExpress XtraGrid.Columns: only the members the client uses.
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>Where a column is pinned.</summary>
	public enum FixedStyle
	{
		None, Left, Right
	}

	/// <summary>Column options.</summary>
	public class OptionsColumn
	{
		/// <summary>Whether cells can be edited.</summary>
		public bool AllowEdit { get; set; } = true;
		/// <summary>Whether cells take focus.</summary>
		public bool AllowFocus { get; set; } = true;
		/// <summary>Whether the width stays when the grid fits columns to its width.</summary>
		public bool FixedWidth { get; set; }
		/// <summary>Whether cells are read-only.</summary>
		public bool ReadOnly { get; set; }
	}

	/// <summary>A grid column: the field it shows, its caption, place, width and format.</summary>
	public class GridColumn
	{
		/// <summary>The header text; empty shows the field name split into words.</summary>
		public string Caption { get; set; } = string.Empty;
		/// <summary>The in-cell editor (null text, check images, pictures).</summary>
		public RepositoryItem ColumnEdit { get; set; }
		/// <summary>The display format.</summary>
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		/// <summary>The bound field.</summary>
		public string FieldName { get; set; } = string.Empty;
		/// <summary>Where the column is pinned.</summary>
		public FixedStyle Fixed { get; set; }
		/// <summary>The designer name.</summary>
		public string Name { get; set; }
		/// <summary>Column options.</summary>
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		/// <summary>Whether the column is shown.</summary>
		public bool Visible { get; set; }
		/// <summary>The place among the shown columns.</summary>
		public int VisibleIndex { get; set; } = -1;
		/// <summary>The width in pixels.</summary>
		public int Width { get; set; } = 75;
	}

	/// <summary>The columns of a view.</summary>
	public class GridColumnCollection : List<GridColumn>
	{
	}

	/// <summary>A sort on a column.</summary>
	public class GridColumnSortInfo
	{
		/// <summary>Creates the sort.</summary>
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			this.Column = column;
			this.SortOrder = sortOrder;
		}

		/// <summary>The sorted column.</summary>
		public GridColumn Column { get; }
		/// <summary>The order.</summary>
		public ColumnSortOrder SortOrder { get; }
	}

	/// <summary>The sorts of a view, first one first.</summary>
	public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
	{
	}
}
