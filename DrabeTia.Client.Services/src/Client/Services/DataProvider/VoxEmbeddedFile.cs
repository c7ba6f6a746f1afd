/*
 * Turns response headers that describe embedded files into a list of start offsets, lengths and
 * extensions, ordered by start offset. Parse scans every header key for the ws…FileStartLocation
 * pattern and pairs each match with its length header. CompareTo lets the final Sort order the
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Drabetia.Client.Services.DataProvider
{
    internal class VoxEmbeddedFile : IComparable
    {
        /// <summary>
        /// The captured group is the extension, so wsWAVFileStartLocation yields WAV.
        /// </summary>
        private static readonly Regex startLocationRegex = new Regex(@"^ws(\w+)FileStartLocation$");

        public int FileStartLocation;
        public int FileLength;
        public string Extension;

        public int CompareTo(object obj)
        {
            var item = obj as VoxEmbeddedFile;
            // Compares by start offset only, so sorting lists the files in the order they sit in
            // the data.
            return FileStartLocation.CompareTo(item.FileStartLocation);
        }

        public static IList<VoxEmbeddedFile> Parse(NameValueCollection headers)
        {
            var result = new List<VoxEmbeddedFile>();

            foreach (var key in headers.AllKeys)
            {
                var match = startLocationRegex.Match(key);
                if (match.Success)
                {
                    var extension = match.Groups[1].Value;

                    var fileStartLocation = headers[key];
                    if (fileStartLocation == null)
                        continue;

                    var fileLength = headers["ws" + extension + "FileLength"];
                    if (fileLength == null)
                    {
                        // Falls back to the wsSMFileLength header when no length header exists for
                        // this extension.
                        fileLength = headers["wsSMFileLength"];
                    }
                    int start;
                    int length;

                    // An entry is skipped, without an error, when it has no length or when either
                    // value fails to parse as an integer.
                    if (fileLength != null &&
                        Int32.TryParse(fileStartLocation, out start) &&
                        Int32.TryParse(fileLength, out length))
                    {
                        var vef = new VoxEmbeddedFile
                        {
                            Extension = extension,
                            FileLength = length,
                            FileStartLocation = start,
                        };

                        result.Add(vef);
                    }

                }
            }

            // Sorts by start offset through CompareTo.
            result.Sort();
            return result;
        }
    }
}
