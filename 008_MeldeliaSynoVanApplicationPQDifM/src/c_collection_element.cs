/*
 * Serializes one element of a PQDif collection as a tag identifier, element and physical type
 * codes, an embedded flag and a reserved field. These are followed either by a link to the data or
 * by the embedded value bytes. The flag set at construction decides which of these ToBinary
 * writes, and PQDifCollection calls ToBinary once per element, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.PQDif.MapObjects;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    /// <summary>
    /// Collection element
    /// </summary>
    public class c_collection_element : PQDIfBase
    {
        /// <summary>
        /// The field initializers give a default element a preset tag, zero codes, flag 0 and a
        /// zero link, so the parameterless constructor needs no body.
        /// </summary>
        private GUID tagElement = new GUID();
        private PQDifTypes.INT1 typeElement = new PQDifTypes.INT1(0);
        private PQDifTypes.INT1 typePhysical = new PQDifTypes.INT1(0);
        private PQDifTypes.BOOL1 isEmbedded = new PQDifTypes.BOOL1(0);
        private PQDifTypes.INT1 reserved = new PQDifTypes.INT1(0);
        private link link = new link();
        /// <summary>
        /// There are eight slots, and they stay null unless the constructor copies embedded values;
        /// null slots are skipped when writing.
        /// </summary>
        private PQDifTypes.UINT1[] valueEmbedded  = new PQDifTypes.UINT1[8];

        /// <summary>
        /// Create a new collection element
        /// </summary>
        /// <param name="tagelement">Tag element</param>
        /// <param name="typeelement">Type of element</param>
        /// <param name="typephysical">Physical type</param>
        /// <param name="isEmbedded">Is embedded?</param>
        /// <param name="link">Link to external ibject</param>
        public c_collection_element(GUID tagelement, sbyte typeelement, sbyte typephysical, sbyte isEmbedded, byte[] valueembedded = null, link link = null)
        {
            this.tagElement = tagelement;
            typeElement = new PQDifTypes.INT1(typeelement);
            typePhysical = new PQDifTypes.INT1(typephysical);
            this.isEmbedded = new PQDifTypes.BOOL1(isEmbedded);
            if (link != null)
            {
                this.link = link;
            }
            // Values are copied only when the flag is exactly 1. The source array must then hold
            // at least eight bytes, because the loop reads by the slot count, not by the source
            // length.
            if ((valueembedded != null) && (isEmbedded == 1))
            {
                for (int i = 0; i < valueEmbedded.Length; i++)
                {
                    valueEmbedded[i] = new PQDifTypes.UINT1(valueembedded[i]);
                }
            }
        }

        public c_collection_element()
        {
            //Nothin to do
        }

        public override byte[] ToBinary()
        {
            List<byte> ListByte = new List<byte>();

            if ((tagElement != null) && (typeElement != null) && (typePhysical != null) && (isEmbedded != null) && (reserved != null) && (link != null) && (valueEmbedded != null))
            {
                ListByte.AddRange(tagElement.ToBinary().ToList<byte>());
                ListByte.AddRange(typeElement.ToBinary().ToList<byte>());
                ListByte.AddRange(typePhysical.ToBinary().ToList<byte>());
                ListByte.AddRange(isEmbedded.ToBinary().ToList<byte>());
                ListByte.AddRange(reserved.ToBinary().ToList<byte>());
                // Flag 0 writes the link and flag 1 writes the embedded values. Any other flag
                // value writes neither, leaving only the fixed fields.
                if (isEmbedded.bool1 == 0)
                {
                    ListByte.AddRange(link.ToBinary().ToList<byte>());
                }
                if ((valueEmbedded != null) && (isEmbedded.bool1 == 1))
                {
                    for (int index = 0; index < valueEmbedded.Length; index++)
                    {
                        if (valueEmbedded[index] != null)
                        {
                            ListByte.AddRange(valueEmbedded[index].ToBinary().ToList<byte>());
                        }
                    }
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
