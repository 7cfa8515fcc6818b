/*
 * Hands the single service to the service control manager; ServiceBase.Run blocks until the
 * service stops, so the manager must start this process.
 */
using System.ServiceProcess;

namespace MobileImportService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new PrimeMobileImportService() 
			};
            ServiceBase.Run(ServicesToRun);
            
        }
    }
}
