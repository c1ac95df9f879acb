// Stands in for Irisa's CryptographyManager (outside code that can't be had): AES-256 over UTF-8
// text, the key derived from a passphrase with PBKDF2, the IV carried in front of the cipher text,
// all as Base64. Without a passphrase the manager's own one is used.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Irisa
{
    public class CryptographyManager
    {
        const string ChiaveInterna = "CryptographyManager";
        static readonly byte[] Sale = Encoding.UTF8.GetBytes("Irisa.CryptographyManager");

        public string Encrypt(string testo) => Encrypt(testo, ChiaveInterna);
        public string Decrypt(string cifrato) => Decrypt(cifrato, ChiaveInterna);

        public string Encrypt(string testo, string chiave)
        {
            using (Aes aes = Crea(chiave))
            {
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] b = Encoding.UTF8.GetBytes(testo);
                        cs.Write(b, 0, b.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public string Decrypt(string cifrato, string chiave)
        {
            byte[] dati = Convert.FromBase64String(cifrato);
            using (Aes aes = Crea(chiave))
            {
                byte[] iv = new byte[16];
                Array.Copy(dati, iv, 16);
                aes.IV = iv;
                using (var cs = new CryptoStream(new MemoryStream(dati, 16, dati.Length - 16), aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }

        static Aes Crea(string chiave)
        {
            Aes aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(chiave ?? "", Sale, 10000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }
    }
}
