// Stand-in for DevExpress XtraTreeList (the TreeList control): only the members the client uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// A tree list: nodes holding one value per column, painted as rows under a column header with expand glyphs and state
	/// images. Raises FocusedNodeChanged (synchronously, for code and for the user's clicks and keys) and CustomDrawNodeCell.
	/// Unbound (AppendNode), or bound to a DataTable whose rows are linked through KeyFieldName and ParentFieldName.
	/// </summary>
	public partial class TreeList : Control, ISupportInitialize
	{
		#region Fields
		private const int IndentWidth = 16;
		private readonly VScrollBar _vScroll = new VScrollBar();
		private readonly HScrollBar _hScroll = new HScrollBar();
		private readonly List<TreeListNode> _rows = new List<TreeListNode>();
		private bool _rowsDirty = true;
		private bool _vScrollShown;
		private bool _hScrollShown;
		private TreeListNode _focusedNode;
		private int _updateCount;
		private object _dataSource;
		private string _keyFieldName = "ID";
		private string _parentFieldName = "ParentID";
		#endregion

		/// <summary>Creates an empty tree list.</summary>
		public TreeList()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			this.BackColor = SystemColors.Window;
			this.Nodes = new TreeListNodes();
			this.Columns = new TreeListColumnCollection(this);
			this.NodesIterator = new TreeListNodesIterator(this);
			this.ViewInfo = new TreeListViewInfo(this);
			_vScroll.Dock = DockStyle.Right;
			_hScroll.Dock = DockStyle.Bottom;
			_vScroll.Visible = false;
			_hScroll.Visible = false;
			_vScroll.ValueChanged += (s, e) => this.Invalidate();
			_hScroll.ValueChanged += (s, e) => this.Invalidate();
			this.Controls.Add(_vScroll);
			this.Controls.Add(_hScroll);
		}

		#region Events
		/// <summary>Raised, synchronously, whenever the focused node changes.</summary>
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		/// <summary>Raised before each cell is painted; a handler that paints it sets Handled.</summary>
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		#endregion

		#region Properties
		/// <summary>Element appearances.</summary>
		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
		/// <summary>Whether best fit measures only shown nodes.</summary>
		public bool BestFitVisibleOnly { get; set; }
		/// <summary>The border style.</summary>
		public BorderStyles BorderStyle { get; set; }
		/// <summary>The columns, in the order of the node values.</summary>
		public TreeListColumnCollection Columns { get; }
		/// <summary>Look-and-feel settings.</summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		/// <summary>The root nodes.</summary>
		public TreeListNodes Nodes { get; }
		/// <summary>Runs operations over all nodes.</summary>
		public TreeListNodesIterator NodesIterator { get; }
		/// <summary>Behaviour options.</summary>
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		/// <summary>Layout options.</summary>
		public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
		/// <summary>View options.</summary>
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		/// <summary>The in-cell editors.</summary>
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		/// <summary>The images a node's StateImageIndex picks from (an ImageList).</summary>
		public object StateImageList { get; set; }
		/// <summary>The controller asked for tool tips on mouse moves.</summary>
		public ToolTipController ToolTipController { get; set; }
		/// <summary>The view info.</summary>
		public TreeListViewInfo ViewInfo { get; }

		/// <summary>The focused node; setting it raises FocusedNodeChanged.</summary>
		public TreeListNode FocusedNode
		{
			get { return _focusedNode; }
			set { this.SetFocusedNode(value); }
		}

		/// <summary>The bound DataTable; null clears the nodes and keeps the columns.</summary>
		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				this.BindDataSource();
			}
		}

		/// <summary>The field holding a row's key in bound mode.</summary>
		public string KeyFieldName
		{
			get { return _keyFieldName; }
			set
			{
				_keyFieldName = value ?? string.Empty;
				if(_dataSource != null)
				{
					this.BindDataSource();
				}
			}
		}

		/// <summary>The field holding the parent row's key in bound mode.</summary>
		public string ParentFieldName
		{
			get { return _parentFieldName; }
			set
			{
				_parentFieldName = value ?? string.Empty;
				if(_dataSource != null)
				{
					this.BindDataSource();
				}
			}
		}

		/// <summary>The shown columns, in their order.</summary>
		internal List<TreeListColumn> VisibleColumns => this.Columns.Where(c => c.Visible).OrderBy(c => c.OrderIndex).ToList();

		/// <summary>The width available to the columns.</summary>
		internal int ColumnPanelWidth => Math.Max(0, this.ClientSize.Width - (_vScrollShown ? _vScroll.Width : 0));

		private int RowHeight => Math.Max(this.Font.Height + 4, 18);

		private int HeaderHeight => this.RowHeight + 2;

		private int PageRows => Math.Max(1, (this.ClientSize.Height - this.HeaderHeight - (_hScrollShown ? _hScroll.Height : 0)) / this.RowHeight);

		private int FirstRow => _vScrollShown ? _vScroll.Value : 0;

		private int Left0 => _hScrollShown ? -_hScroll.Value : 0;
		#endregion

		#region Public methods
		/// <summary>Appends a node under the parent (a root node for null) with one value per column, and returns it.</summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			object[] values = nodeData as object[] ?? (nodeData == null ? new object[0] : new[] { nodeData });
			var node = new TreeListNode(this, parentNode, (object[])values.Clone()) { Tag = tag };
			(parentNode == null ? this.Nodes : parentNode.Nodes).Add(node);
			this.LayoutChanged();
			return node;
		}

		/// <summary>Deletes the node with its subtree; their TreeList becomes null. Deleting the focused node clears the focus.</summary>
		public void DeleteNode(TreeListNode node)
		{
			if(node == null || node.TreeList != this)
			{
				return;
			}
			bool focusInside = _focusedNode != null && (_focusedNode == node || _focusedNode.IsDescendantOf(node));
			(node.ParentNode == null ? this.Nodes : node.ParentNode.Nodes).Remove(node);
			node.Detach();
			if(focusInside)
			{
				this.SetFocusedNode(null);
			}
			this.LayoutChanged();
		}

		/// <summary>Focuses the node (shown and scrolled into view) and raises FocusedNodeChanged when it changes.</summary>
		public void SetFocusedNode(TreeListNode node)
		{
			if((node != null && node.TreeList != this) || node == _focusedNode)
			{
				return;
			}
			TreeListNode oldNode = _focusedNode;
			_focusedNode = node;
			this.MakeNodeVisible(node);
			this.Invalidate();
			this.FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
		}

		/// <summary>Expands the node's parents and scrolls the node into view.</summary>
		public void MakeNodeVisible(TreeListNode node)
		{
			if(node == null || node.TreeList != this)
			{
				return;
			}
			for(TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
			{
				parent.Expanded = true;
			}
			this.EnsureRows();
			int index = _rows.IndexOf(node);
			if(index >= 0 && _vScrollShown)
			{
				if(index < _vScroll.Value)
				{
					_vScroll.Value = index;
				}
				else if(index >= _vScroll.Value + this.PageRows)
				{
					_vScroll.Value = Math.Min(_vScroll.Maximum, index - this.PageRows + 1);
				}
			}
		}

		/// <summary>Focuses the last shown node.</summary>
		public void MoveLast()
		{
			this.EnsureRows();
			if(_rows.Count > 0)
			{
				this.SetFocusedNode(_rows[_rows.Count - 1]);
			}
		}

		/// <summary>Expands every node.</summary>
		public void ExpandAll()
		{
			this.BeginUpdate();
			foreach(TreeListNode node in this.Nodes)
			{
				node.ExpandAll();
			}
			this.EndUpdate();
		}

		/// <summary>Collapses every node.</summary>
		public void CollapseAll()
		{
			this.BeginUpdate();
			foreach(TreeListNode node in this.AllNodes())
			{
				node.Expanded = false;
			}
			this.EndUpdate();
		}

		/// <summary>Returns the node and column at a point in client coordinates.</summary>
		public TreeListHitInfo CalcHitInfo(Point point)
		{
			List<TreeListColumn> columns = this.VisibleColumns;
			int[] widths = this.GetDisplayWidths(columns);
			TreeListColumn column = null;
			for(int c = 0, x = this.Left0; c < columns.Count; x += widths[c], c++)
			{
				if(point.X >= x && point.X < x + widths[c])
				{
					column = columns[c];
				}
			}
			return new TreeListHitInfo(this.NodeAt(point.Y), column);
		}

		/// <summary>Starts a batch of changes; painting waits for the matching EndUpdate.</summary>
		public void BeginUpdate() => _updateCount++;

		/// <summary>Ends a batch of changes and repaints.</summary>
		public void EndUpdate()
		{
			_updateCount = Math.Max(0, _updateCount - 1);
			this.LayoutChanged();
		}

		/// <summary>Starts a batch of AppendNode calls.</summary>
		public void BeginUnboundLoad() => this.BeginUpdate();

		/// <summary>Ends a batch of AppendNode calls.</summary>
		public void EndUnboundLoad() => this.EndUpdate();

		/// <summary>Starts initialization.</summary>
		public void BeginInit() => this.BeginUpdate();

		/// <summary>Ends initialization.</summary>
		public void EndInit() => this.EndUpdate();
		#endregion

		#region Internal methods
		/// <summary>Marks the shown rows as changed and repaints (after the last EndUpdate).</summary>
		internal void LayoutChanged()
		{
			_rowsDirty = true;
			if(_updateCount == 0)
			{
				this.Invalidate();
			}
		}

		/// <summary>Repaints (after the last EndUpdate).</summary>
		internal void Repaint()
		{
			if(_updateCount == 0)
			{
				this.Invalidate();
			}
		}

		/// <summary>Returns a cell's display text: the value in the column's format; empty for null and for images.</summary>
		internal string GetDisplayText(TreeListNode node, TreeListColumn column)
		{
			object value = node.GetValue(column);
			return value is Image ? string.Empty : column.Format.Format(value);
		}

		/// <summary>Returns the room before the first column's content: indent, glyph and state image.</summary>
		internal int GetTreeIndent(TreeListNode node)
		{
			var images = this.StateImageList as ImageList;
			return (node.Level + 1) * IndentWidth + (images == null ? 0 : images.ImageSize.Width + 2);
		}

		/// <summary>Returns all nodes, depth first.</summary>
		internal IEnumerable<TreeListNode> AllNodes()
		{
			var stack = new Stack<TreeListNode>(this.Nodes.Reverse());
			while(stack.Count > 0)
			{
				TreeListNode node = stack.Pop();
				yield return node;
				for(int i = node.Nodes.Count - 1; i >= 0; i--)
				{
					stack.Push(node.Nodes[i]);
				}
			}
		}

		/// <summary>Returns the painted column widths: the set widths, or with AutoWidth the widths stretched to the panel.</summary>
		internal int[] GetDisplayWidths(List<TreeListColumn> columns)
		{
			int[] widths = columns.Select(c => c.Width).ToArray();
			int fixedTotal = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
			int flexTotal = widths.Sum() - fixedTotal;
			int remaining = this.ColumnPanelWidth - fixedTotal;
			if(!this.OptionsView.AutoWidth || flexTotal <= 0 || remaining <= 0)
			{
				return widths;
			}
			int lastFlex = columns.FindLastIndex(c => !c.OptionsColumn.FixedWidth);
			for(int i = 0; i < columns.Count; i++)
			{
				if(!columns[i].OptionsColumn.FixedWidth)
				{
					widths[i] = (i == lastFlex) ? remaining : Math.Max(columns[i].MinWidth, columns[i].Width * (this.ColumnPanelWidth - fixedTotal) / flexTotal);
					remaining -= (i == lastFlex) ? 0 : widths[i];
				}
			}
			widths[lastFlex] = Math.Max(columns[lastFlex].MinWidth, widths[lastFlex]);
			return widths;
		}
		#endregion

		#region Painting
		/// <summary>Paints the header and the shown rows.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.EnsureRows();
			Graphics g = e.Graphics;
			List<TreeListColumn> columns = this.VisibleColumns;
			int[] widths = this.GetDisplayWidths(columns);
			for(int c = 0, x = this.Left0; c < columns.Count; x += widths[c], c++)
			{
				var header = new Rectangle(x, 0, widths[c], this.HeaderHeight);
				g.FillRectangle(SystemBrushes.Control, header);
				g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height - 1);
				TextRenderer.DrawText(g, columns[c].Caption, this.Font, Rectangle.Inflate(header, -3, 0), SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
			}
			var cache = new GraphicsCache(g);
			for(int r = this.FirstRow, y = this.HeaderHeight; r < _rows.Count && y < this.ClientSize.Height; r++, y += this.RowHeight)
			{
				this.PaintRow(g, cache, _rows[r], columns, widths, y);
			}
		}

		private void PaintRow(Graphics g, GraphicsCache cache, TreeListNode node, List<TreeListColumn> columns, int[] widths, int y)
		{
			bool focused = node == _focusedNode;
			Color back = focused ? SystemColors.Highlight : this.BackColor;
			Color fore = focused ? SystemColors.HighlightText : this.ForeColor;
			int height = this.RowHeight;
			int x = this.Left0;
			using(var brush = new SolidBrush(back))
			{
				g.FillRectangle(brush, x, y, widths.Sum(), height);
			}
			for(int c = 0; c < columns.Count; c++)
			{
				var cell = new Rectangle(x, y, widths[c], height - 1);
				x += widths[c];
				if(c == 0)
				{
					cell = this.PaintTreePart(g, node, cell);
				}
				var args = new CustomDrawNodeCellEventArgs(cache, cell, new AppearanceObject { BackColor = back, ForeColor = fore }, node, columns[c], this.GetDisplayText(node, columns[c]));
				g.SetClip(cell);
				this.CustomDrawNodeCell?.Invoke(this, args);
				if(!args.Handled)
				{
					PaintCellValue(g, this.Font, cell, node.GetValue(columns[c]), args.CellText, fore);
				}
				g.ResetClip();
				if(this.OptionsView.ShowVertLines)
				{
					g.DrawLine(SystemPens.ControlLight, x - 1, y, x - 1, y + height - 1);
				}
			}
			g.DrawLine(SystemPens.ControlLight, this.Left0, y + height - 1, x, y + height - 1);
		}

		/// <summary>Paints the indent, the expand glyph and the state image; returns the rest of the cell.</summary>
		private Rectangle PaintTreePart(Graphics g, TreeListNode node, Rectangle cell)
		{
			int x = cell.X + node.Level * IndentWidth;
			if(node.HasChildren)
			{
				var box = new Rectangle(x + 3, cell.Y + (cell.Height - 9) / 2, 8, 8);
				g.FillRectangle(SystemBrushes.Window, box);
				g.DrawRectangle(SystemPens.ControlDark, box);
				g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
				if(!node.Expanded)
				{
					g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
				}
			}
			x += IndentWidth;
			var images = this.StateImageList as ImageList;
			if(images != null)
			{
				if(node.StateImageIndex >= 0 && node.StateImageIndex < images.Images.Count)
				{
					g.DrawImage(images.Images[node.StateImageIndex], x, cell.Y + (cell.Height - images.ImageSize.Height) / 2, images.ImageSize.Width, images.ImageSize.Height);
				}
				x += images.ImageSize.Width + 2;
			}
			return new Rectangle(x, cell.Y, Math.Max(0, cell.Right - x), cell.Height);
		}

		/// <summary>Paints a cell: an image centred, a bool as a check box, else the text (numbers to the right).</summary>
		private static void PaintCellValue(Graphics g, Font font, Rectangle cell, object value, string text, Color fore)
		{
			var image = value as Image;
			if(image != null)
			{
				int size = Math.Min(image.Height, cell.Height - 2);
				g.DrawImage(image, cell.X + (cell.Width - size) / 2, cell.Y + (cell.Height - size) / 2, size, size);
			}
			else if(value is bool)
			{
				ControlPaint.DrawCheckBox(g, cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2, 13, 13, (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
			}
			else
			{
				TextRenderer.DrawText(g, text, font, Rectangle.Inflate(cell, -3, 0), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
					| TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | (IsNumber(value) ? TextFormatFlags.Right : TextFormatFlags.Left));
			}
		}

		private static bool IsNumber(object value)
		{
			TypeCode code = value == null || value is Enum ? TypeCode.Empty : Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
		#endregion

		#region Mouse and keyboard
		/// <summary>Focuses the clicked node, or toggles it when its glyph is clicked.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();
			TreeListNode node = this.NodeAt(e.Y);
			if(node != null && this.IsOnGlyph(node, e.X))
			{
				node.Expanded = !node.Expanded;
			}
			else if(node != null)
			{
				this.SetFocusedNode(node);
			}
		}

		/// <summary>Toggles a double-clicked node.</summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			TreeListNode node = this.NodeAt(e.Y);
			if(node != null && node.HasChildren && !this.IsOnGlyph(node, e.X))
			{
				node.Expanded = !node.Expanded;
			}
		}

		/// <summary>Scrolls three rows per wheel step.</summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if(_vScrollShown)
			{
				_vScroll.Value = Math.Max(0, Math.Min(_vScroll.Maximum - _vScroll.LargeChange + 1, _vScroll.Value - Math.Sign(e.Delta) * 3));
			}
		}

		/// <summary>Asks the tool tip controller for a tip.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.ToolTipController?.ProcessMouseMove(this, e.Location);
		}

		/// <summary>Takes the navigation keys.</summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Moves the focus with the arrow, page and home/end keys; Left and Right collapse and expand.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			this.EnsureRows();
			TreeListNode node = _focusedNode;
			int index = _rows.IndexOf(node);
			switch(e.KeyCode)
			{
				case Keys.Up: index--; break;
				case Keys.Down: index++; break;
				case Keys.Home: index = 0; break;
				case Keys.End: index = _rows.Count - 1; break;
				case Keys.PageUp: index -= this.PageRows; break;
				case Keys.PageDown: index += this.PageRows; break;
				case Keys.Left:
					if(node != null && node.Expanded && node.HasChildren)
					{
						node.Expanded = false;
						return;
					}
					node = node?.ParentNode ?? node;
					index = _rows.IndexOf(node);
					break;
				case Keys.Right:
					if(node != null && node.HasChildren && !node.Expanded)
					{
						node.Expanded = true;
						return;
					}
					index++;
					break;
				default:
					return;
			}
			if(_rows.Count > 0)
			{
				this.SetFocusedNode(_rows[Math.Max(0, Math.Min(_rows.Count - 1, index))]);
			}
			e.Handled = true;
		}

		/// <summary>Fits the scroll bars to the new size.</summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.EnsureRows();
			this.UpdateScrollBars();
			this.Invalidate();
		}
		#endregion

		#region Private methods
		private TreeListNode NodeAt(int y)
		{
			this.EnsureRows();
			int index = y < this.HeaderHeight ? -1 : (y - this.HeaderHeight) / this.RowHeight + this.FirstRow;
			return (index >= 0 && index < _rows.Count) ? _rows[index] : null;
		}

		private bool IsOnGlyph(TreeListNode node, int x)
		{
			int left = this.Left0 + node.Level * IndentWidth;
			return node.HasChildren && x >= left && x < left + IndentWidth;
		}

		/// <summary>Rebuilds the list of shown rows (visible nodes under expanded parents) when it changed.</summary>
		private void EnsureRows()
		{
			if(!_rowsDirty)
			{
				return;
			}
			_rowsDirty = false;
			_rows.Clear();
			var stack = new Stack<TreeListNode>(this.Nodes.Reverse());
			while(stack.Count > 0)
			{
				TreeListNode node = stack.Pop();
				if(!node.Visible)
				{
					continue;
				}
				_rows.Add(node);
				for(int i = node.Expanded ? node.Nodes.Count - 1 : -1; i >= 0; i--)
				{
					stack.Push(node.Nodes[i]);
				}
			}
			this.UpdateScrollBars();
		}

		private void UpdateScrollBars()
		{
			// The vertical bar decides the column panel's width, the horizontal one the page height: vertical first, then again.
			_vScrollShown = _rows.Count > this.PageRows;
			int total = this.OptionsView.AutoWidth ? 0 : this.VisibleColumns.Sum(c => c.Width);
			_hScrollShown = total > this.ColumnPanelWidth;
			_vScrollShown = _rows.Count > this.PageRows;
			_vScroll.Maximum = Math.Max(0, _rows.Count - 1);
			_vScroll.LargeChange = this.PageRows;
			_vScroll.Value = _vScrollShown ? Math.Max(0, Math.Min(_vScroll.Value, _rows.Count - this.PageRows)) : 0;
			_hScroll.Maximum = Math.Max(0, total - 1);
			_hScroll.LargeChange = Math.Max(1, this.ColumnPanelWidth);
			_hScroll.Value = _hScrollShown ? Math.Max(0, Math.Min(_hScroll.Value, total - this.ColumnPanelWidth)) : 0;
			_vScroll.Visible = _vScrollShown;
			_hScroll.Visible = _hScrollShown;
		}

		/// <summary>Builds the nodes from the bound DataTable: a column per field but the key and parent fields, rows linked by key.</summary>
		private void BindDataSource()
		{
			foreach(TreeListNode node in this.Nodes)
			{
				node.Detach();
			}
			this.Nodes.Clear();
			this.SetFocusedNode(null);
			this.LayoutChanged();
			var table = _dataSource as DataTable;
			if(table == null)
			{
				return;
			}
			List<DataColumn> fields = table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != _keyFieldName && c.ColumnName != _parentFieldName).ToList();
			this.Columns.Clear();
			for(int i = 0; i < fields.Count; i++)
			{
				this.Columns.Add(new TreeListColumn { FieldName = fields[i].ColumnName, Caption = fields[i].Caption, Visible = true, VisibleIndex = i, Width = 100 });
			}
			var nodePerKey = new Dictionary<string, TreeListNode>();
			var nodes = new List<TreeListNode>();
			foreach(DataRow row in table.Rows)
			{
				var node = new TreeListNode(this, null, fields.Select(f => row[f]).ToArray()) { Tag = row };
				nodes.Add(node);
				string key = KeyOf(row, _keyFieldName);
				if(key != null && !nodePerKey.ContainsKey(key))
				{
					nodePerKey.Add(key, node);
				}
			}
			foreach(TreeListNode node in nodes)
			{
				TreeListNode parent;
				string parentKey = KeyOf((DataRow)node.Tag, _parentFieldName);
				if(parentKey == null || !nodePerKey.TryGetValue(parentKey, out parent) || parent == node || parent.IsDescendantOf(node))
				{
					parent = null;
				}
				node.ParentNode = parent;
				(parent == null ? this.Nodes : parent.Nodes).Add(node);
			}
		}

		private static string KeyOf(DataRow row, string fieldName)
		{
			object value = row.Table.Columns.Contains(fieldName) ? row[fieldName] : null;
			return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
