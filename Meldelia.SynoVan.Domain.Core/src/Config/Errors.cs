/*
 * Gives each failing operation of the device store its own int code. The values run consecutively
 * from 2400 to 2408 with no repeats, so a code received with an error maps back to exactly one
 * constant here.
 */
namespace Meldelia.SynoVan.Domain.Core.Config
{
    /// <summary>
    /// PSException codes of the device repository (DeviceCustomRepository), passed as int.
    /// </summary>
    public static class Errors
    {
        public const int IERR_OP_DEVICE_SAVE = 2400;
        public const int IERR_SERVICE_ADD_ITEMS = 2401;
        public const int IERR_OP_DEVICE_UPDATING = 2402;
        public const int IERR_OP_DEVICE_LOAD_FOR_IMPORT = 2403;
        public const int IERR_OP_DEVICE_FOR_MOBILE_IMPORT_LOAD_FOR_IMPORT = 2404;
        public const int IERR_LOADING_DEVICE_WITH_RELAYS = 2405;
        public const int IERR_OP_DEVICE_LOADING_BY_FIELD = 2406;
        public const int IERR_OP_DEVICE_LOADING_TO_EXPORT = 2407;
        public const int IERR_OP_DEVICE_LOAD_FOR_PING = 2408;
    }
}
