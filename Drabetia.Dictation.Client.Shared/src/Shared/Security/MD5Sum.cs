/*
 * Computes lowercase hex MD5 digests of bytes, file contents or images. Every overload ends in
 * From(byte[]), and images are first encoded into memory, as BMP by default.
 */
namespace DrabeTia.Client.Shared.Security
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Drawing.Imaging;
    using System.Drawing;
    using System;

    public static class MD5Sum
    {
        public static string From(byte[] bytes)
        {
            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            string hash = BitConverter.ToString(hashProvider.ComputeHash(bytes));
            // BitConverter yields text like "0A-1B-…". Removing the dashes and lowering the case
            // gives "0a1b…", 32 characters for MD5's 16 bytes.
            hash = hash.Replace("-", string.Empty).ToLower();
            return hash;
        }

        public static string FromFile(string name)
        {
            byte[] bytes = File.ReadAllBytes(name);
            return From(bytes);
        }

        public static string From(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The hash covers the encoded bytes, so the same picture saved in different
                // formats gives different hashes.
                image.Save(stream, ImageFormat.Bmp);
                return From(stream.ToArray());
            }
        }

        public static string From(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                return From(stream.ToArray());
            }
        }
    }
}
