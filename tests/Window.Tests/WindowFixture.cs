using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Xunit;
using CoreSettings = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings;

// The forms, PSConnection and the Importer/Exporter singletons belong to one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Window.Tests
{
    /// <summary>
    /// What the window finds on a machine where it runs: the connection to the private MariaDB in HKLM
    /// SOFTWARE\Meldelia\Common (as the login window stores it), settings and program folder of the tests' own, the
    /// import service's remote control served as MobileImportService serves it (TCP 998, UnpackerService, its Importer
    /// running), and 55 devices of the tests' tag, more than the device picker's smallest page. Rows of the tag are
    /// deleted afterwards.
    /// </summary>
    public class WindowFixture : IDisposable
    {
        public readonly string Tag = "WT" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly string Folder;
        readonly TcpChannel channel;
        readonly int lastLog;

        public WindowFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "Window.Tests", Tag);
            Directory.CreateDirectory(Path.Combine(Folder, "Layouts"));
            PSCache.ApplicationPath = Folder;
            PSCache.TraceFileName = Path.Combine(Folder, "Trails", "ApplicationTrace.xml");
            CoreSettings.ApplicationName = "Window.Tests." + Tag;
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle);
            PSConnection.ClearConnection();
            // The stand-in for cmd, which ExportFrm's CMEP file mover runs.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cmd") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            lastLog = IoCFactory.Resolve<IExportLogService>().GetExportLogs().Select(l => l.Id).DefaultIfEmpty(0).Max();

            var transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.StartTransaction();
            IoCFactory.Resolve<IDeviceService>().AddDevices(Enumerable.Range(0, 55).Select(i => new Device { DeviceId = DeviceId(i), Description = "window", DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = DeviceId(i) } }).ToList());
            transaction.GeneralCommit();

            // The port may still be held by a service another test has just stopped.
            for (int i = 0; channel == null; i++)
                try { channel = new TcpChannel(998); }
                catch (SocketException) when (i < 60) { Thread.Sleep(1000); }
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(ImportServiceInterface), "UnpackerService", WellKnownObjectMode.SingleCall);
            Importer.Instance().Start();
        }

        public string DeviceId(int i)
        {
            return Tag + "-" + i.ToString("00");
        }

        /// <summary>The stored schedules of the tests' devices.</summary>
        public List<ExportSchedule> Schedules()
        {
            var service = IoCFactory.Resolve<IExportScheduleService>();
            return service.GetExportSchedules().Select(s => service.GetExportScheduleById(s.CommonTaskId))
                .Where(s => s != null && s.ExportScheduleDevices.Any(d => d.DeviceId.StartsWith(Tag))).ToList();
        }

        public void Dispose()
        {
            Exporter.Instance().Stop();
            Importer.Instance().Stop();
            ChannelServices.UnregisterChannel(channel);
            Schedules().ForEach(IoCFactory.Resolve<IExportScheduleService>().RemoveExportSchedule);
            foreach (string delete in new[] { "LASTREAD", "TOPOLOGY_USER_DEFINED", "TOPOLOGY" }.Select(t => "DELETE FROM " + t + " WHERE NOINS LIKE @tag").Concat(new[] { "DELETE FROM EXPORT_LOG WHERE ID_EXPORT_LOG > @log" }))
            {
                var adapter = new PSDataAdapter();
                adapter.SetCommandText(delete);
                adapter.AddParameterWithValue("tag", Tag + "%");
                adapter.AddParameterWithValue("log", lastLog);
                adapter.ExecuteNonQuery(false);
            }
            try { Directory.Delete(Folder, true); } catch (IOException) { }
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Meldelia", CoreSettings.ApplicationName + ".settings.xml"));
        }
    }

    [CollectionDefinition("Window")]
    public class WindowCollection : ICollectionFixture<WindowFixture>
    {
    }
}
