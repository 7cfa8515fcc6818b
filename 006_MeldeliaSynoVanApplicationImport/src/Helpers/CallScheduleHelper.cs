/*
 * Turns a boolean into flag text for call schedules: "Y"/"N" in the short form and "Yes"/"No" in
 * the long form.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    static class CallScheduleHelper
    {
        public static string GetYNBoolString(bool value)
        {
            if (value)
                return "Y";
            else
                return "N";
        }

        public static string GetYesNoBoolString(bool value)
        {
            if (value)
                return "Yes";
            else
                return "No";
        }
    }
}
