/*
 * Groups two ReadRegs sequences in one object, one as old readings and one as new.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    internal class RegisterReadings
    {
        /// <summary>
        /// Both properties stay null until assigned, since neither has an initializer.
        /// </summary>
        public IEnumerable<ReadRegs> OldReadings { get; set; }
        public IEnumerable<ReadRegs> NewReadings { get; set; }
    }
}
