namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// State of a snapshot.
	/// </summary>
	public enum SnapshotState
	{
		/// <summary>
		/// Still in recording state, meaning realtime data is being added to the snapshot, not interesting
		/// for historical analysis
		/// </summary>
		Recording,
		
		/// <summary>
		/// Idle state, meaning the snapshot is completed and used in historical analysis. 
		/// </summary>
		Idle
	}
}
