/*
 * Two enumerations name export and import formats by fixed integer codes, so casting an int to
 * either type maps it to the name written here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport
{
    /// <summary>
    /// No member is 0, so default(ExportType) matches no name.
    /// </summary>
    public enum ExportType
    {
        SMC = 1,
        SMCCD = 2,
        CCEE=3,
        CMEP=4,
        PQDIF=5,
        IEE=6,
        MainFrame=7,
        SMCExportPivot=8,
        REQUESTED_VE=9

        
    }

    public enum ImportType
    {
        /// <summary>
        /// Zero is the default, so an unset ImportType reads as ALL.
        /// </summary>
        ALL = 0,
        AMRDEF = 1,
        SMC = 2,
        PGEPICA = 3,
        SCADA = 4,
        SPL = 5,
        Triacta=6,
        IEE = 7, 
        MeterSync = 8,
        MobileImport = 9,
        AMR = 10,
    }

}
