/*
 * Declares the enumerations that domain entities use for titles, daylight-saving handling, baud
 * rates, connection types, schedules, tasks, licenses and reading variable kinds. Every member is
 * given an explicit integer, so casts to and from int depend only on the numbers written here. Two
 * enums carry Display attributes whose captions resolve through the Language resource class.
 * PSVarType maps many alternate names onto its seven kinds.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using System.ComponentModel.DataAnnotations;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Mr is 0, so a Titles field that is never assigned reads as Mr rather than as an unknown
    /// title.
    /// </summary>
    public enum Titles
    {
        Mr = 0,
        Miss = 1,
        Mrs = 2,
        Ing = 3,
        Ms = 4
    }

    public enum DSTBehaviour
    {
        AcceptData = 0,
        UndoAndStore = 1,
        ShiftToApplication = 2,
        Log = 3,
        ObserveDST = 4,
        IgnoreData = 5,
        ShiftToStandardTime = 6
    }

    /// <summary>
    /// Each number is a position in the list, not the rate: (int)PSBaudRate.B9600 is 4, and the
    /// rate exists only in the member name.
    /// </summary>
    public enum PSBaudRate
    {
        B300 = 0,
        B1200 = 1,
        B2400 = 2,
        B4800 = 3,
        B9600 = 4,
        B14400 = 5,
        B19200 = 6,
    }
    
    public enum PSGender
    {
        Male = 0,
        Female = 1
    }

    /// <summary>
    /// DisplayAttribute.GetName on BI, DP or BK returns the Language resource string named by Name,
    /// while None has no such attribute.
    /// </summary>
    public enum PSApplicationCode
    {
        None = 0,
        [Display(ResourceType = typeof(Language), Name = "Caption_Billing")]BI = 1,
        [Display(ResourceType = typeof(Language), Name = "Caption_DataPresentment")]DP = 2,

        [Display(ResourceType = typeof(Language), Name = "Caption_InBackUp")]BK = 3
    }
   
       /// <summary>
       /// Numbering starts at 1, so default(PSConnectionType) is 0 and matches no member; check
       /// Enum.IsDefined before trusting a cast value.
       /// </summary>
       public enum PSConnectionType
    {
        C420mA=1,
        CDMA1X = 2,
        CDPD = 3,
        Concentrator = 4,
        DirectX25 = 5,
        DynamicIP2NameSystem = 6,
        GPRS = 7,
        GSMGPRS = 8,
        HyundaiSMS = 9,
        ImportOnly = 10,
        Master = 11,
        Modem = 12,
        MTU = 13,
        MultidropMaster = 14,
        MultidropSlave = 15,
        Optical = 16,
        OpticalMaster = 17,
        OpticalSlave = 18,
        RadioFrecuency = 19,
        RadioFrecuencyRouteStar = 20,
        RS232 = 21,
        RS232Master = 22,
        RS232Slave = 23,
        RS485 = 24,
        RS485Master = 25,
        RS485Slave = 26,
        Slave = 27,
        TCPCDPD = 28,
        TCPEthernet = 29,
        TCPEthernetMaster = 30,
        TCPEthernetSlave = 31,
        TCPGPRS = 32,
        TCPSatellite = 33,
        UDPEthernet = 34,
        UDPVIRLOC = 35,
        UtiliNet = 36,
        UtiliNetMaster = 37,
        UtiliNetSlave = 38,
        Virtual = 39,
        Zigbee = 40,
        ZigBeeMaster = 41,
        ZigBeeSlave = 42,
    }

    /// <summary>
    /// None is 0 and has no caption, while each code's caption comes from the Language resource key
    /// in its attribute.
    /// </summary>
    public enum PSTransmissionType
    {
        None = 0,
        [Display(ResourceType = typeof(Language), Name = "Caption_New")]NE = 1,
        [Display(ResourceType = typeof(Language), Name = "Caption_Restransmit")]RE = 2,
        [Display(ResourceType = typeof(Language), Name = "Caption_RetransmitAndUpdate")]RU = 3,
        [Display(ResourceType = typeof(Language), Name = "Caption_FinalUpload")]FI =4
    }

    /// <summary>
    /// Starts at 1, like most enums after it, leaving the default 0 outside the named values.
    /// </summary>
    public enum Frequency
    {
        Minute=1,
        Hour=2,
        Day=3,
        Week=4,
        Month=5,
    }

    public enum DynamicDate
    {
        StaticDate=1,
        Today = 2,
        Yesterday = 3,
        Last2Days = 4,
        Last3Days = 5,
        Last4Days = 6,
        Last5Days = 7,
        Last6Days = 8,
        Last7Days = 9,
        LastWeek = 10,
        Last2Weeks = 11,
        LastMonth = 12,
        Last3Months = 13,
        CurrentMonth = 14
    }

    public enum TaskType
    {
        Export=1,
        PSExportTask=2,
        OneTimeTask=3
    }


    public enum PSLicenseType
    {
        Com_Ind=1,
        Res=2,
        Standard=3,
        Advanced=4
    }

    public enum PSVarType
    {
        /// <summary>
        /// These seven are the distinct kinds, numbered 1 to 7; FormulatedVariable and
        /// VirtualVariable have no other names.
        /// </summary>
        MassMemmory=1, 
        Register=2, 
        Event=3,
        ResidentialRegister=4,
        ResidentialEvent=5,
        FormulatedVariable=6,
        VirtualVariable=7,

        // Names the importers and savers use for the same kinds: the savers select load profile,
        // register and event readings by these values, so each name shares the number of its kind.
        Massmemory=MassMemmory,
        /// <summary>
        /// Enum.Parse(typeof(PSVarType), "LP") yields 1, equal to MassMemmory, but ToString on 1
        /// may return any of its eleven names, so compare values, not strings.
        /// </summary>
        Median=MassMemmory,
        LoadProfile=MassMemmory,
        LP=MassMemmory,
        Profile=MassMemmory,
        Interval=MassMemmory,
        DayReading=MassMemmory,
        Input=MassMemmory,
        PowerDeliveredKWH=MassMemmory,
        Scada=MassMemmory,
        Cumulative=Register,
        Registers=Register,
        MonthReading=Register,
        MaximunDemand=Register,
        Status=Register,
        Continuous=Event,
        Logbook=Event,
        NewCumulative=ResidentialRegister,
        NewEvent=ResidentialEvent
    }
   
}
