/*
 * Supplies shared helpers for SPL import: a meter's hour offset derived from its time zone text,
 * and reading of NPOI cells as display text formatted in US English, including a test for rows
 * with no visible content.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Globalization;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers
{
    public class SPLHelper
    {
        /// <summary>
        /// One fixed culture keeps number and date formatting of cells independent of the machine's
        /// regional settings.
        /// </summary>
        private static readonly CultureInfo GeneralCulture = new CultureInfo("en-US");

        /// <summary>
        /// OBtiene el OFFSET del medidor
        /// </summary>
        /// <param name="meterTimeZone"></param>
        /// <returns></returns>
        public static int GetOffset(string meterTimeZone)
        {            
            TimeZoneInfo info = TimeZoneInfo.Local;
            try
            {
                // For "(GMT-05:00) Eastern" the "(" is at 0 and ")" at 10, so Substring(1, 9)
                // gives "GMT-05:00", then "UTC-05:00", which is searched for in system zone
                // display names. Null or malformed text throws and leaves the local zone in use.
                var timeZoneName = meterTimeZone.Substring(meterTimeZone.IndexOf("(") + 1, (meterTimeZone.IndexOf(")")) - 1).Replace("GMT", "UTC");

                foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (timeZone.DisplayName.Contains(timeZoneName))
                    {
                        info = timeZone;
                        break;
                    }
                }
            }
            catch
            {

            }

            // Only the whole hours of the standard offset are returned, so daylight saving is
            // ignored and +05:30 yields 5.
            return info.BaseUtcOffset.Hours;
        }


        /// <summary>
        /// Indica si una fila es completamente vacia
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static bool IsRowClompleteEmpty(IRow row , IWorkbook file)
        {
            // A new formatter and evaluator are built for every cell; the first cell with
            // non-empty text ends the scan.
            foreach(ICell cell in row)
                if (!string.IsNullOrEmpty(GetCellValue(cell , new HSSFDataFormatter(SPLHelper.GeneralCulture) , new HSSFFormulaEvaluator(file))))
                    return false;

            return true;
        }

        public static string GetCellValue(ICell cell, DataFormatter dataFormatter, IFormulaEvaluator formulaEvaluator)
        {
            string value = string.Empty;

            if (cell == null)
                return value;

            value = dataFormatter.FormatCellValue(cell, formulaEvaluator);
            // Line breaks inside a cell become spaces so multi-line cell text stays on one line.
            return value.Replace("\n", " ");
        }


        public static string GetCellValue(ICell cell, IWorkbook file)
        {
            return GetCellValue(cell , new HSSFDataFormatter(SPLHelper.GeneralCulture) , new HSSFFormulaEvaluator(file));
        }
    }
}
