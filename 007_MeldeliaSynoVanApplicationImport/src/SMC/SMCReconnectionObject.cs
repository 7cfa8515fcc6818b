/*
 * Holds five string properties of a reconnection record, with no behaviour or checks of its own.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    public class SMCReconnectionObject
    {
        public string NoCuenta { get; set; }
        public string Manzana { get; set; }
        public string Progreso { get; set; }
        public string Direccion { get; set; }
        public string Localizacion { get; set; }
    }
}
