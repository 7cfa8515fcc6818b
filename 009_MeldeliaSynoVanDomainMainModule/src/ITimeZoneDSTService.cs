/*
 * Declares TimeZoneDST operations: read all entries, and add, modify or remove one entry at a
 * time.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ITimeZoneDSTService
    {
        List<TimeZoneDST> GetTimeZoneDSTs();
        void AddTimeZoneDST(TimeZoneDST timeZoneDST);
        void ModifyTimeZoneDST(TimeZoneDST timeZoneDST);
        void RemoveTimeZoneDST(TimeZoneDST timeZoneDST);
    }
}
