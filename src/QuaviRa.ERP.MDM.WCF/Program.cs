using System;
using System.ServiceModel;

namespace QuaviRa.ERP.MDM.WCF
{
    /// <summary>
    /// Hosts the MDM referential service, configured from App.config, until Enter or end of input
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var host = new ServiceHost(typeof(MDMReferentialService));
            host.Open();
            foreach (var endpoint in host.Description.Endpoints)
            {
                Console.WriteLine("MDMReferentialService listening on " + endpoint.Address);
            }
            Console.ReadLine();
            host.Close();
            // Ends the process with code 0 even if other foreground threads are still running
            // after Close.
            Environment.Exit(0);
        }
    }
}
