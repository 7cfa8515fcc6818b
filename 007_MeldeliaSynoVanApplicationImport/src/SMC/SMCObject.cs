/*
 * Carries one record as string properties and converts it to and from SMCExportItem by reflection,
 * copying values between public properties that share a name. Properties with no namesake on the
 * other type are skipped, so they stay null when reading and untouched when writing. The implicit
 * operators only call the copying constructor or ToSMCExportItem. SMCObjectComparer treats two of
 * these as equal when NSE and CONTAD match.
 */
using System.Reflection;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    public class SMCObject
    {
        public SMCObject(){}
        /// <summary>
        /// A null exportItem throws NullReferenceException at GetType. A same-named property whose
        /// value is not a string makes SetValue throw ArgumentException.
        /// </summary>
        public SMCObject(SMCExportItem exportItem)
        {
            foreach (var prop in typeof(SMCObject).GetProperties())
            {
                var originalProp = exportItem.GetType().GetProperty(prop.Name);

                if(originalProp != null)
                {
                    prop.SetValue(this, originalProp.GetValue(exportItem, null), null);

                }
            }
        }

        public string NCUENTA { get; set; }
        public string MANZANA { get; set; }
        public string PROGRESO { get; set; }
        public string DIRECCION { get; set; }
        public string LOCALIZACION { get; set; }
        public string NOMBRE { get; set; }
        public string TAR { get; set; }
        public string CONTAD { get; set; }
        public string NDIG { get; set; }
        public string FACTO { get; set; }
        public string DUMMY { get; set; }
        public string ACUMCC { get; set; }
        public string UBICACI { get; set; }
        public string ESTRA { get; set; }
        public string CARG { get; set; }
        public string NSE { get; set; }
        public string MARCA { get; set; }
        public string TARIFA { get; set; }
        public string CIIU { get; set; }
        public string DESVIACION { get; set; }
        public string FOTO { get; set; }
        public string CERTIFICAR { get; set; }
        public string BARRIO { get; set; }
        public string ESTLEC { get; set; }
        public string NOTESPE { get; set; }
        public string LACTUAL { get; set; }
        public string FHLACTUINI { get; set; }
        public string FHLACTUFIN { get; set; }
        public string NUMINTEN { get; set; }
        public string CODANOM { get; set; }
        public string DUMMY2 { get; set; }
        public string ZONA { get; set; }
        public string GRUPO { get; set; }
        public string SUBGRUP { get; set; }
        public string OBSERVACION { get; set; }
        public string OBSADICIONAL { get; set; }
        public string BANDERA { get; set; }
        public string DESVPORC { get; set; }
        public string CFACT { get; set; }
        public string CRITPORC { get; set; }
        public string PREMEN { get; set; }
        public string CODMEN { get; set; }
        public string EPICA { get; set; }
        public string RESERVA { get; set; }

        /// <summary>
        /// A null smcObject throws NullReferenceException when ToSMCExportItem is called on it.
        /// </summary>
        public static implicit operator SMCExportItem(SMCObject smcObject)
        {
            return smcObject.ToSMCExportItem();
        }

        public static implicit operator SMCObject(SMCExportItem exportItem)
        {
            return new SMCObject(exportItem);
        }

        /// <summary>
        /// Builds a fresh SMCExportItem and fills its matching properties from this object, then
        /// sets the wait flags.
        /// </summary>
        public SMCExportItem ToSMCExportItem()
        {
            var exportItem = new SMCExportItem();

            foreach (var prop in typeof(SMCObject).GetProperties())
            {
                var originalProp = exportItem.GetType().GetProperty(prop.Name);

                if (originalProp != null)
                {
                    originalProp.SetValue(exportItem, prop.GetValue(this, null), null);

                }
            }
            // These flags are set to true for every record, since this class carries no error
            // message to test, unlike the CD record's conversion.
            exportItem.CallerWait = true;
            exportItem.UnpackerWait = true;
            return exportItem;
        }
    }
}
