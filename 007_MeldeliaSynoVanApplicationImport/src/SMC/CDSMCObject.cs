/*
 * Carries one record as string properties and converts it to and from SMCCDExportItem by
 * reflection, pairing each public property of this class with the export item's property of the
 * same name. Properties without a match on the other side are skipped, so they stay null when
 * reading and untouched when writing. The implicit operators only call the copying constructor or
 * ToSMCExportItem. ORDERNO rejects values over 12 characters on every path that sets it.
 */
using System;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Reflection;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    public class CDSMCObject
    {
        public CDSMCObject()
        { }
        /// <summary>
        /// A null exportItem throws NullReferenceException at GetType. An ORDERNO over 12
        /// characters reaches the setter through PropertyInfo.SetValue, which wraps the setter's
        /// ArgumentOutOfRangeException in a TargetInvocationException.
        /// </summary>
        public CDSMCObject(SMCCDExportItem exportItem)
        {
            foreach (var prop in typeof(CDSMCObject).GetProperties())
            {
                var originalProp = exportItem.GetType().GetProperty(prop.Name);

                if (originalProp != null)
                {
                    prop.SetValue(this, originalProp.GetValue(exportItem, null), null);

                }
            }
        }


        /// <summary>
        /// Backing field for ORDERNO, so the setter can check length before storing.
        /// </summary>
        private string orderNo;
        public string CONTRACTOR { get; set; }

        public string ORDERNO
        {
            get { return orderNo; }
            set
            {
                // A null value is stored as is.
                if (value != null && value.Length > 12)
                {
                    throw new ArgumentOutOfRangeException("ORDERNO", "Longitud de numero de orden mayor a estipulada: [12]");
                }
                orderNo = value;
            }
        }
        public string SVCNO { get; set; }
        public string EMISIONDT { get; set; }
        public string OPTYPE { get; set; }
        public string ORDSUBTP { get; set; }
        public string OPMOTIVE { get; set; }
        public string RATE { get; set; }
        public string OWNER { get; set; }
        public string ADDRESS { get; set; }
        public string LOCALIZATION { get; set; }
        public string STATECODE { get; set; }
        public string STATEDESCRIPTION { get; set; }
        public string SLEVEL { get; set; }
        public string SUCURSAL { get; set; }
        public string CYCLE { get; set; }
        public string GROUP { get; set; }
        public string BLOCK { get; set; }
        public string CORRELATIVE { get; set; }
        public string MODEL { get; set; }
        public string BRAND { get; set; }
        public string NUMBER { get; set; }
        public string DEBT { get; set; }
        public string DEBTAGE { get; set; }
        public string PRIORITY { get; set; }
        public string OBSERVATIONS { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// A null smcObject throws NullReferenceException, since ToSMCExportItem is called on it.
        /// </summary>
        public static implicit operator SMCCDExportItem(CDSMCObject smcObject)
        {
            return smcObject.ToSMCExportItem();
        }

        public static implicit operator CDSMCObject(SMCCDExportItem exportItem)
        {
            return new CDSMCObject(exportItem);
        }

        public SMCCDExportItem ToSMCExportItem()
        {
            var exportItem = new SMCCDExportItem();

            foreach (var prop in typeof(CDSMCObject).GetProperties())
            {
                var originalProp = exportItem.GetType().GetProperty(prop.Name);

                if (originalProp != null)
                {
                    originalProp.SetValue(exportItem, prop.GetValue(this, null), null);

                }
            }
            // ErrorMessage has just been copied from this object, so the three wait flags are true
            // only when it is null or empty. A record that carries any message gets false for each
            // flag.
            exportItem.CallerWait = string.IsNullOrEmpty(exportItem.ErrorMessage);
            exportItem.CallerWait1 = string.IsNullOrEmpty(exportItem.ErrorMessage);
            exportItem.UnpackerWait = string.IsNullOrEmpty(exportItem.ErrorMessage);
            return exportItem;
        }
    }
}
