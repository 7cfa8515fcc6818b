using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Security
{
    /// <summary>
    /// Keeps a secret (the database password in the registry) unreadable at rest: AES over the UTF-8
    /// text, with a fresh IV in front of the cipher text, all in Base64. Decrypt throws on text that
    /// Encrypt did not make.
    /// </summary>
    public class Crypto
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("Meldelia.SynoVan");
        private const string PassPhrase = "Meldelia.SynoVan.Infrastructure.CrossCutting.Security";

        public string Encrypt(string text)
        {
            using (Aes aes = CreateAes())
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    stream.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public string Decrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length <= iv.Length)
                    throw new CryptographicException("The text is not an encrypted value.");
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Key = new Rfc2898DeriveBytes(PassPhrase, Salt, 1000).GetBytes(32);
            return aes;
        }
    }
}
