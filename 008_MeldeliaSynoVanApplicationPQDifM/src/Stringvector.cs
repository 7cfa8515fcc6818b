/*
 * Serializes text as a SIZE4 character count followed by one byte per character, zero-padded up to
 * a multiple of four bytes. Empty text or a non-positive count is written instead as a count of 1
 * and four zero bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class Stringvector : PQDIfBase
    {
        #region Attributes

        PQDifTypes.SIZE4 count = null;

        PQDifTypes.UINT1[] values = null;

        #endregion

        #region Constructorr

        public Stringvector(int count, string value)
        {
            // A null value still takes this branch, because null differs from String.Empty. Each
            // value[i] then throws, the catch turns every slot into zero, and the output is all
            // zero bytes after the count.
            if (count > 0 && value != String.Empty)
            {
                int toFill = 0;
                
                this.count = new PQDifTypes.SIZE4(count);
                // For example, count 5 gives toFill 3 and an eight-slot array, while count 8 needs
                // no padding.
                if (this.count.size4 % 4 != 0)
                {
                    toFill = 4 - (this.count.size4 % 4);
                }

                values = new PQDifTypes.UINT1[this.count.size4 + toFill];

                for (int i = 0; i < this.count.size4 + toFill; i++)
                {
                    try
                    {
                        // The char cast keeps only the low eight bits, so characters above 255
                        // lose their high byte. Indexes past the end of value throw and become
                        // zero, while padding slots take value's characters beyond count when the
                        // text is that long.
                        values[i] = new PQDifTypes.UINT1((byte)value[i]);
                    }
                    catch {
                        values[i] = new PQDifTypes.UINT1(0);
                    }
                }
            }
            else
            {
                // Non-positive counts and empty text land here, giving count 1 and four zero
                // bytes, eight bytes in all.
                this.count = new PQDifTypes.SIZE4(1);

                values = new PQDifTypes.UINT1[4];

                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = new PQDifTypes.UINT1(0);
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The count written is the unpadded count passed in, while the bytes after it include the
        /// padding. For example, count 5 with "ABCDE" gives 05 00 00 00, then A B C D E, then 0 0 0
        /// on a little-endian host.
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
