/*
 * Serializes a counted collection as a SIZE4 count followed by that many collection elements, each
 * as c_collection_element.ToBinary produces it. The constructor allocates one default element per
 * count, and callers may replace entries in the public array before serializing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.PQDif.MapObjects;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    /// <summary>
    /// Representa a collection in PQDIF object
    /// </summary>
    public class PQDifCollection : PQDIfBase
    {
        private PQDifTypes.SIZE4 count;

        /// <summary>
        /// Array of elements amount
        /// </summary>
        public c_collection_element[] ceElements;

        /// <summary>
        /// Create a new collection 
        /// </summary>
        /// <param name="count">Amount of elements amount</param>
        public PQDifCollection(int count)
        {
            this.count = new PQDifTypes.SIZE4(count);
            // The array length comes from the wrapped count, so it matches the count-driven loop
            // in ToBinary unless ceElements is reassigned.
            ceElements = new c_collection_element[this.count.size4];
            for (int index = 0; index < ceElements.Length; index++)
            {
                ceElements[index] = new c_collection_element();
            }

        }
        public override byte[] ToBinary()
        {
            List<byte> ListByte = new List<byte>();
            if ((count != null) && (ceElements != null))
            {

                ListByte.AddRange(count.ToBinary().ToList<byte>());
                // The loop runs by count.size4, not by ceElements.Length, so a replacement array
                // needs at least that many entries.
                for (int index = 0; index < count.size4; index++)
                {
                    ListByte.AddRange(ceElements[index].ToBinary().ToList<byte>());
                }
            }
            else
            {
                byte temp = 0;
                ListByte.Add(temp);
            }
            return ListByte.ToArray();
        }
    }

}
