/*
 * Describes one channel variable of a device for import and export, with its scaling factors, unit
 * and variable type. The parameterless constructor sets neutral defaults for XML input. The entity
 * constructor turns the entity's string and nullable fields into typed values through helper
 * classes, and ToDeviceVariable converts them back and then applies SetDefaultValidSettings.
 * DeviceDTO.ToDevice calls ToDeviceVariable through the implicit operator for each variable.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [KnownType(typeof(PSVarType))]
    [KnownType(typeof(PSUoM))]
    public class DeviceVariableDTO
    {

        /// <summary>
        /// The factors start at 1, so a variable is unscaled unless the XML sets them. Channel and
        /// VarType keep their type defaults.
        /// </summary>
        public DeviceVariableDTO()
        {
            Ct = 1;
            DeviceFactor = 1;
            EnergyAudit = true;
            Ke = 1;
            KvaNumber = 0;
            OptionalKe = 1;
            Pt = 1;
            Sf = 1;
            UoM = PSUoM.usDemandWh;
            VariableCategoryId = 1;
        }

        public DeviceVariableDTO(DeviceVariable deviceVariable)
        {
            //Setting main device information
            Channel = (short)deviceVariable.Channel;
            Ct = deviceVariable.CT;
            Description = deviceVariable.Description;
            DeviceFactor = deviceVariable.DeviceFactor;
            // Only the exact string "Yes" gives true; null, "No" or "yes" all give false, because
            // string == compares case-sensitively.
            EnergyAudit = (deviceVariable.EnergyAudit == "Yes" ? (short)1 : (short)0) != 0;
            IdVar = deviceVariable.IdVar;
            Ke = (double)deviceVariable.Ke;
            // A stored KvaNumber of null takes the import default, 0.
            KvaNumber = deviceVariable.KvaNumber ?? 0;
            OptionalKe = deviceVariable.OptionalKe;
            Pt = deviceVariable.PT;
            Sf = deviceVariable.SF;
            // Unit and type are stored as strings on the entity; the helpers convert them here,
            // and their counterparts convert them back in ToDeviceVariable.
            UoM = DeviceVariableHelper.GetUoMFromString(deviceVariable.UoM);
            VarType = PSVariableTypeHelper.GetVarTypeFromString(deviceVariable.VarType);
            VariableCategoryId = deviceVariable.VariableCategoryId;
        }

        #region "properties"
        [XmlElement("VariableType", IsNullable = false)]
        public PSVarType VarType { get; set; }
        private String idvar;

        [XmlAttribute("VariableName")]
        public String IdVar
        {
            get { return idvar; }
            set
            {
                // Unlike DeviceDTO's setters, this one truncates instead of throwing: a
                // 75-character name keeps its first 60 characters. A null value throws
                // NullReferenceException.
                if (value.Length > 60)
                {
                    idvar = value.Substring(0, 60);
                }
                else
                {
                    idvar = value;
                }
            }
        }  
        [XmlAttribute("Channel")]
        public short Channel { get; set; }
      
        [XmlAttribute("Ke")]
        public double Ke { get; set; }
        [XmlAttribute("OptionalKe")]
        public double OptionalKe { get; set; }
        [XmlAttribute("IsEnergyAudit")]
        public bool EnergyAudit { get; set; }
        [XmlAttribute("KvaNumber")]
        public int KvaNumber { get; set; }
        [XmlAttribute("Description")]
        public String Description { get; set; }

        [XmlElement("UoM", IsNullable = false)]
        public PSUoM UoM { get; set; }

        [XmlAttribute("CT")]
        public double Ct { get; set; }
        [XmlAttribute("PT")]
        public double Pt { get; set; }
        [XmlAttribute("SF")]
        public double Sf { get; set; }
        [XmlAttribute("DeviceFactor")]
        public double DeviceFactor { get; set; }
        /// <summary>
        /// These two have no Xml attribute, so they serialize as elements. The entity constructor
        /// never sets VariableCategoryName, so a variable built from an entity has a null name.
        /// </summary>
        public short VariableCategoryId { get; set; }
        public string VariableCategoryName { get; set; }
        #endregion
        #region "Casting Methods"
        public static implicit operator DeviceVariable(DeviceVariableDTO variable)
        {
            return variable.ToDeviceVariable();
        }

        public static implicit operator DeviceVariableDTO(DeviceVariable variable)
        {
            return new DeviceVariableDTO(variable);
        }
        #endregion

        #region "Aux Funcs"
        public DeviceVariable ToDeviceVariable()
        {

            // EnergyAudit goes back to its string form through DeviceVariableHelper, the reverse
            // of the "Yes" comparison in the entity constructor.
            DeviceVariable device = new DeviceVariable
            {
              Channel = Channel,
                CT = Ct, 
                Description = Description,
                DeviceFactor = DeviceFactor,
              EnergyAudit = DeviceVariableHelper.GetVariableBoolString(EnergyAudit),
              IdVar = IdVar,
              Ke = Ke,
              KvaNumber = KvaNumber,
              OptionalKe = OptionalKe,
              PT = Pt,
              SF = Sf,
              UoM = DeviceVariableHelper.GetStringFromUoM(UoM),
              VarType = PSVariableTypeHelper.GetStringFromVarType(VarType),
              VariableCategoryId = VariableCategoryId,
              VariableCategoryName = VariableCategoryName              
            };
            // This runs after every field is set, so it sees the final values.
            device.SetDefaultValidSettings();

            return device;
        }

        #endregion
    }


}
