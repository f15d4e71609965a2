// Stand-in for DevExpress XtraTreeList.Nodes.Operations: only the members the client uses.
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	/// <summary>An operation that TreeList.NodesIterator runs on every node.</summary>
	public abstract class TreeListOperation
	{
		/// <summary>Runs the operation on one node.</summary>
		public abstract void Execute(TreeListNode node);
	}

	/// <summary>Finds the width a column needs for the widest cell text (with the tree indent and image in the first column).</summary>
	public class TreeListOperationColumnBestWidth : TreeListOperation
	{
		private readonly TreeList _treeList;
		private readonly TreeListColumn _column;

		/// <summary>Creates the operation for a column of a tree.</summary>
		public TreeListOperationColumnBestWidth(TreeList treeList, TreeListColumn column)
		{
			_treeList = treeList;
			_column = column;
		}

		/// <summary>The widest width found, in pixels.</summary>
		public int BestWidth { get; private set; }

		/// <summary>Measures the node's cell.</summary>
		public override void Execute(TreeListNode node)
		{
			int width = TextRenderer.MeasureText(_treeList.GetDisplayText(node, _column), _treeList.Font).Width + 8;
			if(_column.VisibleIndex == 0)
			{
				width += _treeList.GetTreeIndent(node);
			}
			this.BestWidth = Math.Max(this.BestWidth, width);
		}
	}
}
