using System.ServiceModel;
using BRINENOR.Tools.OrmProfiler.Client.Cli.Shared;
namespace BRINENOR.Tools.OrmProfiler.Client.Cli.Service
{
    class Program
    {
        static void Main(string[] args)
        {
            // Every call is served by this single CliCore instance.
            var sh = new ServiceHost(new CliCore());
            if(sh.State != CommunicationState.Opened && sh.State != CommunicationState.Opening)
            {
                sh.Open();
            }
            // Block until the operator types exit, in any letter case. Without a console to read
            // from (started in the background), block until the process is ended.
            string line;
            while((line = System.Console.ReadLine()) == null || line.ToLowerInvariant()!="exit")
            {
                if(line == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
            }
            // Close only an opened host; other states are left as they are.
            if(sh.State == CommunicationState.Opened)
            {
                sh.Close();
            }
        }
    }
}
