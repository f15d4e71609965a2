using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes.TreeListHelpers
{
	/// <summary>
	/// TreeList Operation which traverses all the nodes and finds the nodes representing model objects which have any alert or exception. 
	/// </summary>
	public class NodesWithAlertsFinder : TreeListOperation
	{
		#region Class Member Declarations
		/// <summary>
		/// A set, so a node visited twice during a traversal is collected once.
		/// </summary>
		private HashSet<TreeListNode> _nodesWithAlerts;
		private bool _onlyNodesWithAlerts;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="onlyNodesWithAlerts">defines if this finder should collect only nodes with alerts. false otherwise</param>
		public NodesWithAlertsFinder(bool onlyNodesWithAlerts)
		{
			_nodesWithAlerts = new HashSet<TreeListNode>();
			_onlyNodesWithAlerts = onlyNodesWithAlerts;
		}


		/// <summary>
		/// This operation collects all the nodes which have alerts assigned
		/// </summary>
		/// <param name="node">node to traverse</param>
		public override void Execute(TreeListNode node)
		{
			if(node == null)
			{
				return;
			}
			// Nodes without a TagEntry tag, or whose represented object isn't a ModelBase, are
			// skipped in both modes.
			var nodeTag = node.Tag as TagEntry<TreeNodeType>;
			if(nodeTag == null)
			{
				return;
			}
			var modelObject = nodeTag.RepresentedObject as ModelBase;
			if(modelObject != null)
			{
				// With the flag off every node with a model object is collected; with it on only
				// those with at least one alert or an exception.
				if(_onlyNodesWithAlerts && (modelObject.Alerts.Any() || modelObject.HasExceptions) ||
					!_onlyNodesWithAlerts)
				{
					_nodesWithAlerts.Add(node);
				}
			}
		}



		/// <summary>
		/// Gets the nodes with alerts found with the last traversal
		/// </summary>
		public HashSet<TreeListNode> NodesWithAlerts
		{
			// Returns a copy, so callers can change the result without affecting the set this
			// finder keeps filling on later traversals.
			get { return _nodesWithAlerts.ToHashSet(); }
		}
	}
}
