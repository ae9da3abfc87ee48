// Stand-in for the outside library Proline.CommonUtils: only the members that Dorlavio.Common uses.
using System.Security.Cryptography;
using System.Text;

namespace Proline.CommonUtils.Misc
{
    public static class EncryptionUtils
    {
        /// <summary>
        /// The key used when the caller passes none. See the README for the openssl line that
        /// encrypts with it.
        /// </summary>
        public const string DefaultKey = "dorlavio-common-stub-key";

        /// <summary>
        /// Decrypts the Base64 text that `openssl enc -aes-256-cbc -pbkdf2 -base64 -A` writes:
        /// "Salted__", an 8-byte salt, then AES-256-CBC with key and IV from PBKDF2-HMAC-SHA256,
        /// 10000 iterations.
        /// </summary>
        public static string? Decrypt(string cipherText, string? key)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] keyAndIv = Rfc2898DeriveBytes.Pbkdf2(key ?? DefaultKey, data[8..16], 10000, HashAlgorithmName.SHA256, 48);
            using Aes aes = Aes.Create();
            aes.Key = keyAndIv[..32];
            return Encoding.UTF8.GetString(aes.DecryptCbc(data[16..], keyAndIv[32..]));
        }
    }
}

namespace Proline.CommonUtils.Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The Unix seconds of the moment; a local (or unspecified) time is converted to UTC first.
        /// </summary>
        public static long ToUnixUtc(this DateTime dateTime) =>
            new DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeSeconds();
    }
}
