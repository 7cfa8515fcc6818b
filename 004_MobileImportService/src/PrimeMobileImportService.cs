/*
 * Hosts the import and export engines as a Windows service and exposes a remoting endpoint for
 * clients. On start it points tracing, globalization and the database connection at the install
 * folder and a registry key. It then starts the Importer and Exporter singletons, and only after
 * that opens the TCP remoting channel. On stop it stops both singletons.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System.Runtime.Remoting.Channels.Tcp;
using System.Configuration.Install;
using System.ComponentModel;
using Meldelia.SynoVan.Application.ImportExport.Main;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;

namespace MobileImportService
{
    public class PrimeMobileImportService : ServiceBase
    {
        private System.ComponentModel.IContainer components;

        public PrimeMobileImportService()
        {
            // Trace.Listeners is process-wide, so adding the listener here, before OnStart runs,
            // routes every later Trace.WriteLine in this process to it, including the path and
            // database lines below.
            TraceListener listener = new PSEventListener(EventLogEntryType.Information, "PrimeMobileImport Service");
            Trace.Listeners.Add(listener);
            InitializeComponent();
        }
 
        protected override void OnStart(string[] args)
        {
            StartService(args);
        }

        private void StartService(string[] args)
        {
            // Only the first start parameter is checked, and the match is case-sensitive; an empty
            // args array has length 0 and skips the check, so a normal start never launches the
            // debugger.
            if (args.GetLength(0) > 0 && args[0].Equals("DEBUG"))
            {
                Debugger.Launch();
            }

            //Setup Cache for Applicationpath
            string applicationPath = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            // The module path is the executable's full path; for example,
            // C:\Svc\MobileImportService.exe gives C:\Svc, and the trace file becomes
            // C:\Svc\Trails\MobileImportServiceTrace.xml.
            string path = System.IO.Path.GetDirectoryName(applicationPath);
            Trace.WriteLine("Application Path = " + path);
            // This must be assigned before the Language.Path line below, which builds the
            // Resources folder from PSCache.ApplicationPath rather than from path.
            PSCache.ApplicationPath = path;
            Settings.ApplicationName = "ImportExport.exe";
            PSCache.TraceFileName = string.Format("{0}\\Trails\\{1}", path, "MobileImportServiceTrace.xml");

            //Setup Cache for Globalization
            Language.Path = string.Format("{0}\\Resources", PSCache.ApplicationPath);
            Localization.ApplyLanguage(System.Threading.Thread.CurrentThread);

            //Setup Connection String
            DataSettings.SetConnectionFromRegistry(@"SOFTWARE\Meldelia\Synovan");
            Trace.WriteLine(string.Format("DBServer: {0}  DB: {1}", PSConnection.DataSource, PSConnection.InitialCatalog));

            //Start Import Logic and Remoting
            Importer.Instance().Start();
            Exporter.Instance().Start();
            // The remoting channel opens only after both engines have been started, so no remote
            // call is accepted before they run.
            InitializeService();
        }

        protected override void OnStop()
        {
            Importer.Instance().Stop();
            Exporter.Instance().Stop();
        }

        private void InitializeService()
        {
            // Listens on TCP port 998. The SingleCall registration creates a new
            // ImportServiceInterface object for every call, so its instance fields do not survive
            // between calls. Clients reach it at the URI UnpackerService on this port.
            TcpChannel channel = new TcpChannel(998);
            ChannelServices.RegisterChannel(channel, false);
            Type type = typeof(ImportServiceInterface);
            RemotingConfiguration.RegisterWellKnownServiceType(type, "UnpackerService", WellKnownObjectMode.SingleCall);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is always created in InitializeComponent, so it is non-null for any
            // constructed service; disposing is false on finalizer calls, when managed objects
            // must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
               
        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        #endregion
    }
}
