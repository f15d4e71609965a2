namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// enum containing the kind of analysisfunction input needed when querying the user for it
	/// </summary>
	public enum AnalysisFunctionInputKind
	{
		/// <summary>
		/// None means no user input is needed; Unknown is the default value.
		/// </summary>
		Unknown,
		DoubleTypedValue,
		Int32TypedValue,
		None
	}
}
