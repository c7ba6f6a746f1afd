using Drabetia.Dictation.Cryptography;

namespace Drabetia.Dictation.Core.Services.Security.Cryptography
{
    /// <summary>
    /// Scrambles stored values (registry settings, passwords) with a magic number, so that they
    /// are not kept as plain text. Hands on to the client's Encryption, which keeps the
    /// scrambling itself.
    /// </summary>
    public class MagicNumberEncryption
    {
        public string Encrypt(string value, int magicNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            Encryption.Base64Setup();
            return Encryption.NewCode(value, magicNumber);
        }

        /// <summary>
        /// Reverses Encrypt with the same magic number.
        /// </summary>
        public string Decrypt(string value, int magicNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            Encryption.Base64Setup();
            return Encryption.OldCode(value, magicNumber);
        }

        /// <summary>
        /// Scrambles a password together with its offline-allowed flag ("0" or "1").
        /// </summary>
        public string EncryptPassword(string password, string offlineAllowed)
        {
            return Encryption.EncryptPassword(password ?? string.Empty, string.IsNullOrEmpty(offlineAllowed) ? "0" : offlineAllowed);
        }

        /// <summary>
        /// Returns the password stored by EncryptPassword and gives back its offline-allowed flag.
        /// A value that does not check out gives an empty password and the flag "0".
        /// </summary>
        public string DecryptPassword(string value, out string offlineAllowed)
        {
            offlineAllowed = "0";
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return Encryption.DecryptPassword(value, ref offlineAllowed);
        }
    }
}
