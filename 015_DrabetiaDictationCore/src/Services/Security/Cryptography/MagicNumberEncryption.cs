using System;
using System.Text;

namespace Drabetia.Dictation.Core.Services.Security.Cryptography
{
    /// <summary>
    /// Scrambles stored values (registry settings, passwords) with a magic number, so that they
    /// are not kept as plain text. The result is Base64 text, safe to store as a registry string.
    /// This is obfuscation, not encryption: anyone with the magic number can reverse it.
    /// </summary>
    public class MagicNumberEncryption
    {
        /// <summary>
        /// The magic number passwords are scrambled with.
        /// </summary>
        private const int PasswordMagicNumber = 41;

        public string Encrypt(string value, int magicNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var bytes = Encoding.UTF8.GetBytes(value);
            var previous = 0;
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ Key(magicNumber, i, previous));
                previous = bytes[i];
            }

            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Reverses Encrypt with the same magic number. Text that is not Base64 throws
        /// FormatException.
        /// </summary>
        public string Decrypt(string value, int magicNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var bytes = Convert.FromBase64String(value);
            var previous = 0;
            for (var i = 0; i < bytes.Length; i++)
            {
                var scrambled = bytes[i];
                bytes[i] = (byte)(scrambled ^ Key(magicNumber, i, previous));
                previous = scrambled;
            }

            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Scrambles a password together with its offline-allowed flag ("0" or "1").
        /// </summary>
        public string EncryptPassword(string password, string offlineAllowed)
        {
            var flag = string.IsNullOrEmpty(offlineAllowed) ? "0" : offlineAllowed.Substring(0, 1);
            return Encrypt(flag + (password ?? string.Empty), PasswordMagicNumber);
        }

        /// <summary>
        /// Returns the password stored by EncryptPassword and gives back its offline-allowed flag.
        /// An empty value gives an empty password and the flag "0".
        /// </summary>
        public string DecryptPassword(string value, out string offlineAllowed)
        {
            offlineAllowed = "0";
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var decrypted = Decrypt(value, PasswordMagicNumber);
            offlineAllowed = decrypted.Substring(0, 1);
            return decrypted.Substring(1);
        }

        private static int Key(int magicNumber, int index, int previous)
        {
            return (magicNumber * 131 + index * 29 + previous) & 0xFF;
        }
    }
}
