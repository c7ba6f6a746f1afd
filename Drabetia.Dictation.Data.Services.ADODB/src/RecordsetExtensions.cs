/*
 * Reads typed field values and persists a recordset to a .NET stream or string. ToString saves
 * into a memory stream through Save and decodes the bytes, so both methods share Save's format
 * handling. ADTG is written directly, and every other format is produced as XML through an
 * intermediate ADODB stream.
 */
using ADODB;
using System;
using System.IO;
using System.Text;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// Extension methods for ADODB running against Microsoft SQL Server.
    /// </summary>
    public static class RecordsetExtensions
    {
        /// <summary>
        /// Gets a typed field value from a recordset.
        /// </summary>
        /// <typeparam name="T">Type of the value to be retrieved.</typeparam>
        /// <param name="recordset">Current recordset instance.</param>
        /// <param name="name">Field off which to derive value.</param>
        /// <returns>Value of the field in the correct type.</returns>
        public static T GetField<T>(this Recordset recordset, string name)
        {
            var field = recordset.Fields[name];
            // A missing field raises an ArgumentException that names the parameter, instead of
            // failing later on a null field.
            if (field == null)
            {
                throw new ArgumentException(string.Format("Couldn't find column by name of '{0}' in recordset.",
                    name), "name");
            }
            var fieldValue = recordset.Fields[name].Value;
            // SQL NULL arrives as DBNull and is mapped to default(T), for example 0 for int and
            // null for string.
            if (fieldValue == DBNull.Value)
            {
                return default(T);
            }
            // This is an unboxing cast, so T must match the stored type exactly: an int column
            // read as long throws InvalidCastException.
            return (T)fieldValue;
        }

        /// <summary>
        /// Saves the recordset instance to a stream.
        /// </summary>
        /// <param name="recordset">Current recordset.</param>
        /// <param name="response">Destination stream.</param>
        /// <param name="format">Format to save the recordset against.</param>
        public static void Save(this Recordset recordset, System.IO.Stream response,
            PersistFormatEnum format)
        {
            if (format == PersistFormatEnum.adPersistADTG)
            {
                recordset.Save(response, PersistFormatEnum.adPersistADTG);
                return;
            }
            using (var stream = new SafeStream())
            {
                stream.Mode = ConnectModeEnum.adModeReadWrite;
                recordset.Save(stream.Stream, PersistFormatEnum.adPersistXML);
                // Rewinding to the start makes the read loop cover the saved XML from its first
                // character.
                stream.Position = 0;
                // Disposing the writer flushes it and also closes the response stream.
                using (var writer = new StreamWriter(response))
                {
                    while (!stream.EOS)
                    {
                        // Text is copied in chunks of at most 131072 characters until EOS, so a
                        // large recordset never needs one single read.
                        var max = 131072;
                        var text = stream.ReadText(max);
                        writer.Write(text);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a string version of the recordset instance.
        /// </summary>
        /// <param name="recordset">Current recordset instance.</param>
        /// <param name="format">Format to save the recordset against.</param>
        /// <returns>String equivalent of recordset.</returns>
        public static string ToString(this Recordset recordset, PersistFormatEnum format)
        {
            using (var stream = new MemoryStream())
            {
                Save(recordset, stream, format);
                // MemoryStream.ToArray still works after Save's writer has closed the stream. On
                // the XML path the bytes are UTF-8, because that is StreamWriter's default
                // encoding.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
