/*
 * Serializes a reference to element data as a relative link followed by a size, each written by
 * its PQDifTypes wrapper. c_collection_element writes it in place of embedded values when its flag
 * is 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class link : PQDIfBase
    {
        private PQDifTypes.LINKREL4 linkElement;
        private PQDifTypes.SIZE4 sizeElement;

        public link(int linkelement, int sizelement)
        {
            linkElement = new PQDifTypes.LINKREL4(linkelement);
            sizeElement = new PQDifTypes.SIZE4(sizelement);
        }
        /// <summary>
        /// A default link has a zero offset and a zero size, which is what a default collection
        /// element writes.
        /// </summary>
        public link()
        {
            linkElement = new PQDifTypes.LINKREL4(0);
            sizeElement = new PQDifTypes.SIZE4(0);
        }
        public override byte[] ToBinary()
        {
            List<byte> ListByte = new List<byte>();
            if ((linkElement != null) && (sizeElement != null))
            {
                ListByte.AddRange(linkElement.ToBinary().ToList<byte>());
                ListByte.AddRange(sizeElement.ToBinary().ToList<byte>());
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
