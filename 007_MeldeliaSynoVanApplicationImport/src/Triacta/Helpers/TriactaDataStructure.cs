/*
 * Holds the parsed form of a Triacta export: one banner of meter identity strings and a list of
 * timestamped register rows, filled by TriactaCreateObject line by line.
 */
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Helpers
{
    public class TR3Banner
    {
        public string MeterModel { get; set; }
        public string MeterConfigurationHW { get; set; }
        public string MeterConfigurationFW { get; set; }
        public string HardwareVersion { get; set; }
        public string Firmware { get; set; }

    }

    public class TR3DataRegisters
    {
        public DateTime TimeStamp { get; set; }
        public Int16 RegisterType { get; set; }
        /// <summary>
        /// Raw strings in column order, exactly as split from the line.
        /// </summary>
        public List<string> Values { get; set; }
    }

    public class TR3DataStructure
    {
        /// <summary>
        /// Both members start non-null, so the parser can set banner fields and add rows without
        /// null checks.
        /// </summary>
        public TR3DataStructure()
        {
            GeneralSettings = new TR3Banner();
            Data = new List<TR3DataRegisters>();

        }
        public TR3Banner GeneralSettings { get; set; }
        public List<TR3DataRegisters> Data { get; set; }
    }
}
