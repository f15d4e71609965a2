// Stand-in for DevExpress XtraTreeList (event arguments, options, view info, iterator): only the members the client uses.
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
	#region Events
	/// <summary>Handles a change of the focused node.</summary>
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	/// <summary>Handles the painting of a cell.</summary>
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

	/// <summary>Data of FocusedNodeChanged.</summary>
	public class FocusedNodeChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
		{
			this.OldNode = oldNode;
			this.Node = node;
		}

		/// <summary>The node focused before.</summary>
		public TreeListNode OldNode { get; }
		/// <summary>The node focused now; null for none.</summary>
		public TreeListNode Node { get; }
	}

	/// <summary>Data of CustomDrawNodeCell: a handler that paints the cell itself sets Handled.</summary>
	public class CustomDrawNodeCellEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, string cellText)
		{
			this.Cache = cache;
			this.Bounds = bounds;
			this.Appearance = appearance;
			this.Node = node;
			this.Column = column;
			this.CellText = cellText;
		}

		/// <summary>The graphics cache to paint with.</summary>
		public GraphicsCache Cache { get; }
		/// <summary>The Graphics to paint on.</summary>
		public Graphics Graphics => this.Cache.Graphics;
		/// <summary>The cell's content area (after the tree indent and state image in the first column).</summary>
		public Rectangle Bounds { get; }
		/// <summary>The cell's colours (back and fore colour of the row).</summary>
		public AppearanceObject Appearance { get; }
		/// <summary>The node.</summary>
		public TreeListNode Node { get; }
		/// <summary>The column.</summary>
		public TreeListColumn Column { get; }
		/// <summary>The cell's display text; the tree paints this text when the handler does not handle the cell.</summary>
		public string CellText { get; set; }
		/// <summary>Set by a handler that painted the cell.</summary>
		public bool Handled { get; set; }
	}

	/// <summary>What is at a point of the tree list.</summary>
	public class TreeListHitInfo
	{
		internal TreeListHitInfo(TreeListNode node, TreeListColumn column)
		{
			this.Node = node;
			this.Column = column;
		}

		/// <summary>The node; null when not over a row.</summary>
		public TreeListNode Node { get; }
		/// <summary>The column; null when not over one.</summary>
		public TreeListColumn Column { get; }
	}
	#endregion

	#region Options and appearances
	/// <summary>Behaviour options.</summary>
	public class TreeListOptionsBehavior
	{
		/// <summary>Whether cells can be edited (the stand-in never edits).</summary>
		public bool Editable { get; set; } = true;
		/// <summary>Whether filtering is on.</summary>
		public bool EnableFiltering { get; set; }
		/// <summary>Whether key and parent fields get columns in bound mode.</summary>
		public bool PopulateServiceColumns { get; set; }
		/// <summary>Whether Tab moves between cells.</summary>
		public bool UseTabKey { get; set; }
	}

	/// <summary>Layout options.</summary>
	public class TreeListOptionsLayout
	{
		/// <summary>Whether old columns are removed on a layout restore.</summary>
		public bool RemoveOldColumns { get; set; }
	}

	/// <summary>View options.</summary>
	public class TreeListOptionsView
	{
		/// <summary>Whether the columns (but FixedWidth ones) are stretched to fill the width.</summary>
		public bool AutoWidth { get; set; } = true;
		/// <summary>Whether vertical lines are drawn between cells.</summary>
		public bool ShowVertLines { get; set; } = true;
	}

	/// <summary>The tree's element appearances.</summary>
	public class TreeListAppearanceCollection
	{
		/// <summary>Even rows.</summary>
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		/// <summary>The footer.</summary>
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		/// <summary>The focused row when the tree has no focus.</summary>
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		/// <summary>Horizontal lines.</summary>
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		/// <summary>Odd rows.</summary>
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		/// <summary>Vertical lines.</summary>
		public AppearanceObject VertLine { get; } = new AppearanceObject();
	}
	#endregion

	#region View info and iterator
	/// <summary>Graphics info of the view (measuring needs no set-up here).</summary>
	public class GInfo
	{
		/// <summary>Attaches a Graphics for measuring (nothing to do).</summary>
		public void AddGraphics(Graphics graphics)
		{
		}

		/// <summary>Releases the Graphics (nothing to do).</summary>
		public void ReleaseGraphics()
		{
		}
	}

	/// <summary>The view's rectangles.</summary>
	public class ViewRects
	{
		private readonly TreeList _treeList;

		internal ViewRects(TreeList treeList)
		{
			_treeList = treeList;
		}

		/// <summary>The width available to the columns: the client width less the vertical scroll bar.</summary>
		public int ColumnPanelWidth => _treeList.ColumnPanelWidth;
	}

	/// <summary>The view info of a tree list.</summary>
	public class TreeListViewInfo
	{
		internal TreeListViewInfo(TreeList treeList)
		{
			this.ViewRects = new ViewRects(treeList);
		}

		/// <summary>Graphics info.</summary>
		public GInfo GInfo { get; } = new GInfo();
		/// <summary>The view's rectangles.</summary>
		public ViewRects ViewRects { get; }
	}

	/// <summary>Runs operations over the nodes of a tree list.</summary>
	public class TreeListNodesIterator
	{
		private readonly TreeList _treeList;

		internal TreeListNodesIterator(TreeList treeList)
		{
			_treeList = treeList;
		}

		/// <summary>Calls the operation on every node, depth first, collapsed and hidden ones included.</summary>
		public void DoOperation(TreeListOperation operation)
		{
			foreach(TreeListNode node in _treeList.AllNodes().ToList())
			{
				operation.Execute(node);
			}
		}
	}
	#endregion
}
