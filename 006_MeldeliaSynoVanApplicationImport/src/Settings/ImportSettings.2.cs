/*
 * Exposes the import module's configuration as static properties that read and write text through
 * Settings.GetValue and Settings.SetValue, passing a default for each key. Getters convert the
 * stored text. Booleans are either parsed or compared exactly with "True", and integers go through
 * Int32.Parse or Convert.ToInt32. Folder values that IsPathRelative reports as relative have "~\"
 * stripped and are joined under PSCache.ApplicationPath. Multi-folder settings are stored as one
 * comma-separated string that getters split and setters join. Only AMRDEFPath keeps state between
 * calls, in a static list and flag that its setter invalidates, and three integer or boolean
 * getters trace a failure through an ITraceManager from IoCFactory before rethrowing.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System.Globalization;
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Settings
{
    /// <summary>
    /// Every property goes to the settings store on each access, except the AMRDEF folder list,
    /// which is held in the two static fields below between reads.
    /// </summary>
    public static class ImportSettings
    {
        /// <summary>
        /// These are public const values, so their numbers are copied into calling assemblies at
        /// compile time. A change to 0 or 1 here reaches callers only after they are rebuilt.
        /// </summary>
        public const int IndexHours = 0;
        public const int IndexMinutes = 1;

        #region Static Fields

        /// <summary>
        /// Holds the resolved AMRDEFPath folders, filled by that getter whenever getPaths is true.
        /// The getter only ever hands out copies, so callers never receive this list and cannot
        /// change the cached entries through a returned value.
        /// </summary>
        private static List<string> paths = new List<string>();
        /// <summary>
        /// Starts true so that the first AMRDEFPath read loads from settings. The getter clears it
        /// after a successful load, and only the AMRDEFPath setter raises it again, so the cache is
        /// refreshed only after a write made through this class.
        /// </summary>
        private static bool getPaths = true;

        #endregion Static Fields

        #region Static Properties

        /// <summary>Gets or sets a value indicating whether this SynoVan.NET instance is a Mobile License.</summary>
        /// <value>True if this SynoVan.NET instance is a Mobile License, otherwise false.</value>
        public static bool IsMobileLicense
        {
            // Boolean.Parse ignores letter case and surrounding whitespace, so the default "false"
            // gives false and "TRUE" gives true. Any other text, such as "yes" or "1", throws
            // FormatException and goes to the catch below.
            get
            {
                try
                {
                    string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("isMobileLicense", "false");
                    return Boolean.Parse(bValue);
                }
                catch (Exception ex)
                {
                    // The failure is wrapped in a PSException with code 8949 and traced before the
                    // bare throw rethrows the original exception with its stack trace. A malformed
                    // stored value is therefore logged on every read and still fails the caller.
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(8949, "Error loading IsMobileLicense", ex), string.Empty);
                    throw;
                }
            }
            // bool.ToString writes "True" or "False", and Boolean.Parse in the getter accepts
            // both, so anything written here reads back unchanged.
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("isMobileLicense", value.ToString()); }
        }

        /// <summary>
        /// Integer setting with a default of 100. A read fails for non-numeric text or values
        /// outside the Int32 range, and the failure is traced before it reaches the caller.
        /// </summary>
        public static int TotalFilesInMemory
        {
            get
            {
                try
                {
                    string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("TotalFilesInMemory", "100");
                    // Int32.Parse uses the current culture and accepts an optional sign followed
                    // by digits, so "250" gives 250. Text such as "2.5", "abc" or "3000000000"
                    // throws and is handled by the catch below.
                    return Int32.Parse(bValue);
                }
                catch (Exception ex)
                {
                    // Code 20000 is shared with ET927_timeOut, so in the trace only the message
                    // text tells these two failures apart.
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(20000, "Error loading TotalFilesInMemory", ex), string.Empty);
                    throw;
                }
            }
            // value.ToString() formats with the current culture, which is the same culture the
            // getter parses with, so a value written here parses back on the same machine.
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("TotalFilesInMemory", value.ToString()); }
        }

        /// <summary>
        /// Follows the same read, trace and rethrow pattern as TotalFilesInMemory, with a default
        /// of 10. The number is returned as it is stored, and no unit is applied here.
        /// </summary>
        public static int ET927_timeOut
        {
            get
            {
                try
                {
                    string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("ET927_timeOut", "10");
                    // Returns the parsed integer unchanged, so a stored value of zero or a
                    // negative number reaches the caller as is.
                    return Int32.Parse(bValue);
                }
                catch (Exception ex)
                {
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(20000, "Error loading ET927_timeOut", ex), string.Empty);
                    throw;
                }
            }
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("ET927_timeOut", value.ToString()); }
        }

        /// <summary>
        /// This integer getter has no catch, unlike the two above. A malformed value throws
        /// straight to the caller without being traced. The default is 4.
        /// </summary>
        public static int PrimeGuardVersion
        {
            get
            {
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("PrimeGuardVersion", "4");
                return Int32.Parse(bValue);
            }
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("PrimeGuardVersion", value.ToString()); }
        }

        #region MeterSync

        /// <summary>Gets or sets the meter sync path.</summary>
        /// <value>The meter sync path.</value>
        public static List<string> MeterSyncPath
        {
            // Builds a new list on every read, so a caller can modify the result without affecting
            // later reads. The stored text is split on commas with no trimming and no removal of
            // empty entries. For example, "~\MeterSync,D:\In" gives two entries, and "a, b" keeps
            // the leading space in " b".
            get
            {
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncPath", "~\\MeterSync");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    // Each entry is checked on its own, so one stored value can mix relative
                    // entries, which are resolved under the application path, with entries that
                    // are returned exactly as written.
                    if (path.IsPathRelative())
                    {
                        // String.Replace removes every "~\" in the entry, not only a leading one.
                        // With an ApplicationPath of "C:\App", "~\MeterSync" becomes "MeterSync"
                        // and then "C:\App\MeterSync". If ApplicationPath ended in a backslash,
                        // the joined result would contain two backslashes.
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }

            // Joins the entries with commas, the reverse of the getter's split. Text is appended
            // only once the accumulated string is non-empty, so null or empty entries at the start
            // are skipped, while later empty entries leave an extra comma. A null list throws as
            // soon as it is enumerated.
            set
            {
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                // The getter returns resolved absolute paths, so writing back a list read from it
                // stores absolute paths in place of the "~\" forms. An empty list stores an empty
                // string.
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the meter sync output folder.</summary>
        /// <value>The meter sync output folder.</value>
        public static string MeterSyncOutputFolder
        {
            // Single-folder form of the path resolution. A relative value such as the default
            // "~\MeterSync\Output" is joined under PSCache.ApplicationPath, and any other value is
            // returned as stored.
            get
            {
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncOutputFolder", "~\\MeterSync\\Output");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            // Stores the text unchanged, so a relative "~\" form written here stays relative in
            // the store and is resolved again on every read.
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncOutputFolder", value);
            }
        }

        /// <summary>Gets or sets the meter sync success folder.</summary>
        /// <value>The meter sync success folder.</value>
        public static string MeterSyncSuccessFolder
        {
            get
            {
                // Same resolution as the output folder, with the default "~\MeterSync\Success".
                // The value is read again on each access and is not cached.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncSuccessFolder", "~\\MeterSync\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the meter sync un success folder.</summary>
        /// <value>The meter sync un success folder.</value>
        public static string MeterSyncUnSuccessFolder
        {
            get
            {
                // Same resolution as the other MeterSync folders, with the default
                // "~\MeterSync\UnSuccess".
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncUnSuccessFolder", "~\\MeterSync\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncUnSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets a value indicating whether [meter sync trail enabled].</summary>
        /// <value><c>true</c> if [meter sync trail enabled]; otherwise, <c>false</c>.</value>
        public static bool MeterSyncTrailEnabled
        {
            get
            {
                // String.Equals is ordinal and case-sensitive here, so only the exact text "True"
                // enables the trail. A stored "true" or "TRUE" reads as false, whereas
                // IsMobileLicense would accept those spellings.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncTrailEnabled", "False");
                return bValue.Equals("True");
            }
            set
            {
                // Writes exactly the spellings the getter compares against, so a value set here
                // always reads back the same.
                string bValue = (value ? "True" : "False");
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncTrailEnabled", bValue);
            }
        }

        /// <summary>Gets or sets the size of the meter sync trail.</summary>
        /// <value>The size of the meter sync trail.</value>
        public static int MeterSyncTrailSize
        {
            get
            {
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncTrailSize", "1000");
                // Convert.ToInt32 with the invariant culture parses the same way regardless of
                // regional settings, so the default "1000" always gives 1000. Malformed or
                // out-of-range text throws without being traced.
                return Convert.ToInt32(bValue, CultureInfo.InvariantCulture);
            }

            set
            {
                // Formats with the same invariant culture the getter parses with, keeping the
                // round trip independent of the machine's culture.
                string bValue = value.ToString(CultureInfo.InvariantCulture);
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncTrailSize", bValue);
            }
        }

        #endregion MeterSync

        #region AMR DEF

        /// <summary>Gets or sets the amrdef path.</summary>
        /// <value>The amrdef path.</value>
        public static List<string> AMRDEFPath
        {
            get
            {
                // While getPaths is true, the stored value is parsed into the shared cache. After
                // that, reads skip the settings store entirely and only copy the cache. A change
                // to the "AMRDEFPath" key is therefore not seen until this class's setter runs and
                // raises the flag.
                if (getPaths)
                {
                    // Clearing first removes the entries of the previous load, so a reload
                    // replaces the cache instead of appending to it.
                    paths.Clear();
                    string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("AMRDEFPath", "~\\AMRDEF");
                    // This is the list handed to the caller. It is filled from the cache only
                    // after parsing finishes, so the static list itself never leaves the class.
                    List<string> multifolderPath = new List<string>();

                    foreach (string path in bValue.Split(','))
                    {
                        if (path.IsPathRelative())
                        {
                            string newPath = path.Replace("~\\", string.Empty);
                            paths.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                        }
                        else
                        {
                            paths.Add(path);
                        }
                    }
                    // The flag is cleared only after the whole loop succeeds. If resolving an
                    // entry throws part-way through, the flag stays true and the next read clears
                    // the partial cache and starts over.
                    getPaths = false;
                    multifolderPath.AddRange(paths);
                    return multifolderPath;
                }
                else
                {
                    // Returns a copy of the cache. Two cached folders give a new two-entry list on
                    // each call, so changes a caller makes never alter later reads.
                    var multifolderPathTemp = new List<string>();
                    multifolderPathTemp.AddRange(paths);
                    return multifolderPathTemp;
                }
            }

            set
            {
                // Uses the same comma join as the other path setters, so leading empty entries are
                // dropped. A null list throws before anything is stored or the flag is touched.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("AMRDEFPath", multifolderPath);
                // Raised after SetValue so that the next read parses the value just written. If
                // SetValue throws, the flag keeps its old value and the previous cache stays in
                // use.
                getPaths = true;
            }
        }

        /// <summary>Gets or sets the amrdef success folder.</summary>
        /// <value>The amrdef success folder.</value>
        public static string AMRDEFSuccessFolder
        {
            get
            {
                // Resolved like the other single folders, with the default "~\AMRDEF\Success". It
                // is not covered by the AMRDEFPath cache, so every read goes to the store.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("AMRDEFSuccessFolder", "~\\AMRDEF\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("AMRDEFSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the amrdef un success folder.</summary>
        /// <value>The amrdef un success folder.</value>
        public static string AMRDEFUnSuccessFolder
        {
            get
            {
                // Same resolution, with the default "~\AMRDEF\UnSuccess", and read from the store
                // on every access.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("AMRDEFUnSuccessFolder", "~\\AMRDEF\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("AMRDEFUnSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets a value indicating whether [AMRDEF strong last read validation].</summary>
        /// <value><c>true</c> if [AMRDEF strong last read validation]; otherwise, <c>false</c>.</value>
        public static bool AMRDEFStrongLastReadValidation
        {
            get
            {
                // The key is "StrongLastRead", without the AMRDEF prefix the property name
                // carries, so renaming the property does not change the stored key. The comparison
                // is case-sensitive, so only the exact text "True" yields true.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("StrongLastRead", "False");
                return bValue.Equals("True");
            }
            set
            {
                // Writes the exact "True" or "False" that the getter expects.
                string bValue = (value ? "True" : "False");
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("StrongLastRead", bValue);
            }
        }

        #endregion AMR DEF

        #region CMS CRF

        /// <summary>Gets or sets the cms crf path.</summary>
        /// <value>The cms crf path.</value>
        public static List<string> CMSCRFPath
        {
            get
            {
                // Uncached multi-folder read with the default "~\AMI". Unlike AMRDEFPath, every
                // call reads the store again, so a write through the setter is visible on the next
                // read.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("CMSCRFPath", "~\\AMI");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the MeterSync path setter, including dropped leading
                // empty entries and a throw on a null list.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("CMSCRFPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the cms crf success folder.</summary>
        /// <value>The cms crf success folder.</value>
        public static string CMSCRFSuccessFolder
        {
            get
            {
                // Resolved like the other folders, with the default "~\AMI\Success", which sits
                // under the default CMSCRFPath folder.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("CMSCRFSuccessFolder", "~\\AMI\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("CMSCRFSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the cms crf un success folder.</summary>
        /// <value>The cms crf un success folder.</value>
        public static string CMSCRFUnSuccessFolder
        {
            get
            {
                // Default "~\AMI\UnSuccess". A relative value is joined under the application
                // path, and any other value is returned as stored.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("CMSCRFUnSuccessFolder", "~\\AMI\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("CMSCRFUnSuccessFolder", value);
            }
        }

        #endregion CMS CRF

        #region Standard

        /// <summary>Gets or sets the standard path.</summary>
        /// <value>The standard path.</value>
        public static List<string> StandardPath
        {
            get
            {
                // Multi-folder read with the default "~\Standard". It is split, resolved per entry
                // and rebuilt as a new list on every call.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("StandardPath", "~\\Standard");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Stores the entries joined with commas. Resolved absolute paths read from the
                // getter are written back as absolute paths.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("StandardPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the standard success folder.</summary>
        /// <value>The standard success folder.</value>
        public static string StandardSuccessFolder
        {
            get
            {
                // Default "~\Standard\Success", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("StandardSuccessFolder", "~\\Standard\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("StandardSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the standard un success folder.</summary>
        /// <value>The standard un success folder.</value>
        public static string StandardUnSuccessFolder
        {
            get
            {
                // Default "~\Standard\UnSuccess", resolved under the application path when
                // relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("StandardUnSuccessFolder", "~\\Standard\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("StandardUnSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets a value indicating whether standard files are stored.</summary>
        /// <value><c>true</c> if standard files are stored; otherwise, <c>false</c>.</value>
        public static bool StandardStoreFiles
        {
            get
            {
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("StandardStoreFiles", "true");
                // bool.TryParse sets result to false whenever parsing fails, so this initial true
                // never survives a failed parse. The default "true" gives true, but stored text
                // such as "yes" or "1" gives false instead of an exception.
                bool result = true;
                bool.TryParse(bValue, out result);
                return result;
            }
            set
            {
                // bool.ToString writes "True" or "False", and TryParse accepts both regardless of
                // letter case.
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("StandardStoreFiles", value.ToString());
            }
        }

        #endregion Standard

        #region SMC

        /// <summary>Gets or sets the SMC path.</summary>
        /// <value>The SMC path.</value>
        public static IEnumerable<string> SMCPath
        {
            get
            {
                // Declared as IEnumerable<string>, yet each call builds and returns a new List
                // from the default "~\DataExchange". The entries are resolved the same way as the
                // other folder lists.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SMCPath", "~\\DataExchange");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Enumerates the given sequence exactly once while joining, so a lazily produced
                // sequence is evaluated a single time for this write.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SMCPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the SMC success folder.</summary>
        /// <value>The SMC success folder.</value>
        public static string SMCSuccessFolder
        {
            get
            {
                // Default "~\DataExchange\Success", resolved under the application path when
                // relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SMCSuccessFolder", "~\\DataExchange\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SMCSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the SMC unsuccess folder.</summary>
        /// <value>The SMC unsuccess folder.</value>
        public static string SMCUnsuccessFolder
        {
            get
            {
                // The key and property use "Unsuccess", unlike the "UnSuccess" spelling elsewhere,
                // while the default folder name is "~\DataExchange\UnSuccess". Keys are passed as
                // given, so the spelling must match exactly what is stored.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SMCUnsuccessFolder", "~\\DataExchange\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SMCUnsuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the SMC folder in the application folder (EXPORT or FOR).</summary>
        /// <value>The SMC folder in the application folder (EXPORT or FOR).</value>
        public static string SMCExportFolder
        {
            get
            {
                // Default "~\DataExchange\Export", resolved under the application path when
                // relative, otherwise returned as stored.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SMCExportFolder", "~\\DataExchange\\Export");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SMCExportFolder", value);
            }
        }

        #endregion SMC

        #region CMEP

        /// <summary>
        /// Single export folder with the default "~\CMEP\Export". This read is independent of the
        /// remote CMEP settings further down, which use their own keys.
        /// </summary>
        public static string CMEPExportFolder
        {
            get
            {
                // A relative value is joined under PSCache.ApplicationPath after "~\" is removed,
                // and any other value is returned unchanged.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("CMEPExportFolder", "~\\CMEP\\Export");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("CMEPExportFolder", value);
            }
        }

        #endregion CMEP

        #region PQDIF

        /// <summary>Gets or sets the PQDIF export folder.</summary>
        /// <value>The PQDIF export folder.</value>
        public static string PQDIFExportFolder
        {
            get
            {
                // The default "~\PQDIF" has no Export subfolder, unlike most export folders here,
                // so it resolves directly to a PQDIF folder under the application path.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("PQDIFExportFolder", "~\\PQDIF");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("PQDIFExportFolder", value);
            }
        }

        #endregion PQDIF

        #region CCEE

        /// <summary>Gets or sets the CCEE export folder.</summary>
        /// <value>The CCEE export folder.</value>
        public static string CCEEExportFolder
        {
            get
            {
                // Default "~\CCEE\Export", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("CCEEExportFolder", "~\\CCEE\\Export");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("CCEEExportFolder", value);
            }
        }

        #endregion CCEE

        #region MainFramseReader

        /// <summary>Gets or sets the main framexport folder.</summary>
        /// <value>The main framexport folder.</value>
        public static string MainFramexportFolder
        {
            get
            {
                // The stored key is "MainFrameExportFolder", which differs in spelling from the
                // property name MainFramexportFolder. Renaming the property leaves the key, and
                // the stored value, untouched.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MainFrameExportFolder", "~\\MainFrame\\Export");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                // Writes under the same "MainFrameExportFolder" key the getter reads, so the pair
                // stays consistent.
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MainFrameExportFolder", value);
            }
        }

        #endregion MainFramseReader

        #region PGEPICA

        /// <summary>Gets or sets the PGEPICA path.</summary>
        /// <value>The PGEPICA path.</value>
        public static List<string> PGEPICAPath
        {
            get
            {
                // Multi-folder read with the default "~\PGEPICA", split on commas and resolved per
                // entry into a new list on each call.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("PGEPICAPath", "~\\PGEPICA");
                List<string> multifolderPath = new List<string>();
                foreach (string path  in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the other loop-based path setters.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("PGEPICAPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the PGEPICA success folder.</summary>
        /// <value>The PGEPICA success folder.</value>
        public static string PGEPICASuccessFolder
        {
            get
            {
                // Default "~\PGEPICA\Success", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("PGEPICASuccessFolder", "~\\PGEPICA\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("PGEPICASuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the PGEPICA un success folder.</summary>
        /// <value>The PGEPICA un success folder.</value>
        public static string PGEPICAUnSuccessFolder
        {
            get
            {
                // Default "~\PGEPICA\UnSuccess", resolved under the application path when
                // relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("PGEPICAUnSuccessFolder", "~\\PGEPICA\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("PGEPICAUnSuccessFolder", value);
            }
        }

        #endregion PGEPICA

        #region SCADA

        /// <summary>Gets or sets the SCADA path.</summary>
        /// <value>The SCADA path.</value>
        public static List<string> SCADAPath
        {
            get
            {
                // Multi-folder read with the default "~\SCADA". A new list is built each time, so
                // the returned list may be modified freely.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SCADAPath", "~\\SCADA");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the other loop-based path setters.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SCADAPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the SCADA success folder.</summary>
        /// <value>The SCADA success folder.</value>
        public static string SCADASuccessFolder
        {
            get
            {
                // Default "~\SCADA\Success", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SCADASuccessFolder", "~\\SCADA\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SCADASuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the SCADA un success folder.</summary>
        /// <value>The SCADA un success folder.</value>
        public static string SCADAUnSuccessFolder
        {
            get
            {
                // Default "~\SCADA\UnSuccess", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SCADAUnSuccessFolder", "~\\SCADA\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SCADAUnSuccessFolder", value);
            }
        }

        #endregion SCADA

        #region SPL

        /// <summary>Gets or sets the SPL path.</summary>
        /// <value>The SPL path.</value>
        public static List<string> SPLPath
        {
            get
            {
                // This local paths shadows the static AMRDEF cache field. The getter neither reads
                // nor changes that cache and returns a new list on each call.
                var paths = new List<string>();
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SPLPath", "~\\SPL");

                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                            paths.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        paths.Add(path);
                    }
                }

                return paths;
            }
            set
            {
                // string.Join keeps every entry and writes null entries as empty text, unlike the
                // loop-based setters, which drop leading empty entries. For example, ["", "a"] is
                // stored as ",a" here but as "a" by those setters. A null value makes string.Join
                // throw ArgumentNullException.
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SPLPath", string.Join(",", value));
            }
        }

        /// <summary>Gets or sets the SPL success folder.</summary>
        /// <value>The SPL success folder.</value>
        public static string SPLSuccessFolder
        {
            get
            {
                // Default "~\SPL\Success", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SPLSuccessFolder", "~\\SPL\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SPLSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the SPL un success folder.</summary>
        /// <value>The SPL un success folder.</value>
        public static string SPLUnSuccessFolder
        {
            get
            {
                // Default "~\SPL\UnSuccess", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("SPLUnSuccessFolder", "~\\SPL\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("SPLUnSuccessFolder", value);
            }
        }

        #endregion SPL

        #region Openway

        /// <summary>Gets or sets the openway path.</summary>
        /// <value>The openway path.</value>
        public static List<string> OpenwayPath
        {
            get
            {
                // Multi-folder read with the default "~\Openway", resolved per entry into a new
                // list on each call.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("OpenwayPath", "~\\Openway");
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the other loop-based path setters.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("OpenwayPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the openway success folder.</summary>
        /// <value>The openway success folder.</value>
        public static string OpenwaySuccessFolder
        {
            get
            {
                // Default "~\Openway\Success", resolved under the application path when relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("OpenwaySuccessFolder", "~\\Openway\\Success");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("OpenwaySuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the openway un success folder.</summary>
        /// <value>The openway un success folder.</value>
        public static string OpenwayUnSuccessFolder
        {
            get
            {
                // Default "~\Openway\UnSuccess", resolved under the application path when
                // relative.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("OpenwayUnSuccessFolder", "~\\Openway\\UnSuccess");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("OpenwayUnSuccessFolder", value);
            }
        }

        #endregion Openway

        #region Remote settings

        /// <summary>
        /// Boolean switch that enables the general remote settings. Only the exact stored text
        /// "True" turns it on, so the default "False", or any other spelling, reads as false.
        /// </summary>
        public static bool UseRemoteSettings
        {
            get
            {
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("UseRemoteSettings", "False");
                return bValue.Equals("True");
            }
            set
            {
                // Writes the exact spellings the getter compares with.
                var bValue = value ? "True" : "False";
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("UseRemoteSettings", bValue);
            }
        }

        /// <summary>Gets or sets the remote time to watch.</summary>
        /// <value>The remote time to watch.</value>
        public static int RemoteTimeToWatch
        {
            get
            {
                // Default "2". Int32.Parse throws on malformed text, and the failure is not traced
                // here.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemoteTimeToWatch", "2");
                return Int32.Parse(bValue);
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemoteTimeToWatch", value.ToString());
            }
        }

        /// <summary>Gets or sets the remote time interval.</summary>
        /// <value>The remote time interval.</value>
        public static int RemoteTimeInterval
        {
            get
            {
                // Default "0". The integer is returned as parsed, so zero reaches the caller
                // unchanged, and a malformed value throws without tracing.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemoteTimeInterval", "0");
                return Int32.Parse(bValue);
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemoteTimeInterval", value.ToString());
            }
        }

        /// <summary>Gets or sets the remote path.</summary>
        /// <value>The remote path.</value>
        public static List<string> RemotePath
        {
            get
            {
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemotePath", string.Empty);
                List<string> multifolderPath = new List<string>();
                // Guarding the empty case means an unset or empty value gives an empty list.
                // Without it, splitting "" would produce one empty entry that then went through
                // the relative-path check.
                if (!string.IsNullOrEmpty(bValue))
                {
                    foreach (string path in bValue.Split(','))
                    {
                        if (path.IsPathRelative())
                        {
                            string newPath = path.Replace("~\\", string.Empty);
                            multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                        }
                        else
                        {
                            multifolderPath.Add(path);
                        }
                    }
                }

                return multifolderPath;
            }
            set
            {
                // Joining an empty list stores an empty string, which the getter's guard turns
                // back into an empty list.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemotePath", multifolderPath);
            }
        }

        /// <summary>
        /// Defaults to "~\AMRDEF", the same folder as the AMRDEFPath default, but it is stored
        /// under its own key and is not part of the AMRDEFPath cache. The two settings can
        /// therefore hold different values.
        /// </summary>
        public static string AMRDEFTargetFolder
        {
            get
            {
                // A relative value is joined under the application path, and any other value is
                // returned as stored.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("AMRDEFTargetFolder", "~\\AMRDEF");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("AMRDEFTargetFolder", value); }
        }

        #endregion Remote settings

        #region Remote MeterSynchronize settings

        /// <summary>Gets or sets a value indicating whether [use remote settings for meter sync].</summary>
        /// <value><c>true</c> if [use remote settings for meter sync]; otherwise, <c>false</c>.</value>
        public static bool MeterSyncUseRemoteSettings
        {
            get
            {
                // Case-sensitive comparison, so only the exact text "True" enables remote settings
                // for MeterSync. The setter below writes exactly that spelling.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncUseRemoteSettings", "False");
                return bValue.Equals("True");
            }
            set
            {
                var bValue = value ? "True" : "False";
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncUseRemoteSettings", bValue);
            }
        }

        /// <summary>Gets or sets the remote time to watch for meter sync.</summary>
        /// <value>The remote time to watch for meter sync.</value>
        public static int MeterSyncRemoteTimeToWatch
        {
            get
            {
                // Default "2", parsed with Int32.Parse. Malformed text throws to the caller
                // without being traced.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncRemoteTimeToWatch", "2");
                return Int32.Parse(bValue);
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncRemoteTimeToWatch", value.ToString());
            }
        }

        /// <summary>Gets or sets the remote time interval.</summary>
        /// <value>The remote time interval.</value>
        public static int MeterSyncRemoteTimeInterval
        {
            get
            {
                // Default "0", parsed with Int32.Parse. It is returned unchanged, and no range is
                // enforced here.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncRemoteTimeInterval", "0");
                return Int32.Parse(bValue);
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncRemoteTimeInterval", value.ToString());
            }
        }

        /// <summary>Gets or sets the meter sync remote paths.</summary>
        /// <value>The meter sync remote paths.</value>
        public static List<string> MeterSyncRemotePaths
        {
            get
            {
                // The key is "MeterSyncRemotePath", singular, although the property name is
                // plural. The empty guard below makes an unset value return an empty list instead
                // of a one-entry list.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncRemotePath", string.Empty);
                List<string> multifolderPath = new List<string>();
                if (!string.IsNullOrEmpty(bValue))
                {
                    foreach (string path in bValue.Split(','))
                    {
                        if (path.IsPathRelative())
                        {
                            string newPath = path.Replace("~\\", string.Empty);
                            multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                        }
                        else
                        {
                            multifolderPath.Add(path);
                        }
                    }
                }

                return multifolderPath;
            }
            set
            {
                // Comma join identical to RemotePath's. Writing an empty list stores an empty
                // string, which the getter reads back as an empty list.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncRemotePath", multifolderPath);
            }
        }

        /// <summary>Gets and sets the meter sync target folder.</summary>
        /// <value>The meter sync target folder.</value>
        public static string MeterSyncTargetFolder
        {
            get
            {
                // The default "~\MeterSync" equals the MeterSyncPath default, but the value is
                // stored under a separate key, so the two can hold different values.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("MeterSyncTargetFolder", "~\\MeterSync");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set { Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("MeterSyncTargetFolder", value); }
        }

        #endregion Remote MeterSynchronize settings

        #region Remote CMEP settings

        /// <summary>Gets or sets the remote CMEP path.</summary>
        /// <value>The remote CMEP path.</value>
        public static string RemoteCMEPPath
        {
            get
            {
                var samplePath = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemoteCMEPPath", string.Empty);
                // IsPathRelative is called even for an empty value. Whatever it returns, the &&
                // stops an empty value from being resolved, so it comes back empty instead of as
                // the application path followed by a backslash.
                if (samplePath.IsPathRelative() && !string.IsNullOrEmpty(samplePath))
                {
                    var newPath = samplePath.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return samplePath;
            }
            set
            {
                // Stores the text as given, so an empty string keeps the getter returning an empty
                // path.
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemoteCMEPPath", value);
            }
        }

        /// <summary>Gets or sets the remote time to watch.</summary>
        /// <value>The remote time to watch.</value>
        public static int RemoteCMEPTimeToWatch
        {
            get
            {
                // Default "2", parsed with Int32.Parse. A malformed value throws without being
                // traced.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemoteCMEPTimeToWatch", "2");
                return Int32.Parse(bValue);
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemoteCMEPTimeToWatch", value.ToString());
            }
        }

        /// <summary>Gets or sets a value indicating whether [use remote settings].</summary>
        /// <value><c>true</c> if [use remote CMEP settings]; otherwise, <c>false</c>.</value>
        public static bool UseRemoteCMEPSettings
        {
            get
            {
                // Only the exact text "True" enables the remote CMEP settings. Other spellings,
                // including "true", read as false.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("UseRemoteCMEPSettings", "False");
                return bValue.Equals("True");
            }
            set
            {
                var bValue = value ? "True" : "False";
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("UseRemoteCMEPSettings", bValue);
            }
        }

        /// <summary>Gets or sets the remote time interval.</summary>
        /// <value>The remote time interval.</value>
        public static string RemoteCMEPTimeInterval
        {
            get
            {
                // Returned as raw text with the default "Hours", with no parsing or validation, so
                // any stored word reaches the caller. Unlike RemoteTimeInterval, this value is not
                // a number.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("RemoteCMEPTimeInterval", "Hours");
                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("RemoteCMEPTimeInterval", value);
            }
        }

        #endregion Remote CMEP settings

        #region Triacta

        /// <summary>Gets or sets the triacta path.</summary>
        /// <value>The triacta path.</value>
        public static IEnumerable<string> TriactaPath
        {
            get
            {
                // The default is empty and, unlike RemotePath, there is no empty check. Splitting
                // "" yields one empty entry, so an unset value gives a one-element list whose
                // content depends on what IsPathRelative returns for empty text.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("TriactaPath", string.Empty);
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the other loop-based path setters. An empty list stores
                // an empty string, which the getter reads back as a single empty entry.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("TriactaPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the Triacta success folder.</summary>
        /// <value>The Triacta success folder.</value>
        public static string TriactaSuccessFolder
        {
            get
            {
                // The default is empty. If IsPathRelative reports empty text as relative, an unset
                // value resolves to the application path plus a trailing backslash, and otherwise
                // an empty string is returned.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("TriactaSuccessFolder", string.Empty);
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("TriactaSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the Triacta un success folder.</summary>
        /// <value>The Triacta un success folder.</value>
        public static string TriactaUnSuccessFolder
        {
            get
            {
                // Same empty default and the same dependence on IsPathRelative for empty text as
                // the Triacta success folder.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("TriactaUnSuccessFolder", string.Empty);
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("TriactaUnSuccessFolder", value);
            }
        }

        #endregion Triacta

        #region IEE

        /// <summary>Gets or sets the IEE path.</summary>
        /// <value>The IEE path.</value>
        public static IEnumerable<string> IEEPath
        {
            get
            {
                // The default is empty with no guard. As with TriactaPath, an unset value gives
                // one entry built from empty text, not an empty list.
                string bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("IEEPath", string.Empty);
                List<string> multifolderPath = new List<string>();
                foreach (string path in bValue.Split(','))
                {
                    if (path.IsPathRelative())
                    {
                        string newPath = path.Replace("~\\", string.Empty);
                        multifolderPath.Add(string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath));
                    }
                    else
                    {
                        multifolderPath.Add(path);
                    }
                }
                return multifolderPath;
            }
            set
            {
                // Comma join identical to the other loop-based path setters, with leading empty
                // entries dropped and a throw on a null list.
                string multifolderPath = string.Empty;
                foreach (string item in value)
                {
                    if (string.IsNullOrEmpty(multifolderPath))
                    {
                        multifolderPath = item;
                    }
                    else
                    {
                        multifolderPath = multifolderPath + "," + item;
                    }
                }
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("IEEPath", multifolderPath);
            }
        }

        /// <summary>Gets or sets the IEE success folder.</summary>
        /// <value>The IEE success folder.</value>
        public static string IEESuccessFolder
        {
            get
            {
                // The default is empty. The result for an unset value therefore depends on how
                // IsPathRelative treats empty text.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("IEESuccessFolder", string.Empty);
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("IEESuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the IEE un success folder.</summary>
        /// <value>The IEE un success folder.</value>
        public static string IEEUnSuccessFolder
        {
            get
            {
                // Same empty default and resolution as the IEE success folder.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("IEEUnSuccessFolder", string.Empty);
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("IEEUnSuccessFolder", value);
            }
        }

        /// <summary>Gets or sets the IEE export folder.</summary>
        /// <value>The IEE export folder.</value>
        public static string IEEExportFolder
        {
            get
            {
                // The only IEE folder with a non-empty default, "~\IEE\Export", so it resolves to
                // a real folder under the application path even when nothing is stored.
                var bValue = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.GetValue("IEEExportFolder", "~\\IEE\\Export");
                if (bValue.IsPathRelative())
                {
                    var newPath = bValue.Replace("~\\", string.Empty);
                    return string.Format("{0}\\{1}", PSCache.ApplicationPath, newPath);
                }

                return bValue;
            }
            set
            {
                Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings.SetValue("IEEExportFolder", value);
            }
        }

        #endregion IEE

        #endregion Static Properties
    }
}
