/*
 * Carries a stored device program: device id, timestamp, verification code and raw file text. The
 * entity constructor copies the fields and parses the raw text, minus its last four characters, as
 * XML into a local document that is then dropped. So the parse only affects whether construction
 * throws. ToDeviceProgram copies only the timestamp and data back, and MapDevicePrograms converts
 * a list through the implicit operator.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    public class DeviceProgramDTO
    {
        #region "Properties"
        public String DeviceId
        {
            get;
            set;
        }

        public DateTime ProgramDateTimeStamp
        {
            get;
            set;
        }

        public String VerificationCode
        {
            get;
            set;
        }

        public String RawDeviceProgramFile
        {
            get;
            set;
        }


        public DeviceProgram  DeviceProgramObject
        {
            get;
            set;
        }



        #endregion

        #region "Constructor"

        public DeviceProgramDTO(DeviceProgram DeviceProgram)
        {
            //Setting main device information
            DeviceId = DeviceProgram.DeviceId;
            ProgramDateTimeStamp =  DeviceProgram.ProgramDateTime;
            RawDeviceProgramFile =  DeviceProgram.ProgramData;
            VerificationCode = DeviceProgram.VerificationCode;
        
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities while loading
            // InnerXml.
            xmlDoc.XmlResolver = null;
            // Raw text shorter than four characters throws ArgumentOutOfRangeException, a null raw
            // text throws NullReferenceException, and malformed XML throws XmlException.
            xmlDoc.InnerXml = RawDeviceProgramFile.Substring(0, RawDeviceProgramFile.Length - 4);
            
        }

        public DeviceProgramDTO() 
        {
        }
        #endregion

        #region "Casting Methods"

        public static implicit operator DeviceProgram(DeviceProgramDTO DeviceProgram)
        {
            return DeviceProgram.ToDeviceProgram();
        }

        public static implicit operator DeviceProgramDTO(DeviceProgram DeviceProgram)
        {
            return new DeviceProgramDTO(DeviceProgram);
        }
        #endregion

        #region "Aux Funcs"
        public DeviceProgram ToDeviceProgram()
        {

            // DeviceId and VerificationCode are not copied back, so a round trip leaves them unset
            // on the new entity.
            DeviceProgram DeviceProgram = new DeviceProgram
            {
                ProgramDateTime = ProgramDateTimeStamp,
                ProgramData = RawDeviceProgramFile            
            };

            return DeviceProgram;
        }

        public static List<DeviceProgram> MapDevicePrograms(List<DeviceProgramDTO> programsDTO)
        {
            List<DeviceProgram> programs = new List<DeviceProgram>();
            // A null list throws. Each element goes through the implicit operator, which calls
            // ToDeviceProgram.
            foreach (DeviceProgramDTO programDTO in programsDTO)
            {
                programs.Add(programDTO);
            }

            return programs;
        }

        #endregion

       
    }


}
