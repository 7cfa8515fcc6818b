using System;
using System.IO;
using System.Linq;
using System.Threading;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;

namespace Import.Tests
{
    /// <summary>
    /// What the import tests share: devices set up through the project's own device service, rows
    /// counted and removed by a tag that starts every id of a test, and a file dropped into an
    /// import folder and waited for in the week folder of Success or UnSuccess.
    /// </summary>
    internal static class ImportedRows
    {
        public static string NewTag(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(); }

        public static void AddDevice(string id, string timeZone, params DeviceVariable[] variables)
        {
            var device = new Device { DeviceId = id, Description = id, ClientId = id, TimeZone = timeZone };
            foreach (var variable in variables)
                device.DeviceVariables.Add(variable);
            var transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.StartTransaction();
            IoCFactory.Resolve<IDeviceService>().AddDevice(device);
            transaction.GeneralCommit();
            // The device service writes neither user-defined fields nor the last read. The savers need both:
            // updating a device with no user-defined field set fails (an UPDATE without columns), and load
            // profile is taken from the last read back. So the device gets them as stored devices have them.
            Scalar("INSERT INTO TOPOLOGY_USER_DEFINED (NOINS, USER_DEFINED1) VALUES (@tag, 'test')", id, false);
            Scalar("INSERT INTO LASTREAD (NOINS, DATETIME, LAST_REGISTER_DATETIME, LAST_EVENT_DATETIME) VALUES (@tag, DATE_SUB(NOW(), INTERVAL 10 YEAR), DATE_SUB(NOW(), INTERVAL 10 YEAR), DATE_SUB(NOW(), INTERVAL 10 YEAR))", id, false);
        }

        /// <summary>Runs the SQL with @tag standing for every id that starts with the tag (or for the tag itself).</summary>
        public static object Scalar(string sql, string tag, bool prefix = true)
        {
            var adapter = new PSDataAdapter();
            adapter.SetCommandText(sql);
            adapter.AddParameterWithValue("tag", prefix ? tag + "%" : tag);
            return adapter.ExecuteScalar(false);
        }

        public static int Count(string sql, string tag, bool prefix = true) { return Convert.ToInt32(Scalar(sql, tag, prefix)); }

        /// <summary>Removes every row whose device, socket or client starts with the tag, or whose file name holds it.</summary>
        public static void Clean(string tag)
        {
            foreach (string sql in new[]
            {
                "DELETE FROM LOAD_PROFILE_READING WHERE ID_READING_DETAIL IN (SELECT ID_READING_DETAIL FROM READING_DETAIL WHERE NOINS LIKE @tag)",
                "DELETE FROM READING_DETAIL WHERE NOINS LIKE @tag", "DELETE FROM CONFIG WHERE NOINS LIKE @tag",
                "DELETE FROM READREGS WHERE NOINS LIKE @tag", "DELETE FROM TMP_READINGS_RG WHERE NOINS LIKE @tag",
                "DELETE FROM QUALITY WHERE NOINS LIKE @tag", "DELETE FROM TMP_READINGS_EV WHERE NOINS LIKE @tag",
                "DELETE FROM LASTREAD WHERE NOINS LIKE @tag", "DELETE FROM DEVICE_LASTREAD WHERE NOINS LIKE @tag",
                "DELETE FROM DEVICE_SOCKET_DATES WHERE NOINS LIKE @tag OR IDSOCKET LIKE @tag", "DELETE FROM SOCKETS WHERE IDSOCKET LIKE @tag",
                "DELETE FROM TOPOLOGY_USER_DEFINED WHERE NOINS LIKE @tag", "DELETE FROM TOPOLOGY WHERE NOINS LIKE @tag",
                "DELETE FROM CLIENTS WHERE IDCLIENT LIKE @tag", "DELETE FROM IMPORT_LOG WHERE NOINS LIKE @tag OR FILE_NAME LIKE CONCAT('%', @tag)",
                "DELETE FROM METERSYNC_LOG WHERE NOINS LIKE @tag OR FILE_NAME LIKE CONCAT('%', @tag)",
                "DELETE FROM AUTOMATIC_VALID_SCHEDULE WHERE NOINS LIKE @tag", "DELETE FROM METER_PORTGROUPS_ASSIGNMENT WHERE NOINS LIKE @tag",
                "DELETE FROM AUDIT_CONFIG_DETAIL WHERE ID_AUDIT_CONFIG_MASTER IN (SELECT ID_AUDIT_CONFIG_MASTER FROM AUDIT_CONFIG_MASTER WHERE ACTION_TYPE LIKE CONCAT('%', @tag))",
                "DELETE FROM AUDIT_CONFIG_MASTER WHERE ACTION_TYPE LIKE CONCAT('%', @tag)",
            })
            {
                var adapter = new PSDataAdapter();
                adapter.SetCommandText(sql);
                adapter.AddParameterWithValue("tag", tag + "%");
                adapter.ExecuteNonQuery(false);
            }
        }

        /// <summary>
        /// Writes the file into the import folder (first into a subfolder the checker does not list, so
        /// it never sees it half written) and returns "Success" or "UnSuccess", the folder it was moved to.
        /// </summary>
        public static string DropAndWait(string importFolder, string name, string content, string successFolder, string unSuccessFolder)
        {
            string temp = Path.Combine(importFolder, "staging", name);
            Directory.CreateDirectory(Path.GetDirectoryName(temp));
            File.WriteAllText(temp, content);
            File.Move(temp, Path.Combine(importFolder, name));
            for (int i = 0; i < 600; i++)
            {
                foreach (var folder in new[] { successFolder, unSuccessFolder })
                    if (Directory.Exists(folder) && Directory.GetFiles(folder, name, SearchOption.AllDirectories).Any())
                        return folder == successFolder ? "Success" : "UnSuccess";
                Thread.Sleep(200);
            }
            return null;
        }
    }
}
