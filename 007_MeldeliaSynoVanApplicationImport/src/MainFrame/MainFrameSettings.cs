/*
 * Exposes the MainFrame export settings as typed properties over a shared list of SystemSetting
 * records, each found by parameter name. Every getter and setter goes through the private lookup.
 * On first access to a missing name, the lookup creates a record with a default value, hands it to
 * ISystemSettingsService and appends it to the list, so even reading a property can add a setting.
 * Getters parse the stored text; when it does not parse, they overwrite the in-memory value with
 * the default and return that default. Setters only change the Value of the in-memory record.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Meldelia.SynoVan.Domain.MainModule;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Infrastructure.CrossCutting.IoC;
    using Infrastructure.CrossCutting.Core;

    /// <summary>
    /// This structure is used to save settings for MainFrame
    /// </summary>
    public class MainFrameSettings
    {
        /// <summary>
        /// The constructor keeps the caller's list itself, so records added by the lookup also show
        /// up in the caller's list and in GetMainFrameExportSettings().
        /// </summary>
        private List<SystemSetting> settingsAll;

        public MainFrameSettings(List<SystemSetting> systemSettings)
        {
            // Defaults the text encoding to the EBCDIC code page IBM037; callers can replace it
            // through the Encoding property.
            this.Encoding = System.Text.Encoding.GetEncoding("IBM037");
            this.settingsAll = systemSettings;
        }


        public System.Text.Encoding Encoding { get; set; }

        /// <summary>
        /// Stored as integer text but exposed as decimal, so the getter always yields a whole
        /// number. Text such as "2.5" fails Int32.TryParse and resets the setting to "0".
        /// </summary>
        public decimal MainFrameStopReadingDecPos
        {
            get
            {
                var settingStopReading = this.GetMainFrameExportSettings("MAINFRAME_STOP_READINGS_DEC_POS", "0");
                int decPos = 0;
                bool success = Int32.TryParse(settingStopReading.Value.Trim(), out decPos);
                if (!success)
                {
                    settingStopReading.Value = "0";
                    decPos = 0;
                }
                return decPos;
            }
            set
            {
                var settingStopReading = this.GetMainFrameExportSettings("MAINFRAME_STOP_READINGS_DEC_POS", "0");
                // The value is written as invariant integer text; any fractional part is dropped.
                settingStopReading.Value = decimal.Truncate(value).ToString("0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Follows the same storage and fallback rules as MainFrameStopReadingDecPos, under its own
        /// parameter name.
        /// </summary>
        public decimal MainFrameStartReadingDecPos
        {
            get
            {
                var settingStartDateTime = this.GetMainFrameExportSettings("MAINFRAME_START_READINGS_DEC_POS", "0");
                int decPos = 0;
                bool success = Int32.TryParse(settingStartDateTime.Value.Trim(), out decPos);
                if (!success)
                {
                    settingStartDateTime.Value = "0";
                    decPos = 0;
                }
                return decPos;
            }
            set
            {
                var settingStartDateTime = this.GetMainFrameExportSettings("MAINFRAME_START_READINGS_DEC_POS", "0");
                settingStartDateTime.Value = decimal.Truncate(value).ToString("0", CultureInfo.InvariantCulture);
            }
        }

        public int MainFrameApplicationCode
        {
            get
            {
                var settingApp = this.GetMainFrameExportSettings("MAINFRAME_APPLICATION_CODE", "0");
                int appCode = 0;
                bool success = Int32.TryParse(settingApp.Value.Trim(),out appCode);
                if(!success)
                {
                    settingApp.Value = "0";
                    appCode = 0;
                }
                return appCode; 
            }
            set
            {
                var settingApp = this.GetMainFrameExportSettings("MAINFRAME_APPLICATION_CODE", "0");
                settingApp.Value = value.ToString();
            }
        }

        public int MainFrameNumberOfDials
        {
            get
            {
                var settingDials = this.GetMainFrameExportSettings("MAINFRAME_NUMBER_OF_DIALS", "0");
                int dials = 0;
                bool success = Int32.TryParse(settingDials.Value.Trim(), out dials);
                if (!success)
                {
                    settingDials.Value = "0";
                    dials = 0;
                }
                return dials;
            }
            set
            {
                var settingDials = this.GetMainFrameExportSettings("MAINFRAME_NUMBER_OF_DIALS", "0");
                settingDials.Value = value.ToString();
            }
        }


        /// <summary>
        /// Unlike the zero-defaulted settings, the rate code falls back to 1, both when the record
        /// is first created and when its text does not parse.
        /// </summary>
        public int MainFrameRateCode
        {
            get
            {
                var settingRateCode = this.GetMainFrameExportSettings("MAINFRAME_RATE_CODE", "1");
                int rateCode = 0;
                bool success = Int32.TryParse(settingRateCode.Value.Trim(), out rateCode);
                if (!success)
                {
                    settingRateCode.Value = "1";
                    rateCode = 1;
                }
               
                return rateCode;
            }
            set
            {
                var settingRateCode = this.GetMainFrameExportSettings("MAINFRAME_RATE_CODE", "1");
                settingRateCode.Value = value.ToString();
            }
        }


        /// <summary>
        /// Falls back to 2 on creation and on unparsable text, following the same pattern as the
        /// rate code.
        /// </summary>
        public int MainFrameStatusCode
        {
            get
            {
                var settingStatusCode = this.GetMainFrameExportSettings("MAINFRAME_STATUS_CODE", "2");
                int statusCode = 0;
                bool success = Int32.TryParse(settingStatusCode.Value.Trim(), out statusCode);
                if (!success)
                {
                    settingStatusCode.Value = "2";
                    statusCode = 2;
                }

                return statusCode;
            }
            set
            {
                var settingStatusCode = this.GetMainFrameExportSettings("MAINFRAME_STATUS_CODE", "2");
                settingStatusCode.Value = value.ToString();
            }
        }

        public bool MainFrameIncludeCRLF
        {
            get
            {
                var settingCRLF = this.GetMainFrameExportSettings("MAINFRAME_INCLUDE_CRLF", "True");
                // The comparison is exact and case-sensitive. A stored "true" or "yes" is
                // overwritten with "True", so the getter returns true for anything but the exact
                // text "False".
                if (settingCRLF.Value != "False" && settingCRLF.Value != "True")
                {
                    settingCRLF.Value = "True";
                }
                var crlf = (settingCRLF.Value == "False" ? false : true);
                return crlf;
            }
            set
            {
                var settingCRLF = this.GetMainFrameExportSettings("MAINFRAME_INCLUDE_CRLF", "True");
                settingCRLF.Value = (value ? "True" : "False");
            }
        }

        public string MainFramexportFolder
        {
            get
            {
                string defaultPath = "~\\MainFrame\\Export";
                var folder = this.GetMainFrameExportSettings("MAINFRAME_EXPORT_FOLDER", defaultPath);
                // When IsPathRelative reports a value such as the default "~\MainFrame\Export",
                // the "~\" prefix is removed and the rest is joined to PSCache.ApplicationPath.
                // For example, with application path C:\App it becomes C:\App\MainFrame\Export.
                // The result is written back into the setting, so later reads return the absolute
                // path.
                if (folder.Value.IsPathRelative())
                {
                    string path = folder.Value.Replace("~\\", string.Empty);
                    folder.Value = string.Format(@"{0}\{1}", PSCache.ApplicationPath, path);
                }
                return folder.Value;
            }
            set
            {
                string defaultPath = "~\\MainFrame\\Export";
                var folder = this.GetMainFrameExportSettings("MAINFRAME_EXPORT_FOLDER", defaultPath);
                folder.Value = value;
            }
        }


        /// <summary>
        /// Get all settings
        /// </summary>
        /// <returns>List of settings</returns>
        public List<SystemSetting> GetMainFrameExportSettings()
        {
            return this.settingsAll;
        }

        private SystemSetting GetMainFrameExportSettings(string parameterName, string defaultValue)
        {

            // Find returns the first record whose ParameterName matches exactly, so a duplicate
            // name later in the list is never seen.
            var setting = this.settingsAll.Find(x => x.ParameterName == parameterName);
            // The service is resolved on every call, even when the setting already exists,
            // although it is only used to add a new record.
            var ss = IoCFactory.Resolve<ISystemSettingsService>();
            if (setting == null)
            {
                setting = new SystemSetting() { ParameterName = parameterName, Value = defaultValue };
                // The record goes to the service before it is added to the list, so if
                // AddSystemSettings throws, the in-memory list is unchanged.
                ss.AddSystemSettings(setting);
                this.settingsAll.Add(setting);
            }
            return setting;
        }


    }
}
