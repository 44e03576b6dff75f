// AES-CBC (PKCS7) of a JSON text; baseKey and iv come base64-encoded from the security keys, the result is base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pridevel.Helpers
{
    public static class EncryptionService
    {
        public static string EncryptAes(string json, string baseKey, string iv)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Convert.FromBase64String(baseKey), Convert.FromBase64String(iv)))
            {
                var data = Encoding.UTF8.GetBytes(json);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
