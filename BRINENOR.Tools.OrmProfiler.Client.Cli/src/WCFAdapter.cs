/*
 * Sends start and stop requests to the background profiler service over WCF, through the endpoint
 * configured as CliOrmProfilerService. Each method builds its own channel factory and calls one
 * operation. It writes errors to the console instead of throwing, and returns whether the call
 * went through.
 */
using System;
using System.ServiceModel;
using BRINENOR.Tools.OrmProfiler.Client.Cli.Shared;
namespace BRINENOR.Tools.OrmProfiler.Client.Cli
{
    public static class WCFAdapter
    {
        /// <summary>
        /// Use when profiling in the background.  
        /// </summary>
        public static bool StartProfiling(string settingsFile, string destinationFolder, int stopPeriod)
        {
            try
            {
                // The name selects an endpoint from the application's configuration, not a
                // process.
                ChannelFactory<IContract> factory = new ChannelFactory<IContract>("CliOrmProfilerService");
                var proxy = factory.CreateChannel();
                string errorMsg;
                bool started;
                // A service process that was just started may not listen yet: try again for a while.
                for (int attempt = 1; ; attempt++)
                {
                    try
                    {
                        started = proxy.Start(settingsFile, destinationFolder, stopPeriod, out errorMsg);
                        break;
                    }
                    catch (EndpointNotFoundException) when (attempt < 50)
                    {
                        // Attempts 1 to 49 land here, so the wait lasts about 49 × 200 ms ≈ 9.8 s;
                        // the 50th failure falls to the outer catch and returns false.
                        System.Threading.Thread.Sleep(200);
                        // A fresh channel replaces the one whose call failed.
                        proxy = factory.CreateChannel();
                    }
                }
                factory.Close();
                if (started)
                {
                    return true;
                }
                else
                {
                    Console.WriteLine(errorMsg);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
            return false;
        }
        public static bool StopProfiling()
        {
            try
            {
                var factory = new ChannelFactory<IContract>("CliOrmProfilerService");
                var proxy = factory.CreateChannel();
                string errorMsg;
                proxy.Stop(out errorMsg);
                Console.WriteLine(errorMsg);
                factory.Close();
                // Returns true once the call completes, whatever errorMsg says; the caller then
                // kills the service process.
                return true;
            }
            catch (EndpointNotFoundException)
            {
                // Returning false here keeps the caller from killing any service process.
                Console.WriteLine("There's no profiling session running.");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
            return false;
        }
    }
}
