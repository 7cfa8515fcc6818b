/*
 * Declares Uom operations: read all, read a given list, single add, modify and remove, and lookup
 * by id.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUomService
    {
        List<Uom> GetUoms();
        /// <summary>
        /// Takes a list of uom strings rather than a single id.
        /// </summary>
        List<Uom> GetUomsByList(List<string> uoms);
        void AddUom(Uom uom);
        void ModifyUom(Uom uom);
        void RemoveUom(Uom uom);
        Uom GetUomById(string uom);
    }
}
