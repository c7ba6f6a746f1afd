namespace Drabetia.Dictation.Core.Services.Security.Cryptography
{
    /// <summary>
    /// Scrambles the SpeechKit partner code where it is stored in the registry.
    /// </summary>
    public static class SpeechKitPartnerCodeEncryption
    {
        private const int MagicNumber = 73;

        public static string Encrypt(string partnerCode)
        {
            return new MagicNumberEncryption().Encrypt(partnerCode, MagicNumber);
        }

        /// <summary>
        /// Text that was not made by Encrypt throws FormatException.
        /// </summary>
        public static string Decrypt(string encryptedPartnerCode)
        {
            return new MagicNumberEncryption().Decrypt(encryptedPartnerCode, MagicNumber);
        }
    }
}
