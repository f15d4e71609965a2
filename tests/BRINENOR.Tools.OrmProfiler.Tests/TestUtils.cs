using System;
using System.Diagnostics;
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

		/// <summary>
		/// Gets the folder the solution's programs are built to (bin/ at the root).
		/// </summary>
		internal static string GetProgramsFolder()
		{
			var folder = Path.GetDirectoryName(new Uri(typeof(TestUtils).Assembly.CodeBase).LocalPath);
			while(!File.Exists(Path.Combine(folder, "OrmProfiler.sln")))
			{
				folder = Path.GetDirectoryName(folder);
			}
			return Path.Combine(folder, "bin");
		}

		/// <summary>
		/// Runs the program of the programs folder under Mono, from that folder, with no input, and returns what it printed.
		/// The output goes through a file: a process the program starts in the background keeps what it inherited open.
		/// </summary>
		internal static string RunProgram(string program, string arguments)
		{
			var outputFile = Path.Combine(CreateTempFolder(), "output.txt");
			var startInfo = new ProcessStartInfo("sh", string.Format("-c \"mono {0} {1} > '{2}' 2>&1 < /dev/null\"", program, arguments, outputFile))
							{
								WorkingDirectory = GetProgramsFolder(),
								UseShellExecute = false
							};
			using(var process = Process.Start(startInfo))
			{
				process.WaitForExit();
			}
			return File.ReadAllText(outputFile);
		}
	}


	/// <summary>
	/// A serializable type that no message or snapshot holds; notes when an instance of it has been deserialized.
	/// </summary>
	[Serializable]
	internal class DeserializationProbe : System.Runtime.Serialization.IDeserializationCallback
	{
		internal static bool Deserialized;

		public void OnDeserialization(object sender)
		{
			Deserialized = true;
		}
	}
}
