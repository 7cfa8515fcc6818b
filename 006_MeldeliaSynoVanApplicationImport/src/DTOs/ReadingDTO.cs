/*
 * Carries one meter reading: variable name, local and UTC start and end times, value, usage,
 * demand, unit, type, duration and flags. It also holds links to its device and variable, which
 * are kept out of the XML.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.Core;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]   
    public class ReadingDTO
    {
        /// <summary>
        /// All four dates default to DateTime.Now, which is local time even for the UTC pair. A
        /// reading whose dates are never set therefore looks as if it was taken when the object was
        /// created. The unit defaults to Count and DstApplied to false.
        /// </summary>
        public ReadingDTO()
        {        
            this.UoM = PSUoM.Count;
            this.Milisecond = 0;
            this.Second = 0;

            this.ReadingDate = DateTime.Now;
            this.ReadingEndDate = DateTime.Now;

            this.UTCDate = DateTime.Now;
            this.UTCEndDate = DateTime.Now;

            this.DstApplied = false;
        }

        public string VariableName { get; set; }

         public DateTime UTCDate { get; set; }

         public DateTime UTCEndDate { get; set; }

         public DateTime ReadingDate { get; set; }

         public DateTime ReadingEndDate { get; set; }

         public double? Value { get; set; }
         public double Usage { get; set; }
         public double Demand { get; set; }

         public bool DstApplied { get; set; }

         public string Flags { get; set; }

         public PSUoM UoM { get; set; }
         public int Milisecond { get; set; }
         public int Second { get; set; }

         public PSVarType VariableType { get; set; }

         public double Duration { get; set; }

         public double? ReadVal { get; set; }
         public string StringValue { get; set; }

         /// <summary>
         /// Excluded from serialization, so both links are null after a reading is deserialized.
         /// </summary>
         [XmlIgnore]
         public DeviceDTO Device { get; set; }
         [XmlIgnore]
         public DeviceVariableDTO Variable { get; set; }

        
    }
}
