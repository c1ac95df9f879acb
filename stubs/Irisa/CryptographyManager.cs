// Stands in for Irisa's CryptographyManager (outside code that can't be had): AES-256 over UTF-8
// text, key and IV derived from a passphrase with PBKDF2, the cipher text as Base64. Without a
// passphrase the manager's own one is used. The same text and passphrase always give the same
// cipher text: melmero makes the key of pnts.dat by encrypting the file's name.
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
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] b = Encoding.UTF8.GetBytes(testo);
                    cs.Write(b, 0, b.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string cifrato, string chiave)
        {
            byte[] dati = Convert.FromBase64String(cifrato);
            using (Aes aes = Crea(chiave))
            using (var cs = new CryptoStream(new MemoryStream(dati), aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (var sr = new StreamReader(cs, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        static Aes Crea(string chiave)
        {
            Aes aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(chiave ?? "", Sale, 10000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }
    }
}
