using System;
using System.Collections.Generic;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Tag of a tree node or grid row: the kind of node and the object the node represents, plus, per aggregating column, the ids of the
	/// sources already added to the node's totals.
	/// </summary>
	/// <typeparam name="T">The type which specifies the kind of node, e.g. <see cref="TreeNodeType"/>.</typeparam>
	public class TagEntry<T> : ITagEntry
	{
		#region Class Member Declarations
		private readonly Dictionary<TreeListColumnType, HashSet<Guid>> _aggregatedSourceIdsPerColumn;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="nodeTypeSpecification">The kind of node.</param>
		/// <param name="representedObject">The object the node represents.</param>
		public TagEntry(T nodeTypeSpecification, object representedObject)
		{
			this.NodeTypeSpecification = nodeTypeSpecification;
			this.RepresentedObject = representedObject;
			_aggregatedSourceIdsPerColumn = new Dictionary<TreeListColumnType, HashSet<Guid>>();
		}


		/// <summary>
		/// Checks if the indicated source is already aggregated in the column.
		/// </summary>
		/// <param name="id">The id of the source.</param>
		/// <param name="column">The column of the aggregation.</param>
		/// <returns>true if the source was added before for this column.</returns>
		public bool CheckIfSourceAlreadyAggregated(Guid id, TreeListColumnType column)
		{
			HashSet<Guid> ids;
			return _aggregatedSourceIdsPerColumn.TryGetValue(column, out ids) && ids.Contains(id);
		}


		/// <summary>
		/// Adds the source id to the sources aggregated in the column.
		/// </summary>
		/// <param name="id">The id of the source.</param>
		/// <param name="column">The column of the aggregation.</param>
		public void AddSourceIdForAggregation(Guid id, TreeListColumnType column)
		{
			HashSet<Guid> ids;
			if(!_aggregatedSourceIdsPerColumn.TryGetValue(column, out ids))
			{
				ids = new HashSet<Guid>();
				_aggregatedSourceIdsPerColumn.Add(column, ids);
			}
			ids.Add(id);
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets the kind of node.
		/// </summary>
		public T NodeTypeSpecification { get; private set; }

		/// <summary>
		/// Gets or sets the object the node represents.
		/// </summary>
		public object RepresentedObject { get; set; }
		#endregion
	}
}
