using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Meldelia.SynoVan.Application.ImportExport.Core;

namespace ImportExport.Net.Helpers
{
    /// <summary>
    /// The import service of this machine (MobileImportService serves it over remoting on TCP 998 as
    /// UnpackerService). The proxy connects on its first call; a call fails while the service is not running.
    /// </summary>
    public static class Session
    {
        private static IImportServiceInterface importService;

        public static IImportServiceInterface ImportService
        {
            get
            {
                if (importService == null)
                {
                    if (ChannelServices.GetChannel("tcp") == null)
                        ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                    importService = (IImportServiceInterface)Activator.GetObject(typeof(IImportServiceInterface), "tcp://localhost:998/UnpackerService");
                }
                return importService;
            }
        }
    }
}
