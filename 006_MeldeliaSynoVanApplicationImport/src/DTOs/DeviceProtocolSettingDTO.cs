/*
 * Maps one protocol parameter of a device, as an id and value pair, between the
 * DeviceProtocolSetting entity and this DTO in both directions. DeviceDTO.ToDevice uses the
 * DTO-to-entity direction for each entry in its ProtocolSettingsDTO list.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    public class DeviceProtocolSettingDTO
    {
        public DeviceProtocolSettingDTO()
        {
        }

       
        public DeviceProtocolSettingDTO(DeviceProtocolSetting deviceProtocolSettings)
        {
            // DeviceProtocol holds the entity's DeviceId, and ToDeviceProtocolSetting writes it
            // back to DeviceId, so a round trip keeps the value.
            DeviceProtocol = deviceProtocolSettings.DeviceId;
            ParameterId = deviceProtocolSettings.ParameterId;
            ParameterValue = deviceProtocolSettings.ParameterValue;
        }

        public String DeviceProtocol
        {
            get;
            set;
        }

        public short ParameterId
        {
            get;
            set;
        }

        public String ParameterValue
        {
            get;
            set;
        }

        #region "Casting Methods"
        /// <summary>
        /// Implicit conversions in both directions. A null source throws NullReferenceException,
        /// because each one calls a member or constructor on it.
        /// </summary>
        public static implicit operator DeviceProtocolSetting(DeviceProtocolSettingDTO variable)
        {
            return variable.ToDeviceProtocolSetting();
        }

        public static implicit operator DeviceProtocolSettingDTO(DeviceProtocolSetting variable)
        {
            return new DeviceProtocolSettingDTO(variable);
        }
        #endregion
        #region "Aux Funcs"
        public DeviceProtocolSetting ToDeviceProtocolSetting()
        {

            DeviceProtocolSetting device = new DeviceProtocolSetting
            {
                DeviceId = DeviceProtocol,
                ParameterId = ParameterId,
                ParameterValue = ParameterValue
            };

            return device;
        }

        #endregion
    }


}
