/*
 * Serializes a counted list of unsigned 32-bit values as a SIZE4 count followed by four bytes per
 * UINT4 element, so n elements give 4 + 4n bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class UINT4vector : PQDIfBase
    {
        #region Attributes

        PQDifTypes.SIZE4 count = null;

        PQDifTypes.UINT4[] values = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the caller's UINT4 objects by reference, so later edits to their uint4 fields
        /// show up in the output. Only the first count elements are kept, and a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public UINT4vector(int count, PQDifTypes.UINT4[] values)
        {
            this.count = new PQDifTypes.SIZE4(count);
            this.values = new PQDifTypes.UINT4[this.count.size4];
            for (int i = 0; i < this.count.size4; i++)
            {
                this.values[i] = values[i];
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// For example, count 2 with values 1 and 256 gives 02 00 00 00, then 01 00 00 00, then 00
        /// 01 00 00 on a little-endian host: twelve bytes.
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
