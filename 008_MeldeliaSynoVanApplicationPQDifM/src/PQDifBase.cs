using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    /// <summary>
    /// PQDif base roor object
    /// </summary>
    public abstract class PQDIfBase
    {
        /// <summary>
        /// Serialize the type 
        /// </summary>
        /// <returns>Return the type serialized</returns>
        public abstract byte[] ToBinary();

        /// <summary>
        /// Object serialized 
        /// </summary>
        public byte[] ObjectSerialized
        {
            // Serializes again on every read, so repeated reads cost a full rebuild each time.
            get
            {
                return ToBinary();
            }
        }


        /// <summary>
        /// Size of the serialized object
        /// </summary>
        public int SelfSize
        {
            get
            {
                // Builds the whole byte array just to measure it; callers that need both bytes and
                // size should use ObjectSerialized once and take its Length.
                return ToBinary().Length;
            }
        }

        /// <summary>
        /// Convert the bytes to the right representation(little or big endian)
        /// </summary>
        /// <param name="arrayOfbytes">byte to compare and convert</param>
        /// <returns>Bytes to the right endian</returns>
        public List<byte> GetLittleEndian(byte[] arrayOfbytes)
        {
            List<byte> listlittleendian = new List<byte>();

            for (int i = arrayOfbytes.Length - 1; i >= 0; i--)
            {
                listlittleendian.Add(arrayOfbytes[i]);
            }
            return listlittleendian;
        }

    }

}
