/*
 * Serializes a counted byte list as a SIZE4 count followed by one byte per UINT1 element, with no
 * padding, so n elements give 4 + n bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class UINT1vector : PQDIfBase

    {
        #region Attributes

        PQDifTypes.SIZE4 count = null;

        PQDifTypes.UINT1[] values = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps references to the caller's UINT1 objects rather than copying them, so changing an
        /// element's uint1 field after construction changes what ToBinary writes. Short or null
        /// arrays and negative counts throw as they do in REAL8Vector.
        /// </summary>
        public UINT1vector(int count, PQDifTypes.UINT1[] values)
        {
            this.count = new PQDifTypes.SIZE4(count);
            this.values = new PQDifTypes.UINT1[this.count.size4];
            for (int i = 0; i < this.count.size4; i++)
            {
                this.values[i] = values[i];
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// For example, count 3 with bytes 7, 8 and 9 gives 03 00 00 00 07 08 09 on a little-endian
        /// host.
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
