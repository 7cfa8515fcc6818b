using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings
{
    /// <summary>
    /// Key/value store of a program's local settings, kept in an XML file named after ApplicationName
    /// in the machine's common application-data folder, so that two programs that use the same
    /// name (the window and the service) share it. Every read loads the file, so a value written by
    /// one program is seen by the other.
    /// </summary>
    public static class Settings
    {
        private static readonly object sync = new object();
        private static string applicationName;

        public static string ApplicationName
        {
            get
            {
                if (applicationName == null)
                {
                    Assembly entry = Assembly.GetEntryAssembly();
                    applicationName = entry != null ? Path.GetFileName(entry.Location) : AppDomain.CurrentDomain.FriendlyName;
                }
                return applicationName;
            }
            set { applicationName = value; }
        }

        private static string FileName
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Meldelia"),
                    ApplicationName + ".settings.xml");
            }
        }

        /// <summary>Returns the stored value of the key, or defaultValue when it was never set.</summary>
        public static string GetValue(string key, string defaultValue)
        {
            lock (sync)
            {
                XElement setting = Load().Elements("Setting").FirstOrDefault(s => (string)s.Attribute("key") == key);
                return setting == null ? defaultValue : (string)setting.Attribute("value");
            }
        }

        public static void SetValue(string key, string value)
        {
            lock (sync)
            {
                XElement root = Load();
                XElement setting = root.Elements("Setting").FirstOrDefault(s => (string)s.Attribute("key") == key);
                if (setting == null)
                {
                    setting = new XElement("Setting", new XAttribute("key", key));
                    root.Add(setting);
                }
                setting.SetAttributeValue("value", value ?? string.Empty);
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                root.Save(FileName);
            }
        }

        private static XElement Load()
        {
            return File.Exists(FileName) ? XElement.Load(FileName) : new XElement("Settings");
        }
    }
}
