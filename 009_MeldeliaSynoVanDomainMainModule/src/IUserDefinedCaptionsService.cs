/*
 * Contract for user-defined captions: list all, add, modify or remove one, and
 * GetDeviceUDFCaptions, which the implementation forwards to a repository query of the same name.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUserDefinedCaptionsService
    {
        List<UserDefinedCaptions> GetUserDefinedCaptions();

        void AddUserDefinedCaption(UserDefinedCaptions userDefinedCaption);

        void RemoveUserDefinedCaption(UserDefinedCaptions userDefinedCaption);

        void ModifyUserDefinedCaption(UserDefinedCaptions userDefinedCaption);

        List<UserDefinedCaptions> GetDeviceUDFCaptions();
    }
}
