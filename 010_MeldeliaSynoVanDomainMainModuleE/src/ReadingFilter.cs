/*
 * Groups the settings of a reading filter: device and channel lists, a DynamicDate next to an
 * InitialDate to FinalDate range, and the Usage, Demand and IsVitualDevice flags.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class ReadingFilter
    {
        #region | Properties |

        public string Description { get; set; }

        public PSVarType VarType { get; set; }

        /// <summary>
        /// There is no initializer, so Devices and Channels stay null until assigned.
        /// </summary>
        public List<string> Devices { get; set; }

        public List<string> Channels { get; set; }

        public DynamicDate DynamicDate { get; set; }

        public DateTime InitialDate { get; set; }

        public DateTime FinalDate { get; set; }

        public bool Usage { get; set; }

        public bool Demand { get; set; }

        public bool IsVitualDevice { get; set; }

        #endregion | Properties
    }
}
