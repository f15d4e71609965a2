// Stand-in for DevExpress XtraTreeList.Nodes: only the members the client uses.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
	/// <summary>
	/// A node: one value per column (by the column's index in Columns), a tag, a state image, children and its expanded and
	/// visible state. Compared by reference.
	/// </summary>
	public class TreeListNode
	{
		#region Fields
		private object[] _values;
		private bool _expanded;
		private bool _visible = true;
		private int _stateImageIndex = -1;
		#endregion

		internal TreeListNode(TreeList treeList, TreeListNode parentNode, object[] values)
		{
			this.TreeList = treeList;
			this.ParentNode = parentNode;
			_values = values ?? new object[0];
			this.Nodes = new TreeListNodes();
		}

		#region Properties
		/// <summary>The tree list holding the node; null once the node is deleted.</summary>
		public TreeList TreeList { get; private set; }
		/// <summary>The parent; null for a root node.</summary>
		public TreeListNode ParentNode { get; internal set; }
		/// <summary>The children.</summary>
		public TreeListNodes Nodes { get; }
		/// <summary>Any object the code attaches.</summary>
		public object Tag { get; set; }
		/// <summary>The level: 0 for a root node.</summary>
		public int Level => this.ParentNode == null ? 0 : this.ParentNode.Level + 1;
		/// <summary>Whether the node has children.</summary>
		public bool HasChildren => this.Nodes.Count > 0;

		/// <summary>The index of the image in the tree's StateImageList shown before the node; -1 for none.</summary>
		public int StateImageIndex
		{
			get { return _stateImageIndex; }
			set
			{
				_stateImageIndex = value;
				this.TreeList?.Repaint();
			}
		}

		/// <summary>Whether the children are shown.</summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if(_expanded != value)
				{
					_expanded = value;
					this.TreeList?.LayoutChanged();
				}
			}
		}

		/// <summary>Whether the node (and so its subtree) is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if(_visible != value)
				{
					_visible = value;
					this.TreeList?.LayoutChanged();
				}
			}
		}
		#endregion

		#region Public methods
		/// <summary>Expands the node and all nodes below it.</summary>
		public void ExpandAll()
		{
			this.Expanded = true;
			foreach(TreeListNode child in this.Nodes)
			{
				child.ExpandAll();
			}
		}

		/// <summary>Returns a cell value; the column is a TreeListColumn, its index in Columns or its FieldName.</summary>
		public object GetValue(object columnID)
		{
			int index = this.ColumnIndex(columnID);
			return (index >= 0 && index < _values.Length) ? _values[index] : null;
		}

		/// <summary>Sets a cell value; the column is a TreeListColumn, its index in Columns or its FieldName.</summary>
		public void SetValue(object columnID, object value)
		{
			int index = this.ColumnIndex(columnID);
			if(index < 0)
			{
				return;
			}
			if(index >= _values.Length)
			{
				Array.Resize(ref _values, index + 1);
			}
			_values[index] = value;
			this.TreeList?.Repaint();
		}
		#endregion

		#region Internal methods
		/// <summary>Cuts the node and its subtree loose from the tree.</summary>
		internal void Detach()
		{
			this.TreeList = null;
			foreach(TreeListNode child in this.Nodes)
			{
				child.Detach();
			}
		}

		/// <summary>True when the node lies below the other node.</summary>
		internal bool IsDescendantOf(TreeListNode node)
		{
			for(TreeListNode parent = this.ParentNode; parent != null; parent = parent.ParentNode)
			{
				if(parent == node)
				{
					return true;
				}
			}
			return false;
		}

		private int ColumnIndex(object columnID)
		{
			if(columnID is int)
			{
				return (int)columnID;
			}
			var column = columnID as TreeListColumn;
			if(column != null)
			{
				return column.AbsoluteIndex;
			}
			var fieldName = columnID as string;
			if(fieldName != null && this.TreeList != null)
			{
				for(int i = 0; i < this.TreeList.Columns.Count; i++)
				{
					if(this.TreeList.Columns[i].FieldName == fieldName)
					{
						return i;
					}
				}
			}
			return -1;
		}
		#endregion
	}

	/// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();

		/// <summary>The number of nodes.</summary>
		public int Count => _nodes.Count;

		/// <summary>The node at the index.</summary>
		public TreeListNode this[int index] => _nodes[index];

		/// <summary>Enumerates the nodes.</summary>
		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return _nodes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		internal void Add(TreeListNode node) => _nodes.Add(node);

		internal void Remove(TreeListNode node) => _nodes.Remove(node);

		internal void Clear() => _nodes.Clear();
	}
}
