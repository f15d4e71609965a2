using System;
using System.Diagnostics;
using System.IO;
namespace BRINENOR.Tools.OrmProfiler.Client.Cli
{
	/// <summary>
	/// Used to control profiling by a background process.
	/// </summary>
	public static class ProcessAdapter
	{
        /// <summary>
        /// Starts the service executable which is the background process containing the
        /// profiler.
        /// </summary>
		public static bool StartServiceProcess()
		{
            // Reusing a running instance keeps a second service process from starting.
            if (FindServiceProcess() != null)
            {
                // service already running so exit
                return true;
            }

            var psi = new ProcessStartInfo();
            // Shell execute resolves the bare file name the same way the shell would; a failed
            // launch only prints the message and returns false.
            psi.UseShellExecute = true;
            psi.ErrorDialog = false;
            psi.CreateNoWindow = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = "CliOrmProfilerService.exe";
            try
            {
                Process.Start(psi);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
		}
        public static void KillServiceProcess()
        {
            try
            {
                Process serviceProcess = FindServiceProcess();
                if (serviceProcess != null)
                {
                    // service already running so kill it
                    serviceProcess.Kill();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }            
        }
        /// <summary>
        /// Matches on process name, so the first process with this name is returned,
        /// whichever one started it.
        /// </summary>
        private static Process FindServiceProcess()
        {
            foreach (var p in Process.GetProcesses("."))
            {
                if (p.ProcessName == "CliOrmProfilerService" || IsServiceProcessRunByMono(p))
                {
                    return p;
                }
            }
            return null;
        }
        /// <summary>
        /// Under Mono every managed process is named after the runtime (mono-sgen), so the service
        /// is recognized by the program named on its command line.
        /// </summary>
        private static bool IsServiceProcessRunByMono(Process p)
        {
            try
            {
                return p.ProcessName.StartsWith("mono") &&
                       File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("CliOrmProfilerService.exe");
            }
            catch (IOException)
            {
                return false;
            }
        }
	}
}
