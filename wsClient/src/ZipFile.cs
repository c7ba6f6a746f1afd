using System;
using System.Linq;
using System.IO;

namespace DrabeTia.Client
{
    /// <summary>
    /// holder class to reflect a file from the deluxe zip
    /// </summary>
    public class ZipFile
    {
        /// <summary>
        /// This only holds the details of one zip entry. Nothing is read from disk.
        /// </summary>
        public ZipFile(string fileName,long length, DateTime lastUpdated,Constants.fileTypeEnum fileType, bool hiddenFile)
        {
            this.PathAndFileName = fileName;
            this.Length       = length;
            this.LastUpdated  = lastUpdated;
            this.FileTypeEnum = fileType;
            this.HiddenFile = hiddenFile;
        }

        /// <summary>
        /// is Filename without the path (will need changing if we ever have directories)
        /// </summary>
        public string FileName
        {
            get
            {
                // This keeps only the part after the last separator, so "a\b.txt" gives "b.txt".
                // Entries that differ only by folder share this name.
                return Path.GetFileName(this.PathAndFileName);
            }
        }

        public string PathAndFileName
        {
            get;
            set;
        }

        public long Length{ get; set;}
        public DateTime LastUpdated { get; set; }
        public Constants.fileTypeEnum FileTypeEnum { get; set; }
        /// <summary>
        /// for backwards compatibility with prior code, 
        /// we preserve a get counterpart to the enum value but typed as int (old style enum)
        /// </summary>
        public int FileType
        {
            // This is a read-only cast of FileTypeEnum, so it always matches the enum and is never
            // stored separately.
            get { return (int)FileTypeEnum; }
        }

        public bool HiddenFile { get; set; }
    }
}
