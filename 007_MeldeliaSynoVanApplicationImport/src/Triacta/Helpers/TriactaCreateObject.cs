/*
 * Parses the lines of a Triacta text export into one TR3DataStructure. Any line containing '#' is
 * a banner line that fills GeneralSettings, and every other line becomes one register row in Data.
 * The helper methods consume a line from the front through a ref string: GetValue cuts off one
 * comma-separated field at a time, and whatever is left becomes the last field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Helpers
{
    public class TriactaCreateObject
    {
        public TriactaCreateObject(string[] data)
        {
            DataComplete = new TR3DataStructure();
            // The empty structure from the line above is replaced by the one the parser builds.
            DataComplete = DataInterpreter(data);
        }

        public TR3DataStructure DataComplete { get; set; }


        /// <summary>
        /// Create the structure of object 
        /// </summary>
        private static TR3DataStructure DataInterpreter(string[] data)
        {

            TR3DataStructure DataStructureTR3 = new TR3DataStructure();

            foreach (var item in data)
            {
                // A line counts as a banner if '#' appears anywhere in it. Several banner lines
                // overwrite the same GeneralSettings.
                if (item.IndexOf("#") != -1)
                {
                    GetBanner(DataStructureTR3.GeneralSettings, item);

                }
                else
                {
                    GetDataReadings(DataStructureTR3.Data, item);
                }

            }

            return DataStructureTR3;
        }


        /// <summary>
        /// Removes the '#' and the character after it, then takes the model from the text before
        /// "H/W" with commas removed. Three comma fields follow, and the remainder is the firmware.
        /// A banner without "H/W" makes Substring throw.
        /// </summary>
        private static void GetBanner(TR3Banner objectBanner, string item)
        {

            var i = item.IndexOf("#");
            item = item.Remove(i, 2);

            i = item.IndexOf("H/W");
            objectBanner.MeterModel = item.Substring(0, i).Trim().Replace(",", "");

            item = item.Remove(0, i);

            objectBanner.MeterConfigurationHW = GetValue(ref item);
            objectBanner.MeterConfigurationFW = GetValue(ref item);
            objectBanner.HardwareVersion = GetValue(ref item);
            objectBanner.Firmware = item;
        }

        /// <summary>
        /// A row reads date, time, register type, then values. A line "d, t, 3, 10.5,11" gives the
        /// TimeStamp from d and t, RegisterType 3 and Values ["10.5", "11"]. Convert.ToInt16 throws
        /// if the third field is not a number.
        /// </summary>
        private static void GetDataReadings(List<TR3DataRegisters> objectData, string item)
        {
            var readings = new TR3DataRegisters()
            {
                TimeStamp = GetDateTimeTriacta(ref item),
                RegisterType = Convert.ToInt16(GetValue(ref item)),
                Values = GetReadingValues(ref item)
            };


            objectData.Add(readings);
        }


        private static DateTime GetDateTimeTriacta(ref string item)
        {
            var date = GetValue(ref item);
            var time = GetValue(ref item);

            // Date and time are joined with a space and parsed with the invariant culture,
            // whatever the machine's culture.
            return Convert.ToDateTime(String.Format("{0} {1}", date, time), CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Values are split but not trimmed, and an empty field yields an empty string.
        /// </summary>
        private static List<string> GetReadingValues(ref string item)
        {
            var result = item.Split(',').ToList();
            return result;
        }


        /// <summary>
        /// Returns the text before the first comma, untrimmed, and leaves item with that field and
        /// its comma removed and trimmed. With no comma, IndexOf gives -1 and Substring throws.
        /// </summary>
        private static string GetValue(ref string item)
        {
            var i = item.IndexOf(",");
            String temp = item.Substring(0, i);

            item = item.Remove(0, i + 1).Trim();
            return temp;
        }


    }
}
