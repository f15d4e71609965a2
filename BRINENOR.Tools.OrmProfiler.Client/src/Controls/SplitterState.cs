namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Defines the state of the splitter
	/// </summary>
	public enum SplitterState
	{
		/// <summary>
		/// The splitter is collapsed
		/// </summary>
		Collapsed,

		/// <summary>
		/// the splitter is Expanding from being collapsed
		/// </summary>
		Expanding,

		/// <summary>
		/// the splitter is completely expanded
		/// </summary>
		Expanded,

		/// <summary>
		/// the splitter is collapsing from being expanded
		/// </summary>
		Collapsing	
	}
}
