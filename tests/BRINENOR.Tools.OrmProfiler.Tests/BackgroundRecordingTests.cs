using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The recorder without /i: the service process started, called over WCF with both programs' configuration, stopped.
	/// The example program is what the service records; in the interceptor's collection, as both listen on the one pipe.
	/// </summary>
	[Collection("Interceptor")]
	public class BackgroundRecordingTests
	{
		[Fact]
		public void ServiceRecordsUntilStoppedAndEnds()
		{
			var folder = TestUtils.CreateTempFolder();
			// a switch without its value is answered with the usage
			Assert.Contains("Parameters help:", TestUtils.RunProgram("CliOrmProfiler.exe", "/d"));
			Assert.Contains("There's no profiling session running.", TestUtils.RunProgram("CliOrmProfiler.exe", "/s"));
			Assert.Contains("Profiler started.", TestUtils.RunProgram("CliOrmProfiler.exe", "/d:" + folder));
			Assert.Contains("A profiling session is already running.", TestUtils.RunProgram("CliOrmProfiler.exe", "/d:" + folder));

			TestUtils.RunProgram("../examples/AdoNetExample/bin/AdoNetExample.exe", string.Empty);
			Thread.Sleep(500);
			var stopOutput = TestUtils.RunProgram("CliOrmProfiler.exe", "/s");

			Assert.True(stopOutput.Contains("saved succesfully"), stopOutput);
			string error;
			var snapshot = Snapshot.LoadSnapshotFromFile(Directory.GetFiles(folder, "Snapshot_*.opsnapshot").Single(), out error);
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(snapshot.Applications.Single(a => a.ApplicationName == "AdoNetExample"));
			Assert.Equal(7, gatherer.GetAllCommands(true).Count);
			Thread.Sleep(500);
			Assert.DoesNotContain(Process.GetProcesses(), p => p.ProcessName.StartsWith("mono") && CommandLineOf(p).Contains("CliOrmProfilerService.exe"));
		}

		private static string CommandLineOf(Process process)
		{
			try
			{
				return File.ReadAllText("/proc/" + process.Id + "/cmdline");
			}
			catch(IOException)
			{
				return string.Empty;
			}
		}
	}
}
