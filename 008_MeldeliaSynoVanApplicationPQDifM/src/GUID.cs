/*
 * Holds a 128-bit identifier as one 32-bit field, two 16-bit fields and an eight-byte array. It
 * serializes the three numeric fields in little-endian order whatever the host's byte order, then
 * appends the array unchanged. The parameterless constructor keeps the preset field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class GUID : PQDIfBase
    {
        private UInt32 Data1 = 0x89738618;
        private UInt16 Data2 = 0xF1C3;
        private UInt16 Data3 = 0x11CF;
        private Byte[] Data4 = { 0x9D, 0x89, 0x00, 0x80, 0xC7, 0x2E, 0x70, 0xA3 };

        public GUID(UInt32 Data1,UInt16 Data2, UInt16 Data3, byte[] Data4)
        {
            this.Data1 = Data1;
            this.Data2 = Data2;
            this.Data3 = Data3;
            this.Data4 = Data4;
        }
        public GUID()
        {
        //Nothing to do here
        }
        public override byte[] ToBinary()
        {
            List<byte> ListByte = new List<byte>();
            // On a big-endian host, GetLittleEndian reverses the bytes BitConverter returns, so
            // both branches yield the same output; for example, Data2 = 0xF1C3 becomes C3 F1.
            if (BitConverter.IsLittleEndian)
            {
                ListByte.AddRange(BitConverter.GetBytes(Data1).ToList<byte>());
                ListByte.AddRange(BitConverter.GetBytes(Data2).ToList<byte>());
                ListByte.AddRange(BitConverter.GetBytes(Data3).ToList<byte>());

            }
            else
            {
                List<byte> lit = GetLittleEndian(BitConverter.GetBytes(Data1));
                ListByte.AddRange(lit);
                lit = GetLittleEndian(BitConverter.GetBytes(Data2));
                ListByte.AddRange(lit);
                lit = GetLittleEndian(BitConverter.GetBytes(Data3));
                ListByte.AddRange(lit);
            }
                     ListByte.AddRange(Data4.ToList<byte>());

            return ListByte.ToArray();
         }
    }

}
