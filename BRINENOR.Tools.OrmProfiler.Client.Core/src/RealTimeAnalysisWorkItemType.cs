namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Indicates the type of workitem used for dispatching realtime analysis messages on the asynch thread
	/// </summary>
	internal enum RealTimeAnalysisWorkItemType
	{
		/// <summary>
		/// AddElement is for new elements, ReflectChangedElement for changes to known ones.
		/// </summary>
		AddElement,
		ReflectChangedElement
	}
}
