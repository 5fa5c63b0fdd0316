using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EManager
{
    /// <summary>
    /// Decodes the settings that are stored DES-encrypted (CBC, PKCS7) as Base64 text, such as the
    /// "mysqlConn" connection string.
    /// </summary>
    public static class DES
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("EMgr2014");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("AcsDal01");

        public static string Decode(string data)
        {
            byte[] cipher = Convert.FromBase64String(data);
            using (var des = new DESCryptoServiceProvider())
            using (var stream = new MemoryStream())
            {
                using (var crypto = new CryptoStream(stream, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                {
                    crypto.Write(cipher, 0, cipher.Length);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
