/*
 * Converts connection settings between stored strings and the PS enums. Connection types come from
 * IConnectionTypeService. The first call to either connection-type lookup loads them once into a
 * static list, and every later call in the process reuses that list. Serial settings are parsed by
 * adding a letter prefix to the text and matching enum names. GetSettingsString reverses this into
 * a comma-separated string.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class ConnectionSettingsHelper
    {
        /// <summary>
        /// Shared cache filled lazily by both lookup methods; it is never refreshed after the first
        /// load.
        /// </summary>
        static List<ConnectionType> connectionTypes = null;
        public static PSConnectionType GetConnectionTypeFromString(string value)
        {
            if (connectionTypes == null)
                connectionTypes = IoCFactory.Resolve<IConnectionTypeService>().GetConnectionTypes();
            // List.Find returns null when no ConnectionTypeId matches, so an unknown string throws
            // when ConnTypeId is read.
            return (PSConnectionType)connectionTypes.Find(conn => conn.ConnectionTypeId == value).ConnTypeId;
        }

        public static string GetConnectionStringFromType(PSConnectionType type)
        {
            if (connectionTypes == null)
                connectionTypes = IoCFactory.Resolve<IConnectionTypeService>().GetConnectionTypes();
            // This is the reverse lookup, matching on the numeric ConnTypeId; an enum value with
            // no stored row throws in the same way.
            return connectionTypes.Find(conn => conn.ConnTypeId == (int)type).ConnectionTypeId;
        }

        public static PSBaudRate GetBaudRateFromString(string value)
        {
            PSBaudRate baud = default(PSBaudRate);
            // The enum names carry a "B" prefix, so "9600" is looked up as B9600. If parsing
            // fails, TryParse writes the enum's zero value into baud.
            Enum.TryParse<PSBaudRate>("B" + value, out baud);
            return baud;
        }

        public static PSDataBits GetDataBitsFromString(string value)
        {
            PSDataBits dataBits = PSDataBits.D7;
            // The input "8" is tried as D8. If parsing fails, TryParse overwrites dataBits with
            // default(PSDataBits), so the D7 start value is not what comes back.
            Enum.TryParse<PSDataBits>("D" + value, out dataBits);
            return dataBits;
        }

        public static PSParity GetParityFromString(string value)
        {
            // The match is exact and case-sensitive. Only "E" and "N" are recognised, and anything
            // else, including null or "e", gives Odd.
            if (value == "E")
                return PSParity.Even;
            else if (value == "N")
                return PSParity.None;
            else
                return PSParity.Odd;
        }

        /// <summary>
        /// Builds text such as "9600,N,8,1" from B9600, None, D8 and stop bit 1. It drops the first
        /// letter of the baud and data-bit names and keeps only the first letter of the parity
        /// name, which GetParityFromString can read back.
        /// </summary>
        public static string GetSettingsString(PSBaudRate baudRate, PSParity parity, PSDataBits dataBits, int stopBit)
        {
            string value = baudRate.ToString().Substring(1) + ",";
            value += parity.ToString().Substring(0, 1) + ",";
            value += dataBits.ToString().Substring(1) + ",";

            value += stopBit.ToString();

            return value;
        }

        public static string GetConnectionBoolString(bool value)
        {
            if (value)
                return "Yes";
            else
                return "No";
        }
    }
}
