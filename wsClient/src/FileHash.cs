using System;
using System.IO;
using System.Security.Cryptography;

namespace DrabeTia.Client
{
    static class FileHash
    {

        /// <summary>
        /// Returns 32 uppercase hex characters, two for each of the 16 hash bytes; for example,
        /// byte 0x0A gives "0A". FileMode.Open throws if the file does not exist.
        /// </summary>
        public static string CalulateMD5CheckSum(string filePath)
        {
            //calculate MD5 hash from file
            string hashData = null;
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // before calculating the hash, open file using FileStream class
            FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

            // begin at the start of the stream
            fs.Position = 0;

            // Compute the hash of the file stream
            byte[] hashValue = md5Hasher.ComputeHash(fs);
            fs.Close();

            // concattenate all these hash bytes into a single string
            for (int i = 0; i <= hashValue.Length - 1; i++)
            {
                hashData += String.Format("{0:X2}", hashValue[i]);
            }

            // return the hash data so that it can be viewed
            return hashData;
        }

        public static bool AreFilesEqual(string filepath1, string filepath2)
        {
            string hash1 = CalulateMD5CheckSum(filepath1);
            string hash2 = CalulateMD5CheckSum(filepath2);
            // Both strings come from the same "X2" formatting, so an ordinal, case-sensitive
            // comparison is enough.
            return hash1.Equals(hash2);
        }
    }
}
