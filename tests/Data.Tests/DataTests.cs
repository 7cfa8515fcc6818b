/*
 * Integration tests that drive the device, transaction and import-log services against a live
 * database, and check that a connection saved in the registry reads back and opens. Each test
 * instance gets a random tag that prefixes every device id and import-log file name it creates.
 * The constructor stores and selects the connection. Dispose reconnects with the working password,
 * deletes every row whose key starts with the tag, and drops the registry key. Writes that must
 * persist run between StartTransaction and GeneralCommit on the transaction service, which works
 * on the same per-thread PSConnection state the device service uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Microsoft.Win32;
using Xunit;

// PSConnection is static and keeps one connection and transaction per thread: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Data.Tests
{
    /// <summary>
    /// 014/015 through the Oracle stand-in against the private MariaDB (scripts/mariadb.sh start), services
    /// resolved from the IoC container that App.config names. Rows carry a tag of their own and are removed
    /// afterwards, so leftovers of other runs don't matter.
    /// </summary>
    public class DataTests : IDisposable
    {
        const string RegistryPath = @"SOFTWARE\Meldelia\DataTests";
        /// <summary>
        /// Ten hex characters of a new GUID follow the DT prefix. Dispose adds % to the tag in its
        /// LIKE patterns, so suffixed ids such as tag + "-1" are matched as well.
        /// </summary>
        readonly string tag = "DT" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly IDeviceService devices = IoCFactory.Resolve<IDeviceService>();
        readonly ITransactionService transaction = IoCFactory.Resolve<ITransactionService>();

        /// <summary>
        /// Every test starts with the good password stored and the cached connection cleared, so a
        /// theory case that stored a wrong password can't leak into the next test.
        /// </summary>
        public DataTests() { Connect("prime"); }

        /// <summary>Closes what a test left open (an open transaction rolls back) and removes its rows and key.</summary>
        public void Dispose()
        {
            // Reconnects with the working password before deleting, because the wrong-password
            // theory case leaves a connection that can't open.
            Connect("prime");
            foreach (string table in new[] { "CONFIG", "READING_DETAIL", "LASTREAD", "TOPOLOGY_USER_DEFINED", "TOPOLOGY", "IMPORT_LOG" })
            {
                var adapter = new PSDataAdapter();
                // IMPORT_LOG rows are found by FILE_NAME and the other tables by NOINS; both
                // columns hold values that start with the tag.
                adapter.SetCommandText("DELETE FROM " + table + " WHERE " + (table == "IMPORT_LOG" ? "FILE_NAME" : "NOINS") + " LIKE @tag");
                adapter.AddParameterWithValue("tag", tag + "%");
                adapter.ExecuteNonQuery(false);
            }
            // The false argument makes the call return quietly when the key is already gone
            // instead of throwing.
            Registry.LocalMachine.DeleteSubKeyTree(RegistryPath, false);
        }

        /// <summary>Stores the connection to the MariaDB as the login window does, under the test's own key.</summary>
        static void Connect(string password)
        {
            // Stores data source, catalog, user, password and provider under the test's own key,
            // then clears PSConnection. The connection test below shows PSConnection reports
            // exactly these values afterwards.
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", password, PSProvider.Oracle, RegistryPath);
            PSConnection.ClearConnection();
        }

        static string Current() { return string.Join("|", PSConnection.DataSource, PSConnection.InitialCatalog, PSConnection.UserID, PSConnection.Password, PSConnection.Provider); }

        Device NewDevice(string suffix, string description = "meter")
        {
            // The user-defined fields carry the same tagged id as the device, so both rows fall
            // under the cleanup in Dispose.
            return new Device { DeviceId = tag + suffix, Description = description, DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = tag + suffix } };
        }

        [Theory]
        [InlineData("prime", true)]
        [InlineData("wrong", false)]
        public void Connection_saved_in_the_registry_is_read_back_and_opens_only_with_its_password(string password, bool opens)
        {
            string expected = "127.0.0.1:3307/PRIME|PRIME|prime|" + password + "|Oracle";
            Connect(password);
            Assert.Equal(expected, Current());
            // The stored password value must differ from the text that was passed in, so the
            // registry doesn't hold it as typed.
            Assert.NotEqual(password, Registry.LocalMachine.OpenSubKey(RegistryPath).GetValue("password"));

            // Blanks two properties so that matching the expected string afterwards proves they
            // were restored from the registry, not left over.
            PSConnection.DataSource = PSConnection.Password = null;
            Assert.True(DataSettings.SetConnectionFromRegistry(RegistryPath));
            Assert.Equal(expected, Current());
            // Both cases read back the same settings; only the right password yields a connection
            // that opens.
            Assert.Equal(opens, PSConnection.TestConnection());
        }

        [Fact]
        public void Device_service_adds_modifies_reads_and_removes_a_device_with_its_variables()
        {
            Device device = NewDevice("-1");
            device.DeviceVariables.Add(new DeviceVariable { VarType = "M", IdVar = "kWh del", Channel = 1, Ke = 1 });
            device.DeviceVariables.Add(new DeviceVariable { VarType = "R", IdVar = "kWh total", Ke = 1 });
            transaction.StartTransaction();
            devices.AddDevice(device);
            // The commit makes the device and both variables visible to the reads that follow.
            transaction.GeneralCommit();

            Device read = devices.GetDeviceWithVariables(device.DeviceId);
            Assert.Equal("meter", read.Description);
            // The register variable was added without a Channel but reads back as 1001, while the
            // measured one keeps channel 1. Ordinal sorting puts the M entry before the R entry.
            Assert.Equal(new[] { "M kWh del 1", "R kWh total 1001" }, read.DeviceVariables.Select(v => v.VarType + " " + v.IdVar + " " + v.Channel).OrderBy(s => s));

            read.Description = "meter 2";
            read.DeviceVariables.Single(v => v.VarType == "R").Description = "total energy";
            transaction.StartTransaction();
            devices.ModifyDevice(read);
            transaction.GeneralCommit();
            read = devices.GetDeviceWithVariables(device.DeviceId);
            Assert.Equal("meter 2", read.Description);
            Assert.Equal("total energy", read.DeviceVariables.Single(v => v.VarType == "R").Description);

            // RemoveDevice runs with no transaction started, and DeviceExists then finds no row.
            devices.RemoveDevice(read);
            Assert.False(devices.DeviceExists(device.DeviceId));
        }

        [Fact]
        public void A_device_added_in_a_rolled_back_transaction_is_gone()
        {
            Device device = NewDevice("-1");
            transaction.StartTransaction();
            devices.AddDevice(device);
            // Inside the open transaction the new row is already visible to DeviceExists.
            Assert.True(devices.DeviceExists(device.DeviceId));
            // The rollback discards the insert, so the same check now fails.
            transaction.GeneralRollBack();
            Assert.False(devices.DeviceExists(device.DeviceId));
        }

        [Fact]
        public void A_connection_test_inside_a_transaction_keeps_the_rows_added_before_it()
        {
            Device device = NewDevice("-1");
            transaction.StartTransaction();
            devices.AddDevice(device);
            // TestConnection runs while the transaction is still open. The commit after it must
            // still find the device, so the connection test has to leave the open transaction
            // intact.
            Assert.True(PSConnection.TestConnection());
            transaction.GeneralCommit();
            Assert.True(devices.DeviceExists(device.DeviceId));
        }

        [Fact]
        public void CleanImportLog_deletes_only_the_logs_older_than_the_days_kept()
        {
            var logs = IoCFactory.Resolve<IImportLogService>();
            foreach (int days in new[] { 40, 20 })
                logs.AddImportLog(new ImportLog { FileName = tag + "-" + days, FileType = "STANDARD", ImportDate = DateTime.Now.AddDays(-days), StartDate = DateTime.Now, EndDate = DateTime.Now, Status = true, Message = "" });

            // With 30 days kept, the 40-day log goes and the 20-day log stays.
            logs.CleanImportLog(30);
            // Reading from 50 days back would return both logs if both remained. The tag prefix
            // filters out logs left by other runs.
            Assert.Equal(new[] { tag + "-20" }, logs.GetImportLogs(DateTime.Now.AddDays(-50)).Select(l => l.FileName).Where(f => f.StartsWith(tag)));
        }

        [Fact]
        public void GetDeviceByField_pages_the_matching_devices_with_ROWNUM()
        {
            var added = new[] { "-1", "-2", "-3" }.Select(s => NewDevice(s, "pg " + tag)).ToList();
            transaction.StartTransaction();
            Assert.True(devices.AddDevices(added));
            transaction.GeneralCommit();

            // Page 1 and page 2 of size 2 over the three devices whose description contains the
            // tag: three rows give pages of 2 and 1.
            List<Device> first = devices.GetDeviceByField("Description", "", tag, 1, 2), second = devices.GetDeviceByField("Description", "", tag, 2, 2);
            Assert.Equal(new[] { 2, 1 }, new[] { first.Count, second.Count });
            // The two pages together hold every added id exactly once, compared after sorting.
            Assert.Equal(added.Select(d => d.DeviceId), first.Concat(second).Select(d => d.DeviceId).OrderBy(id => id));
            Assert.Equal(3, devices.GetDeviceCountByField("Description", tag));
        }
    }
}
