using BRINENOR.Tools.OrmProfiler.Client.Classes;
using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Interfaces
{
	/// <summary>
	/// interface for the class TagEntry, a generic class which TreeNode holds its own type and an object it represents.
	/// </summary>
	internal interface ITagEntry
	{
		/// <summary>
		/// Checks if the indicated source is already aggregated. If the source is already aggregated it returns true.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="column">the column for the aggregation.</param>
		/// <returns></returns>
		bool CheckIfSourceAlreadyAggregated(Guid id, TreeListColumnType column);

		/// <summary>
		/// Adds the source id for aggregation. If the source metric object. This method assumes the source id hasn't been added yet, so check first using the 
		/// method above. 
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="column">The column</param>
		void AddSourceIdForAggregation(Guid id, TreeListColumnType column);

		/// <summary>
		/// Consumers cast this to their expected type and skip the node when the cast fails, so any
		/// object may be stored here.
		/// </summary>
		object RepresentedObject { get; set; }
	}
}
