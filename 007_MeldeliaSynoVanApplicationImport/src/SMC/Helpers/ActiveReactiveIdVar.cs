/*
 * Holds fixed lists of name strings, grouped as active energy, reactive energy, alarm events and
 * power status events. Only the field references are readonly; callers can still change the lists'
 * contents.
 */
using System;
using System.Collections.Generic;
namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC.Helpers
{
    public static class ActiveReactiveIdVar
    {
        public static readonly List<String> GetActive = new List<string> { "Total_Commercial_kWh", "Total_kWh", "CIF_ACTIVE_ENERGY", }; 
        public static readonly List<String> GetReactive = new List<string> { "CIF_REACTIVE_ENERGY" };
        public static readonly List<String> GetAlarmaEvents = new List<string> { "CIF_CLOSE_DOOR", "CIF_METER_PHASE_STRANGE", "CIF_OPEN_DOOR", "PHASE_STRANGE", "C_EVENT_DOOR_OPEN_FORBID_MODE" };
        public static readonly List<String> StatusEvents = new List<string> {"C_EVENT_POWER_OFF", "C_EVENT_POWER_ON"};
    
    }
}
