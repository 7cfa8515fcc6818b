namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions
{
    /// <summary>
    /// Named codes for PSException, in the range of the repositories' numeric codes.
    /// </summary>
    public enum ExceptionCodes
    {
        ErrorLoadingClients = 2300,
        ErrorDeletingCallSchedules = 2301,
        ErrorRemovingDeviceLastRead = 2302,
        ErrorMoveOGWData = 2303
    }
}
