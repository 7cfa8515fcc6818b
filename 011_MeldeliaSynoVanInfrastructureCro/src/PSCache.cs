using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core
{
    /// <summary>
    /// Values shared by the whole process: the program's folder and trace file, set at start, and the
    /// import options read from the system settings.
    /// </summary>
    public static class PSCache
    {
        /// <summary>Oracle error numbers that mean the connection to the server was lost.</summary>
        public static List<int> errorConnectionOra = new List<int> { 3113, 3114, 3135, 12170, 12514, 12541, 12543, 12560, 12571 };

        /// <summary>Text of the SQL Server error raised when the server can't be reached.</summary>
        public static string errorConnectionSql = "A network-related or instance-specific error";

        private static string applicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        public static string ApplicationPath
        {
            get { return applicationPath; }
            set { applicationPath = value; }
        }

        public static string TraceFileName { get; set; }

        public static bool UseBulkInserts { get; set; }

        public static bool EnableSocketValidation { get; set; }

        public static int DaysBefore { get; set; }

        public static DateTime RegEventLowerDate { get; set; }
    }
}
