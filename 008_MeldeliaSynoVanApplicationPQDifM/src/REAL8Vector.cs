/*
 * Serializes a counted list of doubles as a four-byte SIZE4 count followed by each element's eight
 * REAL8 bytes, so a count of n yields 4 + 8n bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class REAL8Vector: PQDIfBase
    {
        #region Attributes

        PQDifTypes.SIZE4 count = null;

        PQDifTypes.REAL8[] values = null;

        #endregion

        #region Constructor
        
        /// <summary>
        /// Copies the first count elements into new REAL8 objects, so later edits to the caller's
        /// array or its elements don't reach the output. If values has fewer than count elements,
        /// IndexOutOfRangeException is thrown; a null array or null element throws when reached,
        /// and a negative count makes the allocation throw OverflowException.
        /// </summary>
        public REAL8Vector(int count, PQDifTypes.REAL8[] values)
        {
            this.count = new PQDifTypes.SIZE4(count);
            this.values = new PQDifTypes.REAL8[this.count.size4];
            for (int i = 0; i < this.count.size4; i++)
            {
                this.values[i] = new PQDifTypes.REAL8(values[i].real8);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// For example, count 2 with 1.0 and 2.5 gives 4 count bytes then 16 value bytes, 20 bytes
        /// in all; count 0 gives just the four count bytes.
        /// </summary>
        public override byte[] ToBinary()
        {
            List<byte> list = new List<byte>();
            if (count != null && values != null)
            {
                list.AddRange(count.ToBinary().ToList());
                for (int i = 0; i < values.Length; i++)
                {
                    list.AddRange(values[i].ToBinary().ToList());
                }
            }
            else
            {
                byte B = (byte)0;
                list.Add(B);

            }
            return list.ToArray();
        }

        #endregion
    }
}
