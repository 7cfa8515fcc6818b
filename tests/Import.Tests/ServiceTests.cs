/*
 * Runs MobileImportService.exe under mono-service in the foreground, with its database connection
 * written to the registry key first. It then polls a remoting proxy until IsRunning answers and
 * sends SIGTERM. Finally it checks that the process ends, its lock file is gone and the trace
 * records a stop after the last start. The registry key is removed afterwards only when this test
 * created it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Microsoft.Win32;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// MobileImportService.exe (copied beside the tests) run by mono-service as it runs for real:
    /// connection from HKLM SOFTWARE\Meldelia\Synovan, Importer started, ImportServiceInterface served
    /// over remoting on TCP 998 (the code's fixed port) as UnpackerService; SIGTERM stops it.
    /// </summary>
    [Collection("Importer")]
    public class ServiceTests
    {
        const string ServiceKey = @"SOFTWARE\Meldelia\Synovan";

        [Fact]
        public void Mono_service_starts_the_Importer_serves_UnpackerService_on_998_and_stops_it_on_SIGTERM()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string lockFile = Path.Combine(Path.GetTempPath(), "MobileImportService-" + Guid.NewGuid().ToString("N") + ".lock");
            // Checked before SaveConnectionToRegistry creates the key, so the finally block
            // deletes only a key that did not exist before the test.
            bool keyCreated = Registry.LocalMachine.OpenSubKey(ServiceKey) == null;
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle, ServiceKey);
            DataSettings.SetConnectionFromRegistry(ImporterFixture.RegistryPath);
            // RegisterChannel throws when a channel of the same name is already registered, as it
            // is once an earlier test in the process has registered one.
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);

            var start = new ProcessStartInfo("mono-service", string.Format("--no-daemon -d:{0} -l:{1} MobileImportService.exe", folder, lockFile)) { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process service = Process.Start(start))
            try
            {
                var proxy = (IImportServiceInterface)Activator.GetObject(typeof(IImportServiceInterface), "tcp://127.0.0.1:998/UnpackerService");
                bool? running = null;
                // Up to 120 tries 500 ms apart, about a minute. The loop also stops when the
                // service exits, leaving running null so that Assert.True fails.
                for (int i = 0; i < 120 && running == null && !service.HasExited; i++)
                {
                    try { running = proxy.IsRunning(); }
                    catch (Exception) { Thread.Sleep(500); }
                }
                Assert.True(running);

                // The signal goes through kill so the service gets SIGTERM as it does at shutdown;
                // Process.Kill would end it without that signal.
                Process.Start("kill", "-TERM " + service.Id).WaitForExit();
                Assert.True(service.WaitForExit(30000));
                Assert.False(File.Exists(lockFile));
                string trail = File.ReadAllText(Path.Combine(folder, "Trails", "StandardTrace.xml"));
                // LastIndexOf compares the latest stop line with the latest start line, so lines
                // from earlier runs in the same trail cannot pass it; a missing stop line gives -1
                // and fails.
                Assert.True(trail.LastIndexOf("Standard folder checker stopped.") > trail.LastIndexOf("Starting Standard folder checker."));
            }
            finally
            {
                // Kills a service left running by a failed assertion, so it does not keep port 998
                // for the next run.
                if (!service.HasExited)
                    service.Kill();
                if (keyCreated)
                    Registry.LocalMachine.DeleteSubKeyTree(ServiceKey, false);
            }
        }
    }
}
