using System.Text;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Security
{
    /// <summary>
    /// Encodes a device password into the fixed-width form it is stored in: each character mixed with
    /// a running key and written as two hex digits, the result filled up with '0' to the given length.
    /// </summary>
    public static class PSEncoder
    {
        public static string Encript(string text, int length)
        {
            StringBuilder result = new StringBuilder();
            byte key = 0x5A;
            foreach (char c in text)
            {
                result.Append(((byte)c ^ key).ToString("X2"));
                key = (byte)(key * 7 + 3);
            }
            return result.ToString().PadRight(length, '0');
        }
    }
}
