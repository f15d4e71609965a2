namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Enum which defines the types of visual styles for the profiler. 
	/// </summary>
	public enum VisualStyles
	{
		/// <summary>
		/// Default style
		/// </summary>
		Mozilla = 0,

		/// <summary>
		/// style similar to windows XP
		/// </summary>
		XP,

		/// <summary>
		/// blue style similar to windows 95 and 98.
		/// </summary>
		Win9x,

		/// <summary>
		/// Style which draws an arrow in a circle around each node.
		/// </summary>
		DoubleDots,

		/// <summary>
		/// Draws plain lines between the nodes (like an explorer bar)
		/// </summary>
		Lines
	}
}
