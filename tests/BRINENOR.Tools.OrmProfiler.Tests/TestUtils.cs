using System;
using System.IO;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// Helpers shared by the tests.
	/// </summary>
	internal static class TestUtils
	{
		/// <summary>
		/// Creates a new empty folder under the temp folder.
		/// </summary>
		internal static string CreateTempFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), "OrmProfilerTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
