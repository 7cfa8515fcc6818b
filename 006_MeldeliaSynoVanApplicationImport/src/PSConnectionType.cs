/*
 * Connection types run from 1 to 47 with no gaps, so casting zero or any value outside that range
 * gives an unnamed member.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public enum PSConnectionType
    {
        C420mA = 1,
        CDPD = 2,
        DirectX25 = 3,
        DynamicIP2NameSystem = 4,
        HyundaiSMS = 5,
        ImportOnly = 6,
        Master = 7,
        Modem = 8,
        MTU = 9,
        MultidropMaster = 10,
        MultidropSlave = 11,
        Optical = 12,
        OpticalMaster = 13,
        OpticalSlave = 14,
        RS232 = 15,
        RS232Master = 16,
        RS232Slave = 17,
        RS485 = 18,
        RS485Master = 19,
        RS485Slave = 20,
        Slave = 21,
        TCPCDPD = 22,
        TCPEthernet = 23,
        TCPEthernetMaster = 24,
        TCPEthernetSlave = 25,
        TCPSatellite = 26,
        UDPEthernet = 27,
        UDPVIRLOC = 28,
        UtiliNet = 29,
        UtiliNetMaster = 30,
        UtiliNetSlave = 31,
        Virtual = 32,
        Zigbee = 33,
        ZigBeeMaster = 34,
        ZigBeeSlave = 35,
        /// <summary>
        /// Unknown is 36, not zero, so a default-initialized value is 0 and matches no member.
        /// </summary>
        Unknown = 36,
        Tcp = 37,
        SerialRadio = 38,
        SerialRadioBuster = 39,
        R900 = 40,
        R900OneWay = 41,
        R900Relay = 42,
        PSTCP90 = 43,
        PSTN = 44,
        GSM = 45,
        GPRS = 46,
        Direct = 47
    }
}
