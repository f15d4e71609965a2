using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes.TreeListHelpers
{
	/// <summary>
	/// A TreeList operation which calls an Action which can do anything with the Node. This is used as a bulk modifier
	/// operation, where we want to execute something on the tree list which means all nodes have to be traversed. 
	/// </summary>
	public class TreeListNodeBulkModifier : TreeListOperation
	{
		#region Class Member Declarations
		private Action<TreeListNode> _modifierFunc;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="modifierFunc">The modifier func.</param>
		public TreeListNodeBulkModifier(Action<TreeListNode> modifierFunc)
		{
			// Checked once at construction so Execute can invoke the action without a null test
			// per node.
			ArgumentVerifier.CantBeNull(modifierFunc, "modifierFunc");
			_modifierFunc = modifierFunc;
		}


		/// <summary>
		/// Calls the action for the indicated node.
		/// </summary>
		/// <param name="node">node which we have to execute an action on</param>
		public override void Execute(TreeListNode node)
		{
			// The action receives every node the tree list passes in, so it must handle any node
			// kind it may meet; exceptions it throws aren't caught here.
			_modifierFunc.Invoke(node);
		}
	}
}
