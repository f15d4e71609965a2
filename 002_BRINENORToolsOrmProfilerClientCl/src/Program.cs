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
            // Block until the operator types exit, in any letter case.
            while(System.Console.ReadLine().ToLowerInvariant()!="exit")
            {
            }
            // Close only an opened host; other states are left as they are.
            if(sh.State == CommunicationState.Opened)
            {
                sh.Close();
            }
        }
    }
}
