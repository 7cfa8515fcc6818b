/*
 * Maps one fixed-layout trailer record onto typed properties. The constructor hands the raw bytes
 * and encoding to the base class, and each MV90 attribute gives the position and length of a field
 * within the record.
 */
using System;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class TrailerRecordLayout0 : MV90MainFrame
    {
        /// <summary>
        /// The two values for the base constructor are read from bytes 0–1 and 2–3 of the data.
        /// </summary>
        public TrailerRecordLayout0(byte[] data, System.Text.Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true), MV90Helper.GetInt16Value(data, 2, 2, true), data, encoding)
        {
        }

        [MV90(Length = 20, StartPosition = 0)]
        public String CustomerId { get; set; }

        [MV90(Length = 10, StartPosition = 20)]
        public Int32 TotalCustomers { get; set; }

        [MV90(Length = 10, StartPosition = 30)]
        public Int32 TotalRecordCount { get; set; }

        /// <summary>
        /// Fields are contiguous: positions 0–19, 20–29 and 30–39, then padding fills 40–199 so
        /// that TimeStamp starts at 200.
        /// </summary>
        [MV90(Length = 160, StartPosition = 40)]
        public String Padding { get; set; }

        [MV90(Length = 6, StartPosition = 200, HasSecondLength = true, SecondLength = 4)]
        public DateTime? TimeStamp { get; set; }
    }
}
