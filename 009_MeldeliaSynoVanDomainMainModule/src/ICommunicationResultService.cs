/*
 * Contract with a single Add that stores a CommunicationResult and returns a bool.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ICommunicationResultService
    {
        bool Add(CommunicationResult item);
    }
}
