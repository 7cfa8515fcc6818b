/*
 * Helpers for device import. One maps the PSDeviceType enum to the DeviceTypeId text stored in the
 * database and returns the matching DeviceType from a list. That list is loaded once from
 * IDeviceTypeService and kept in a static field for the life of the process. Another turns a
 * device's time-zone label into a TimeZoneInfo by matching its UTC offset against the system
 * zones. A third gives Yes/No text for the updated flag.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class DeviceHelper
    {
        /// <summary>
        /// Lazy cache shared by all callers of GetDeviceTypeFromType.
        /// </summary>
        static List<DeviceType> deviceTypes = null;
        public static DeviceType GetDeviceTypeFromType(PSDeviceType type)
        {
            if (deviceTypes == null)
                deviceTypes = IoCFactory.Resolve<IDeviceTypeService>().GetDeviceTypes();
            string deviceTypeId = GetId(type);
            // This returns null when no stored DeviceTypeId equals the mapped id. The comparison
            // is exact and case-sensitive.
            return deviceTypes.Find(d => d.DeviceTypeId == deviceTypeId);
        }


        public static string GetDeviceUpdatedBool(bool value)
        {
            if (value)
                return "Yes";
            else
                return "No";
        }

        public static TimeZoneInfo GetDeviceTimeZone(Device device)
        {
            // Labels written with GMT are rewritten to UTC so that they can be matched against the
            // system zones' display names.
            string deviceZone = device.TimeZone.Replace("GMT", "UTC");
            // For "(UTC-05:00) Eastern", IndexOf("UTC") is 1 and IndexOf(")") is 10, so the length
            // is 9 and the result is "UTC-05:00". A label with no "UTC" gives a start of -1, and
            // Substring throws.
            deviceZone = deviceZone.Substring( deviceZone.IndexOf("UTC"),  deviceZone.IndexOf(")") -1);

           // The machine's local zone is used when no system zone contains the extracted fragment.
           TimeZoneInfo returnInfo = TimeZoneInfo.Local;

            // The first display name containing the fragment wins, in the order GetSystemTimeZones
            // returns them. Several zones can share an offset, so the match is by offset only.
            foreach (TimeZoneInfo tzi in TimeZoneInfo.GetSystemTimeZones())
            {
                if (tzi.DisplayName.Contains( deviceZone))
                {
                    returnInfo = tzi; break; }
            }


            return returnInfo;
        }

        /// <summary>
        /// Maps each enum member to the exact DeviceTypeId string used in the device-type table.
        /// Most ids equal the member name, but some are reordered or contain spaces, so these
        /// strings must match the stored ids character for character.
        /// </summary>
        private static string GetId(PSDeviceType type)
        {
            switch (type)
            {
                // The id puts the digits first, unlike the member name: ACM3720 becomes "3720ACM".
                case PSDeviceType.ACM3720:
                    return "3720ACM";
                // RCU4 is stored with the digit first, as "4RCU".
                case PSDeviceType.RCU4:
                    return "4RCU";
                case PSDeviceType.A1200:
                    return "A1200";
                case PSDeviceType.A1350:
                    return "A1350";
                case PSDeviceType.A1700:
                    return "A1700";
                case PSDeviceType.A1800:
                    return "A1800";
                case PSDeviceType.A3_COLLECTOR:
                    return "A3_COLLECTOR";
                case PSDeviceType.A3_ILN:
                    return "A3_ILN";
                case PSDeviceType.ACE661:
                    return "ACE661";
                case PSDeviceType.AE6000_EFCV:
                    return "AE6000_EFCV";
                case PSDeviceType.AI:
                    return "AI";
                case PSDeviceType.ALPHA:
                    return "ALPHA";
                case PSDeviceType.ALPHA1:
                    return "ALPHA1";
                case PSDeviceType.ALPHA2:
                    return "ALPHA2";
                case PSDeviceType.ALPHA3:
                    return "ALPHA3";
                case PSDeviceType.ALTIMUS:
                    return "ALTIMUS";
                case PSDeviceType.ANSIS4:
                    return "ANSIS4";
                case PSDeviceType.AS1440:
                    return "AS1440";
                case PSDeviceType.AXRS4:
                    return "AXRS4";
                case PSDeviceType.CCTZIV:
                    return "CCTZIV";
                case PSDeviceType.CENTRON:
                    return "CENTRON";
                case PSDeviceType.CEWE:
                    return "CEWE";
                // The stored id has a space that the member name cannot hold.
                case PSDeviceType.CEWEW:
                    return "CEWE W";
                case PSDeviceType.CIRWATT:
                    return "CIRWATT";
                case PSDeviceType.DATAPRO:
                    return "DATAPRO";
                case PSDeviceType.DATASTAR:
                    return "DATASTAR";
                case PSDeviceType.DM9000:
                    return "DM9000";
                case PSDeviceType.DR87:
                    return "DR87";
                // This id has a space before the underscore, so it differs from the member name.
                case PSDeviceType.EAGLE_RESEARCH:
                    return "EAGLE _RESEARCH";
                case PSDeviceType.EAWATER:
                    return "EAWATER";
                case PSDeviceType.EAGAS:
                    return "EAGAS";
                case PSDeviceType.EDMI:
                    return "EDMI";
                case PSDeviceType.ELGAMA:
                    return "ELGAMA";
                case PSDeviceType.ELITE:
                    return "ELITE";
                case PSDeviceType.ELO2113:
                    return "ELO2113";
                case PSDeviceType.ELO2180SE:
                    return "ELO2180SE";
                case PSDeviceType.ELO2180SP:
                    return "ELO2180SP";
                case PSDeviceType.EMH_EPQS:
                    return "EMH_EPQS";
                case PSDeviceType.EMON:
                    return "EMON";
                case PSDeviceType.ENERLUX:
                    return "ENERLUX";
                case PSDeviceType.FIRSTPOINT:
                    return "FIRSTPOINT";
                case PSDeviceType.FOCUSAX:
                    return "FOCUSAX";
                case PSDeviceType.FULCRUM:
                    return "FULCRUM";
                // The stored id separates GE and PHASE3 with a space.
                case PSDeviceType.GEPHASE3:
                    return "GE PHASE3";
                case PSDeviceType.HXE34:
                    return "HXE34";
                case PSDeviceType.INDIGO:
                    return "INDIGO";
                case PSDeviceType.ION7330:
                    return "ION7330";
                case PSDeviceType.ION7350:
                    return "ION7350";
                case PSDeviceType.ION7500:
                    return "ION7500";
                case PSDeviceType.ION7550:
                    return "ION7550";
                case PSDeviceType.ION7600:
                    return "ION7600";
                case PSDeviceType.ION7650:
                    return "ION7650";
                case PSDeviceType.ION7700:
                    return "ION7700";
                case PSDeviceType.ION7750:
                    return "ION7750";
                case PSDeviceType.ION8300:
                    return "ION8300";
                case PSDeviceType.ION8400:
                    return "ION8400";
                case PSDeviceType.ION8500:
                    return "ION8500";
                case PSDeviceType.ION8600:
                    return "ION8600";
                case PSDeviceType.ION8650:
                    return "ION8650";
                case PSDeviceType.JEM10:
                    return "JEM10";
                case PSDeviceType.JEMSTAR:
                    return "JEMSTAR";
                case PSDeviceType.KENTW:
                    return "KENTW";
                case PSDeviceType.KV:
                    return "KV";
                case PSDeviceType.KV2:
                    return "KV2";
                case PSDeviceType.REX:
                    return "REX";
                case PSDeviceType.RTU:
                    return "RTU";
                case PSDeviceType.RXRS4:
                    return "RXRS4";
                case PSDeviceType.RXS4:
                    return "RXS4";
                case PSDeviceType.POWERHAWK_2P_20:
                    return "POWERHAWK_2P_20";
                case PSDeviceType.POWERHAWK_6312_1P:
                    return "POWERHAWK_6312_1P";
                case PSDeviceType.POWERHAWK_6312_2P:
                    return "POWERHAWK_6312_2P";
                // Any member without an explicit case falls back to its own name, so new members
                // whose id equals their name need no case.
                default:
                    return type.ToString();
            }
        }
    }
}
