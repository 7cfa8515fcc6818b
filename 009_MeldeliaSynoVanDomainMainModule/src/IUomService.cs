/*
 * Units-of-measure contract: list all or only those named in a list, look one up by id, and add,
 * modify or remove one.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUomService
    {
        List<Uom> GetUoms();

        List<Uom> GetUomsByList(List<string> uoms);

        void AddUom(Uom uom);

        void RemoveUom(Uom uom);

        Uom GetUomById(string uom);

        void ModifyUom(Uom uom);
    }
}
