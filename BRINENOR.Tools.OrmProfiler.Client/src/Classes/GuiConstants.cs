/*
 * Holds the fixed string and number constants shared by the client's GUI code, including state tag
 * names, a state file name, a list size and two identifier strings.
 */
namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// GUI specific constants
	/// </summary>
	internal static class GuiConstants
	{
		public const string WindowSizeStateTag = "WindowSizeState";
		public const string WindowMaximizedStateTag = "WindowMaximized";
		public const string RecentFilesListTag = "RecentFiles";
		public const string WindowLocationTag = "WindowLocation";
		public const string GuiState1Filename = "guistate1.xml";
		public const int NumberOfProjectsInMRUList = 20;
		/// <summary>
		/// A const field can't hold a Guid value, so these identifiers are stored as strings.
		/// </summary>
		public const string HomeInstanceID = "FE81ECA8-1268-4bf5-8587-930DF7847041";
		public const string RealTimeViewerID = "3208632C-1D6E-4CA7-BCA8-317D810D6F22";
	}
}
