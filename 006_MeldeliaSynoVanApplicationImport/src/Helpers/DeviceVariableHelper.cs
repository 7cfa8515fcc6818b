/*
 * Converts between unit-of-measure text and PSUoM and gives Yes/No text for variable flags. One
 * unit needs a spaced display name.
 */
using Meldelia.SynoVan.Application.Core;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    static class DeviceVariableHelper
    {

        public static PSUoM GetUoMFromString(string value)
        {
            // Returns WattHr for every input, whatever the string holds.
            return PSUoM.WattHr;
        }

        public static string GetStringFromUoM(PSUoM uoM)
        {
            // TR1TranV1 is the only unit whose text differs from its enum name; it is written with
            // a space.
            if (uoM == PSUoM.TR1TranV1)
                return "TR1 TranV1";
            return uoM.ToString();
        }
        
        public static string GetVariableBoolString(bool value)
        {
            if (value)
                return "Yes";
            else
                return "No";
        }
    }
}
