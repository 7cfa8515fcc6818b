/*
 * Declares UserDefinedCaptions operations: read all, add, modify and device captions. No remove
 * member is declared.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IUserDefinedCaptionsService
    {
        List<UserDefinedCaptions> GetUserDefinedCaptions();
        void AddUserDefinedCaption(UserDefinedCaptions userDefinedCaption);
        void ModifyUserDefinedCaption(UserDefinedCaptions userDefinedCaption);
        List<UserDefinedCaptions> GetDeviceUDFCaptions();
    }

}
