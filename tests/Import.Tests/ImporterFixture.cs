using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Xunit;
using StoredSettings = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings;

// PSConnection keeps one connection per thread and the Importer is one per process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Import.Tests
{
    /// <summary>
    /// The service's Importer in the test process, as the service sets it up: the program folder is a
    /// fresh temporary folder (every import folder under it, ~\&lt;Format&gt;), the settings store is
    /// the tests' own, the database the private MariaDB. Started once for the collection.
    /// </summary>
    public class ImporterFixture : IDisposable
    {
        public const string RegistryPath = @"SOFTWARE\Meldelia\ImportTests";

        public ImporterFixture()
        {
            PSCache.ApplicationPath = Path.Combine(Path.GetTempPath(), "ImportTests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(PSCache.ApplicationPath);
            StoredSettings.ApplicationName = "Import.Tests";
            ImportSettings.StandardPath = new List<string> { "~\\Standard" };
            ImportSettings.SMCPath = new List<string> { "~\\DataExchange" };
            ImportSettings.SPLPath = new List<string> { "~\\SPL" };
            ImportSettings.MeterSyncPath = new List<string> { "~\\MeterSync" };
            ImportSettings.AMRDEFPath = new List<string> { "~\\AMRDEF" };
            ImportSettings.CMSCRFPath = new List<string> { "~\\AMI" };
            ImportSettings.SCADAPath = new List<string> { "~\\SCADA" };
            ImportSettings.OpenwayPath = new List<string> { "~\\Openway" };
            foreach (string format in new[] { "Triacta", "IEE" })
            {
                StoredSettings.SetValue(format + "Path", "~\\" + format);
                StoredSettings.SetValue(format + "SuccessFolder", "~\\" + format + "\\Success");
                StoredSettings.SetValue(format + "UnSuccessFolder", "~\\" + format + "\\UnSuccess");
            }
            ImportSettings.StandardStoreFiles = true;

            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle, RegistryPath);
            PSConnection.ClearConnection();
            var systemSettings = IoCFactory.Resolve<ISystemSettingsService>();
            if (!systemSettings.GetSystemSettings().Exists(s => s.ParameterName == "HOLES INSERTION TYPE"))
                systemSettings.AddSystemSettings(new SystemSetting { ParameterName = "HOLES INSERTION TYPE", Value = "0" });

            Importer.Instance().Start();
        }

        /// <summary>The import folder of a format, e.g. Folder("Standard").</summary>
        public string Folder(string name)
        {
            return Path.Combine(PSCache.ApplicationPath, name);
        }

        public void Dispose()
        {
            Importer.Instance().Stop();
            Thread.Sleep(1000); // a pass already running recreates the folders it lists
            try { Directory.Delete(PSCache.ApplicationPath, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Importer")]
    public class ImporterCollection : ICollectionFixture<ImporterFixture>
    {
    }
}
