using System;
using System.IO;
using BRINENOR.Tools.OrmProfiler.Client.Cli.Shared;
namespace BRINENOR.Tools.OrmProfiler.Client.Cli
{
	/// <summary>
	/// Entry point: parses switches, then profiles in-process when /i is given or drives the
	/// background service otherwise.
	/// </summary>
	public class Program
	{
		const string _version = "1.1";
		const string _build = "20120601";
		const string _copyright = "(c)2012 Northwind Software bv.";
		static string _destinationFolder;
		static string _settingsFile;
		static int _stopPeriod;
		static bool _stopCommand;
		static bool _interactive;
		static void Main(string[] args)
		{
			System.Console.WriteLine("\nOrmProfiler command-line snapshot recorder v{0}.{1}\n{2}\n", _version, _build, _copyright);
			if(!SetParameters(args))
			{
				Utils.DisplayUsage();
				return;
			}
			if (!_interactive)
				UseBackgroundService();
			else
				UseSelfService();
		}
		static void UseSelfService()
		{
			var profiler = new CliCore();
			StartProfiler(() =>
			{
				string errorMsg;

				if (!profiler.Start(_settingsFile, _destinationFolder, _stopPeriod, out errorMsg))
				{
					Console.WriteLine(errorMsg);
					return false;
				}
				return true;
			});
            if (_stopPeriod == -1)
            {
	
            Console.WriteLine("Type 'stop'<enter> (without the quotes) to stop profiling");
            
            }
            // Blocks until "stop" is typed, in any letter case; every other line entered is
            // ignored, even when a timed stop was set. Without input left, a timed stop is waited
            // for, else the end of the input stops.
            string line;
            do
            {
                line = Console.ReadLine();
                if (line == null && _stopPeriod != -1)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            } while ((line ?? "stop").ToLowerInvariant() != "stop");
			StopProfiler(() =>
			{
				string errorMsg;
				profiler.Stop(out errorMsg);
                Console.WriteLine(errorMsg);
				return true;
			});
		}
		/// <summary>
		/// With /s this only stops the service; without it, it launches the service process before
		/// sending the start request over the channel.
		/// </summary>
		static void UseBackgroundService()
		{
			if (_stopCommand)
				StopProfiler(() =>
				{
					if (WCFAdapter.StopProfiling())
					{
						// The service process is killed only after the stop call returned, so the
						// session gets a chance to finish before the process ends.
						ProcessAdapter.KillServiceProcess();
						return true;
					}
					return false;
				});
			else
				StartProfiler(() =>
					ProcessAdapter.StartServiceProcess() &&
					WCFAdapter.StartProfiling(_settingsFile, _destinationFolder, _stopPeriod)
				);
		}
		/// <summary>
		/// Wrapper method to display cli information about stopping profiler events.
		/// Passing a function lets this method wrap the stopping according to the
		/// method used: WCF or self-service
		/// </summary>
		/// <param name="stopFunc">Function called to stop the profiling method. If this
		/// method returns true, the profiler is assumed to have stopped successfully</param>
		static void StopProfiler(Func<bool> stopFunc)
		{
			System.Console.WriteLine("Stopping Profiler...");
			if (stopFunc())
				System.Console.WriteLine("Profiler Stopped.");

		}
		/// <summary>
		/// Wrapper method to display cli information about starting profiler events.
		/// Passing a function lets this method wrap the starting according to the
		/// method used: WCF or self-service
		/// </summary>
		/// <param name="startFunc">Function called to start the profiling method. If this
		/// method returns true, the profiler is assumed to have started successfully</param>
		static void StartProfiler(Func<bool> startFunc)
		{
			Console.WriteLine("Starting Profiler...");
			if (startFunc())
				Console.WriteLine("Profiler started.");
		}
		/// <summary>
		/// Sets parameters and returns a boolean denoting whether the parameter
		/// values are correctly set.
		/// </summary>
		static bool SetParameters(string[] args)
		{
			if (args.Length == 0)
				return false;
			// Minus one means no timed stop; the prompt to type "stop" is shown only in this case.
			_stopPeriod = -1;  //run indefinitely, not a valid period specified yet

			_destinationFolder = Directory.GetCurrentDirectory();  //default
			foreach (var arg in args)
			{
				// The first two characters pick the switch, so "/d:C:\out" selects "/d" and the
				// value starts after the colon at index 3.
				var sw = arg.Length >= 2 ? arg.Substring(0, 2) : arg;
				// A bare "/s" ends parsing at once, so switches after it are never read and
				// earlier ones have no effect on the stop.
				if (arg == "/s")
				{
					_stopCommand = true;
					return true;
				}
				if (sw != "/i" && arg.Length < 3)
					return false;
				switch (sw)
				{
					case "/i":
						_interactive = true;
						break;
					case "/d":
						_destinationFolder = arg.Substring(3).Trim();
						break;
					case "/f":
						_settingsFile = arg.Substring(3).Trim();
						break;
					case "/t":
						_stopPeriod = Utils.GetStopTimeInMilliSeconds(arg.Substring(3).Trim());
						break;
					case "/g":
						// The sample file is written while parsing, before any profiling starts,
						// and parsing then continues with the next switch.
						SnapshotManager.GenerateSampleFilteringSettingsFile(arg.Substring(3).Trim());
						break;
					// Any unknown switch makes the whole call fail, which leads to the usage text.
					default:
						return false;
				}
			}
			return true;
		}
	}
}
