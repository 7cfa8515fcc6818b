/*
 * Declares the members a reading exposes: a variable id, a timestamp, and value, usage and demand
 * figures.
 */
using System;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public interface IReading
    {
        string IdVar { get; set; }
        DateTime DateTime { get; set; }
        double ReadingValue { get; set; }
        double ReadingUsage { get; set; }
        double ReadingDemand { get; set; }
    }
}
