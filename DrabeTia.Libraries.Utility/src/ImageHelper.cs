using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// Images are always written as PNG, so the bytes and strings produced here round-trip through
    /// Image.FromStream.
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// ImageToByteArray is designed to convert an image into a byte array, for example when trying to save an
        /// image to a databse field of the image datatype.
        /// </summary>
        /// <param name="image">The image to convert</param>
        /// <returns>A byte array that represents that image</returns>
        public static byte[] ImageToByteArray(Image image)
        {
            // The stream is not disposed; ToArray copies its contents, so the result does not
            // depend on it.
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// byteArrayToImage is designed to convert a byte array into an image, for example when loading an image
        /// from the database.
        /// </summary>
        /// <param name="byteArray">The byte array that represents the image</param>
        /// <returns>An image generated from the bytearray</returns>
        public static Image byteArrayToImage(byte[] byteArray)
        {
            // The stream is left open on purpose: GDI+ needs the stream kept alive for the Image's
            // lifetime, and disposing it can break later use of the image.
            MemoryStream ms = new MemoryStream(byteArray);
            Image image = Image.FromStream(ms);
            return image;
        }

        /// <summary>
        /// ImageToString is designed to convert an image into a string, bearing in mind that when using NUnit, any string
        /// that is displayed in it is displayed as text in the gui, and the string is effectively sanitised. This mechanism
        /// allows for the storage of an image as a string in a textual database or file for transferral between
        /// different databases.
        /// </summary>
        /// <param name="image">The image to convert</param>
        /// <returns>A string representation of the image, that can be safely used for database storage, NUnit testing, and file storage</returns>
        public static string ImageToString(Image image)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            byte[] arr = ms.ToArray();
            return Convert.ToBase64String(arr);            
        }

        /// <summary>
        /// This helper method returns an image from one that was stored as string data, for example from a database. The reason for storing as a 
        /// string is to ensure that database replication, and NUnit testing work, whereby an image that's casted as a string, is simply
        /// displayed as odd, but readable, pseudoscript in the gui or reports.
        /// </summary>
        /// <param name="value">Sting data that makes up an image</param>
        /// <returns>The image that was stored as string data</returns>
        public static Image StringToImage(string value)
        {
            //MSSQL 2008 - when it writes sql from type recognition, it inserts the values {x:Null} into null columns!
            //Hence this method needs to recognise when these funny values have been put in by the reporting software
            // to represent null. 2 of the contents are just in case any other tweaked versions have been used by developers
            // and changed ossignore in their report, sigh!
            if (value == "{x:Null}" || value == "{}{x:Null}" || string.IsNullOrEmpty(value)) return null;
            // Input that is not valid Base64 throws FormatException; only the three null markers
            // are caught.
            byte[] arr = Convert.FromBase64String(value);
            // The stream has to outlive the image, so it is not disposed here.
            Image image = Image.FromStream(new MemoryStream(arr));
            return image;
        }
    }
}
