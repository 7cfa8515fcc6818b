namespace Meldelia.SynoVan.Application.Core
{
    /// <summary>
    /// Units of measuere
    /// </summary>
    public enum PSUoM
    {
        /// <summary>
        /// Zero is the default, so an event code whose UoM is absent from the XML ends up as Not.
        /// </summary>
        Not = 0,
        /// <summary>
        /// Ampere
        /// </summary>
        A = 1,
        /// <summary>
        /// AmpereHour
        /// </summary>
        A2h = 2,
        /// <summary>
        /// Watt
        /// </summary>
        W = 3,
        /// <summary>
        /// Values 4 to 7 run in declaration order; inserting a member here shifts nothing only if
        /// each keeps its explicit number.
        /// </summary>
        DEG = 4,
        Hz = 5,
        KelvinH = 6,
        kV2h = 7,
        /// <summary>
        /// Kilo Volt Amperes
        /// </summary>
        kVA = 8,
        /// <summary>
        /// Kilo Volt Ampere-Hour
        /// </summary>
        kVAh = 9,
        /// <summary>
        /// Kilovar
        /// </summary>
        kVAr = 10,
        /// <summary>
        /// Kilovar-hour
        /// </summary>
        kVArh = 11,
        /// <summary>
        /// Kilowatt
        /// </summary>
        kW = 12,
        /// <summary>
        /// Kilowatt Hour
        /// </summary>
        kWh = 13,
        Ltr = 14,
        min = 15,
        MWH = 16,
        /// <summary>
        /// Distinct from Not; the value differs, so Not and None are not the same in stored or
        /// serialized data.
        /// </summary>
        None = 17,
        PF = 18,
        Pulse = 19,
        TR1TranV1 = 20,
        /// <summary>
        /// Volts
        /// </summary>
        V = 21,
        /// <summary>
        /// Numeric values may be stored or serialized, so existing members keep their numbers and
        /// new ones go at the end.
        /// </summary>
        V2h = 22,
        Vh = 23,
        /// <summary>
        /// Watt hour
        /// </summary>
        Wh = 24,
        /// <summary>
        /// Volt-Ampere reactive hour
        /// </summary>
        VARh = 25,
        /// <summary>
        /// Volt-ampere hour
        /// </summary>
        VAh = 26,
        /// <summary>
        /// Seconds
        /// </summary>
        sec = 27,
        /// <summary>
        /// Percentage (%)
        /// </summary>
        Percent = 28,
        /// <summary>
        /// Years
        /// </summary>
        Years = 29,
        /// <summary>
        /// Seconds
        /// </summary>
        Seconds = 30,
        /// <summary>
        /// Units named by the importers; each keeps its own value because its name is the text
        /// stored for the variable (DeviceVariableHelper.GetStringFromUoM).
        /// </summary>
        Amp = 31,
        Amps = 32,
        Count = 33,
        Dimensionless = 34,
        DupliconUnit = 35,
        Generic = 36,
        kVAR = 37,
        kVARh = 38,
        NON = 39,
        NotDefined = 40,
        PowerFactor = 41,
        Pulses = 42,
        Unknown = 43,
        usDemandWh = 44,
        Varh = 45,
        Volt = 46,
        WattHr = 47
    }
}
