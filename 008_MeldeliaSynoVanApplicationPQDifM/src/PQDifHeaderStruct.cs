using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    /// <summary>
    /// Representa the start header struct 
    /// </summary>
    public class PQDifHeaderStruct:PQDIfBase
    {
        /// <summary>
        /// Data4 here is the static array below. Static initialization runs before any instance
        /// exists, so it is already set when this field initializes.
        /// </summary>
        public GUID guidRecordSignature = new GUID(0x4A111440, 0xE49F, 0x11CF, Data4);
        public GUID tagRecordType;
        /// <summary>
        /// Readonly and fixed at 64 no matter which fields are actually written.
        /// </summary>
        public readonly PQDifTypes.SIZE4 sizeHeader = new PQDifTypes.SIZE4(64);
        public PQDifTypes.SIZE4 sizeData;
        public PQDifTypes.LINKABS4 linkNextRecord;
        public PQDifTypes.UINT4 checksum;
        public PQDifTypes.UINT4[] auiReserved = new PQDifTypes.UINT4[4];
        private bool NeededCheckSum;

        private static byte[] Data4 = { 0x99, 0x00, 0x50, 0x51, 0x44, 0x49, 0x46, 0x00  };
        /// <summary>
        /// Create a new record header with all information
        /// </summary>
        /// <param name="guid">GUID of the object type</param>
        /// <param name="sizedata">Size of the content</param>
        /// <param name="linknextrecord">Pointer to next object</param>
        /// <param name="checksumneed">Calculate checksum?</param>
        /// <param name="checksum">Checksum of object(NEED "CALCULAR" EXTERNAL)</param>
        public PQDifHeaderStruct(GUID guid, int sizedata, int linknextrecord, bool checksumneed, uint checksum = 0)
        {
            tagRecordType = guid;
            sizeData = new PQDifTypes.SIZE4(sizedata);
            linkNextRecord = new PQDifTypes.LINKABS4(linknextrecord);
            // When false, a zero word is written in place of the checksum so the header keeps
            // the size sizeHeader states.
            NeededCheckSum = checksumneed;
            // The checksum is only stored here, never computed; callers pass the value they want
            // written.
            this.checksum = new PQDifTypes.UINT4(checksum);
            // Reserved words are zeroed so the tail of the header is deterministic.
            for (int index = 0; index < auiReserved.Length; index++)
            {
                auiReserved[index] = new PQDifTypes.UINT4(0);
            }
        }

        public override byte[] ToBinary()
        {
            List<byte> ListByte = new List<byte>();
            if ((guidRecordSignature != null) && (tagRecordType != null) && (sizeHeader != null) &&
                (sizeData != null) && (linkNextRecord != null) && (checksum != null) &&
                (auiReserved != null))
            {
                //Add all objects to the list of bytes
                ListByte.AddRange(guidRecordSignature.ToBinary().ToList<byte>());
                // Field order is the header layout: signature, record type, header size, data
                // size, next-record link, optional checksum, reserved.
                ListByte.AddRange(tagRecordType.ToBinary().ToList<byte>());
                ListByte.AddRange(sizeHeader.ToBinary().ToList<byte>());
                ListByte.AddRange(sizeData.ToBinary().ToList<byte>());
                ListByte.AddRange(linkNextRecord.ToBinary().ToList<byte>());
                if (NeededCheckSum != false)
                {
                    ListByte.AddRange(checksum.ToBinary().ToList<byte>());
                }
                else
                {
                    ListByte.AddRange(new PQDifTypes.UINT4(0).ToBinary().ToList<byte>());
                }
                for (int index = 0; index < auiReserved.Length; index++)
                {
                    ListByte.AddRange(auiReserved[index].ToBinary().ToList<byte>());
                }
            }
            else
            {
                // Any null field yields a single zero byte in place of the header.
                byte temp = 0;
                ListByte.Add(temp);
            }
            return ListByte.ToArray();
        }
    }
}
