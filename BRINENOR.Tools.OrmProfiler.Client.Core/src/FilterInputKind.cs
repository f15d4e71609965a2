namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// enum containing the kind of analysisfunction input needed
	/// </summary>
	public enum FilterInputKind
	{
		/// <summary>
		/// Unknown is the default value, used when no input kind is set.
		/// </summary>
		Unknown,
		MultipleTextFragments,
		SingleTextFragment,
		MultipleEnumValues,
		SingleEnumValue
	}
}
