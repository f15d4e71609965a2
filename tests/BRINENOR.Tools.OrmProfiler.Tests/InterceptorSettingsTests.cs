using System;
using System.Data.Common;
using System.IO;
using BRINENOR.Tools.OrmProfiler.Interceptor;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// InterceptorCore.Initialize in an application domain of its own, with a configuration file of the test's.
	/// </summary>
	public class InterceptorSettingsTests
	{
		[Fact]
		public void DisabledInTheAppSettingsNothingIsIntercepted()
		{
			var result = RunInNewDomain("<appSettings><add key=\"ORMProfilerEnabled\" value=\"false\" /></appSettings>", InitializeAndRun);
			Assert.Equal("False SqliteFactory", result);
		}

		[Fact]
		public void RemoteProfilerServerLeavesTheApplicationUnharmed()
		{
			var result = RunInNewDomain(string.Empty, InitializeForServerAndRun);
			Assert.Equal("True ProfilerDbProviderFactory`1", result);
		}

		/// <summary>
		/// Initializes the interceptor, runs a statement and says whether it was enabled and which factory it got.
		/// </summary>
		private static void InitializeAndRun()
		{
			Run(InterceptorCore.Initialize("Disabled"));
		}

		/// <summary>
		/// As InitializeAndRun, with the messages meant for a profiler on another machine, which Mono can't reach.
		/// </summary>
		private static void InitializeForServerAndRun()
		{
			Run(InterceptorCore.Initialize("Remote", "db1"));
		}

		/// <summary>
		/// Runs a statement on SQLite, flushes, and stores the result for the calling domain.
		/// </summary>
		private static void Run(bool enabled)
		{
			var factory = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
			using(var connection = factory.CreateConnection())
			{
				connection.ConnectionString = "Data Source=:memory:";
				connection.Open();
				var command = connection.CreateCommand();
				command.CommandText = "SELECT 1";
				command.ExecuteScalar();
			}
			InterceptorCore.Flush();
			AppDomain.CurrentDomain.SetData("result", enabled + " " + factory.GetType().Name);
		}

		/// <summary>
		/// Runs the action in a new application domain whose configuration file holds the settings given.
		/// </summary>
		private static string RunInNewDomain(string settings, CrossAppDomainDelegate action)
		{
			var configFile = Path.Combine(TestUtils.CreateTempFolder(), "test.config");
			File.WriteAllText(configFile, "<configuration>" + settings + "</configuration>");
			var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
			var domain = AppDomain.CreateDomain("InterceptorSettingsTests", null, setup);
			try
			{
				domain.DoCallBack(action);
				return (string)domain.GetData("result");
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}
}
