/*
 * Marks a record property with the byte position and length of its field. SecondLength is off by
 * default.
 */
using System;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class MV90Attribute : Attribute
    {
        public MV90Attribute()
        {
            HasSecondLength = false;
            SecondLength = 0;
        }

        public int Length { get; set; }

        public int StartPosition { get; set; }

        public bool HasSecondLength { get; set; }
        
        public int SecondLength { get; set; }
    }
}
