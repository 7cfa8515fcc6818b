using System;
using System.IO;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Microsoft.Win32;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// A mobile export (Devices/Device) in the folder named by HKLM SOFTWARE\Synovan\Path + \Import, read by
    /// MobileImporter through its style sheet Mobile\MappingMapToIEDTOs.xslt and saved by ImportedDataSaver. The
    /// Importer starts MobileFolderChecker only when that key exists, so the test sets it and restarts the Importer.
    /// </summary>
    [Collection("Importer")]
    public class MobileImportTests : IDisposable
    {
        const string Key = @"SOFTWARE\Synovan";
        readonly string tag = ImportedRows.NewTag("MOB");
        readonly string folder;
        readonly object path;

        public MobileImportTests(ImporterFixture importer)
        {
            folder = importer.Folder("Mobile");
            // The style sheet sits in Mobile\ two folders up from the importer's assembly, where the build puts it
            // (bin/Mobile), unless the runner shadow-copies the assembly elsewhere.
            string sheet = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(MobileImporter).Assembly.GetModules()[0].FullyQualifiedName)), "Mobile", "MappingMapToIEDTOs.xslt");
            if (!File.Exists(sheet))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sheet));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Mobile", "MappingMapToIEDTOs.xslt"), sheet);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
            {
                path = key.GetValue("Path");
                key.SetValue("Path", folder);
            }
            Importer.Instance().Stop();
            Importer.Instance().Start();
            RestoreKey();
        }

        public void Dispose() { ImportedRows.Clean(tag); }

        /// <summary>The checker read the path when it was made; the key goes back as it was.</summary>
        void RestoreKey()
        {
            if (path == null)
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            else
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                    key.SetValue("Path", path);
        }

        string Drop(string content)
        {
            string import = Path.Combine(folder, "Import");
            return ImportedRows.DropAndWait(import, tag + ".xml", content, Path.Combine(import, "Success"), Path.Combine(import, "Unsuccess"));
        }

        [Fact]
        public void Mobile_devices_are_saved_but_those_of_an_unsupported_type()
        {
            Assert.Equal("Success", Drop(string.Format("<Devices><Device Id=\"{0}A\" Type=\"A3\" Serial=\"S1\" Description=\"Kitchen\" Client=\"{0}C\" />" +
                "<Device Id=\"{0}B\" Type=\"EMRX6D_G3PLCMETER\" Serial=\"S2\" Description=\"Garage\" Client=\"{0}C\" /></Devices>", tag)));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag AND SERIALNO = 'S1' AND DESCRIPTION = 'Kitchen' AND IDCLIENT = '" + tag + "C'", tag + "A", false));
            Assert.Equal(0, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag", tag + "B", false));
        }

        [Fact]
        public void Mobile_file_that_is_not_well_formed_goes_to_Unsuccess()
        {
            Assert.Equal("UnSuccess", Drop("<Devices><Device"));
        }
    }
}
