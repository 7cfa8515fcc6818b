/*
 * Contract that only lists all ConnectionType entries.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IConnectionTypeService
    {
        List<ConnectionType> GetConnectionTypes();
    }
}
