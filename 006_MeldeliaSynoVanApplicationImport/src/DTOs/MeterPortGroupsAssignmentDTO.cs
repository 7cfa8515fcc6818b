/*
 * Maps a port group assignment, made of the Noins, PortGroupId and IdModemStr strings, to and from
 * an XML element form. The implicit operators let either type stand where the other is expected.
 * Entity to DTO goes through the copying constructor, and DTO to entity goes through
 * ToMeterPortGroupsAssignment; both copy the same three strings unchanged.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class MeterPortGroupsAssignmentDTO
    {
        public MeterPortGroupsAssignmentDTO()
        {
        }

        public MeterPortGroupsAssignmentDTO(MeterPortGroupsAssignment meterPortGroupsAssignment)
        {
            this.Noins = meterPortGroupsAssignment.Noins;
            this.PortGroupId = meterPortGroupsAssignment.PortGroupId;
            this.IdModemStr = meterPortGroupsAssignment.IdModemStr;
        }

        /// <summary>
        /// A null DTO throws here, because the conversion calls a method on it.
        /// </summary>
        public static implicit operator MeterPortGroupsAssignment(MeterPortGroupsAssignmentDTO meterPortGroupsAssignment)
        {
            return meterPortGroupsAssignment.ToMeterPortGroupsAssignment();
        }

        /// <summary>
        /// Converting a null entity also throws, because the constructor reads its properties.
        /// </summary>
        public static implicit operator MeterPortGroupsAssignmentDTO(MeterPortGroupsAssignment meterPortGroupsAssignment)
        {
            return new MeterPortGroupsAssignmentDTO(meterPortGroupsAssignment);
        }


        public MeterPortGroupsAssignment ToMeterPortGroupsAssignment()
        {
            var meterPortGroupsAssignment = new MeterPortGroupsAssignment
            {
                Noins = this.Noins,
                PortGroupId = this.PortGroupId,
                IdModemStr = this.IdModemStr
            };

            return meterPortGroupsAssignment;
        }
         
        /// <summary>
        /// IsNullable = false makes XmlSerializer leave a null value out of the XML rather than
        /// write it as nil.
        /// </summary>
        [XmlElement("Noins", IsNullable = false)]
        public string Noins { get; set; }
        [XmlElement("PortGroupId", IsNullable = false)]
        public string PortGroupId { get; set; }
        [XmlElement("IdModemStr", IsNullable = false)]
        public string IdModemStr { get; set; }
    }
}
