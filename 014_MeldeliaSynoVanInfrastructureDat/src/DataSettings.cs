/*
 * Loads and saves PSConnection's settings in a local-machine registry key, encrypting the password
 * with Crypto on save and decrypting it on load; saving ends by reloading the stored values.
 */
using System.Data.Common;
using Microsoft.Win32;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using System.Data.SqlClient;
using System.Data;

namespace Meldelia.SynoVan.Infrastructure.Data.Core
{
    /// <summary>
    /// Clase de utilidad para manejar la conexión a los datos.
    /// </summary>
    public static class DataSettings
    {
        public static bool SetConnectionFromRegistry(string path = "")
        {
            if (string.IsNullOrEmpty(path))
                path = @"SOFTWARE\Meldelia\Common";
            // CreateSubKey opens or creates the key, so an absent key yields default values
            // instead of a null key.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(path);
            PSConnection.DataSource = rk.GetValue("datasource", "Empty").ToString();
            // A missing datasource value returns false before any other PSConnection property is
            // overwritten.
            if (PSConnection.DataSource.Equals("Empty"))
                return false;
            PSConnection.InitialCatalog = rk.GetValue("initialCatalog", "initialCatalog").ToString();
            PSConnection.UserID = rk.GetValue("user", "user").ToString();
            PSConnection.Password = rk.GetValue("password", "password").ToString();
            Crypto crypt = new Crypto();
            PSConnection.Password=crypt.Decrypt(PSConnection.Password);
            // Prov holds the enum name written on save, such as Sql; Enum.Parse also accepts 0 or
            // 1.
            PSConnection.Provider = (PSProvider)Enum.Parse(typeof(PSProvider), rk.GetValue("Prov", "Prov").ToString());
            return true;
        }

        public static void SaveConnectionToRegistry(string Datasource, string initialCatalog, string user, string password, PSProvider provider, string path = "")
        {
            if (string.IsNullOrEmpty(path))
                path = @"SOFTWARE\Meldelia\Common";
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(path);
            Crypto crypt = new Crypto();
            string encPassword = crypt.Encrypt(password);
            rk.SetValue("datasource", Datasource);
            rk.SetValue("initialCatalog", initialCatalog);
            rk.SetValue("user", user);
            rk.SetValue("password", encPassword);
            rk.SetValue("Prov", provider.ToString());
            // PSConnection rebuilds ConnectionString only when it is empty, so new values apply
            // after PSConnection.ClearConnection.
            SetConnectionFromRegistry(path);
        }

    }
}
