// Stand-in for DevExpress XtraTreeList.Columns: only the members the client uses.
using System;
using System.Collections.ObjectModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
	/// <summary>Where a column is pinned.</summary>
	public enum FixedStyle
	{
		None, Left, Right
	}

	/// <summary>Column options.</summary>
	public class TreeListOptionsColumn
	{
		/// <summary>Whether cells can be edited.</summary>
		public bool AllowEdit { get; set; } = true;
		/// <summary>Whether cells take focus.</summary>
		public bool AllowFocus { get; set; } = true;
		/// <summary>Whether the column can be moved.</summary>
		public bool AllowMove { get; set; } = true;
		/// <summary>Whether the column can be sorted.</summary>
		public bool AllowSort { get; set; } = true;
		/// <summary>Whether the width stays when the tree fits its columns to its width.</summary>
		public bool FixedWidth { get; set; }
	}

	/// <summary>A tree list column: its caption, place, width and format. Its values sit in each node at the column's index in Columns.</summary>
	public class TreeListColumn
	{
		#region Fields
		private string _caption = string.Empty;
		private bool _visible;
		private int _visibleIndex = -1;
		private int _width = 50;
		#endregion

		#region Properties
		/// <summary>The cell appearance.</summary>
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		/// <summary>The in-cell editor.</summary>
		public RepositoryItem ColumnEdit { get; set; }
		/// <summary>The field name (the bound field in bound mode).</summary>
		public string FieldName { get; set; } = string.Empty;
		/// <summary>Where the column is pinned.</summary>
		public FixedStyle Fixed { get; set; }
		/// <summary>The display format.</summary>
		public FormatInfo Format { get; } = new FormatInfo();
		/// <summary>The smallest width.</summary>
		public int MinWidth { get; set; } = 20;
		/// <summary>The designer name.</summary>
		public string Name { get; set; }
		/// <summary>Column options.</summary>
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
		/// <summary>The value type of an unbound column.</summary>
		public UnboundColumnType UnboundType { get; set; }
		/// <summary>The tree list holding the column.</summary>
		public TreeList TreeList { get; internal set; }

		/// <summary>The header text.</summary>
		public string Caption
		{
			get { return _caption; }
			set
			{
				_caption = value ?? string.Empty;
				this.Changed();
			}
		}

		/// <summary>Whether the column is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				this.Changed();
			}
		}

		/// <summary>The place among the shown columns; -1 when hidden. Set, it orders the shown columns.</summary>
		public int VisibleIndex
		{
			get { return this.TreeList == null ? (_visible ? _visibleIndex : -1) : this.TreeList.VisibleColumns.IndexOf(this); }
			set
			{
				_visibleIndex = value;
				this.Changed();
			}
		}

		/// <summary>The width in pixels.</summary>
		public int Width
		{
			get { return _width; }
			set
			{
				_width = Math.Max(this.MinWidth, value);
				this.Changed();
			}
		}

		/// <summary>The index in the tree's Columns, which is the index of the column's value in a node.</summary>
		public int AbsoluteIndex => this.TreeList == null ? -1 : this.TreeList.Columns.IndexOf(this);

		/// <summary>The VisibleIndex as set, used to order the shown columns.</summary>
		internal int OrderIndex => _visibleIndex < 0 ? int.MaxValue : _visibleIndex;
		#endregion

		private void Changed() => this.TreeList?.LayoutChanged();
	}

	/// <summary>The columns of a tree list, in value order.</summary>
	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private readonly TreeList _treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			_treeList = treeList;
		}

		/// <summary>Adds the columns.</summary>
		public void AddRange(TreeListColumn[] columns)
		{
			foreach(TreeListColumn column in columns)
			{
				this.Add(column);
			}
		}

		/// <summary>Inserts a column and attaches it to the tree.</summary>
		protected override void InsertItem(int index, TreeListColumn item)
		{
			base.InsertItem(index, item);
			item.TreeList = _treeList;
			_treeList.LayoutChanged();
		}

		/// <summary>Removes a column.</summary>
		protected override void RemoveItem(int index)
		{
			this[index].TreeList = null;
			base.RemoveItem(index);
			_treeList.LayoutChanged();
		}

		/// <summary>Removes all columns.</summary>
		protected override void ClearItems()
		{
			foreach(TreeListColumn column in this)
			{
				column.TreeList = null;
			}
			base.ClearItems();
			_treeList.LayoutChanged();
		}
	}
}
