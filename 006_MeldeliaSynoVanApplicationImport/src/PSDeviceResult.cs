/*
 * Collects per-device counters for documents read and saved, two more counters, last-saved and
 * last-in-database timestamps, an error text and a socket flag, with no logic of its own.
 */
using System;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
       /// <summary>
        /// Contains de number of read's documents and saved
        /// </summary>
        public class PSDeviceResult
        {      
            /// <summary>
            /// Every counter starts at 0 and every timestamp at DateTime.MinValue until a caller
            /// sets it.
            /// </summary>
            public int EvenDoc { get; set; }
            public int RegDoc { get; set; }
            public int LpDoc { get; set; }

            public int EvenSave { get; set; }
            public int RegSave { get; set; }
            public int LpSave { get; set; }

            public int LpOld { get; set; }
            public int LpNew { get; set; }
            
            public DateTime LastReadSaveRG { get; set; }
            public DateTime LastReadSaveLP { get; set; }

            public DateTime LastReadRGinDB { get; set; }
            public DateTime LastReadLPinDB { get; set; }
            
            public string exception { get; set; }
            public bool enableSocket { get; set; }
        }
}
