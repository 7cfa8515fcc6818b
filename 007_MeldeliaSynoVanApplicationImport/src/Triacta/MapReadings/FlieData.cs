/*
 * Reduces any of the three settings header types to one shape: the unit serial, PT ratio, interval
 * and model number copied as strings, plus a list of slave names. Duplicate names are dropped with
 * Distinct, which keeps the first occurrence and its order. For the 6320 header the names come
 * from each Circuit's Name. For both 6312 headers each Meter_Name string loses everything up to
 * and including its first comma. Each constructor walks file.Slave directly, so that array must
 * not be null.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta.MapReadings
{
    public class FlieData
    {
        public string UnitSerial { set; get; }
        public string PT_Ratio { set; get; }
        public string Interval { set; get; }
        public string ModelNum { set; get; }
        public List<string> Slaves { get; set; }


        /// <summary>
        /// Circuit names are copied as they are; null names would also be kept, once.
        /// </summary>
        public FlieData(Header6320Xml file)
        {


            List<string> result = new List<string>();

            this.UnitSerial = file.UnitSerial;
            this.PT_Ratio = file.PT_Ratio;
            this.Interval = file.Interval;
            this.ModelNum = file.ModelNum;
            for (int i = 0; i < file.Slave.Length; i++)
            {
                result.Add(file.Slave[i].Name);
            }

            this.Slaves = result.Distinct().ToList<string>();


        }
        public FlieData(Header6312_1PXml file)
        {


            List<string> result = new List<string>();

            this.UnitSerial = file.UnitSerial;
            this.PT_Ratio = file.PT_Ratio;
            this.Interval = file.Interval;
            this.ModelNum = file.ModelNum;
            for (int i = 0; i < file.Slave.Length; i++)
            {
                var slave = file.Slave[i];
                // "3,Main Panel" becomes "Main Panel". A string without a comma stays whole,
                // because IndexOf gives -1 and the removal count is 0.
                slave = slave.Remove(0, slave.IndexOf(",") + 1);
                result.Add(slave);
            }

            this.Slaves = result.Distinct().ToList<string>();


        }
        public FlieData(Header6312_2PXml file)
        {


            List<string> result = new List<string>();

            this.UnitSerial = file.UnitSerial;
            this.PT_Ratio = file.PT_Ratio;
            this.Interval = file.Interval;
            this.ModelNum = file.ModelNum;
            for (int i = 0; i < file.Slave.Length; i++)
            {
                var slave = file.Slave[i];
                // "3,Main Panel" becomes "Main Panel". A string without a comma stays whole,
                // because IndexOf gives -1 and the removal count is 0.
                slave = slave.Remove(0, slave.IndexOf(",") + 1);
                result.Add(slave);
            }

            this.Slaves = result.Distinct().ToList<string>();


        }
    }
}
