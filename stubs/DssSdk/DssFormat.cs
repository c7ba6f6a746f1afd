// Stand-in for the Olympus DSS file library (DSS.DssFormat): the header control, the decryption
// call and the DirectShow filters of DSS playback, as the Olympus DSS support calls them. The
// header is read as DssSdk.DssFile knows it; the stand-in knows no encrypted files.
using System;
using System.IO;
using DirectShowNET;
using DssSdk;

namespace DSS.DssFormat
{
    public enum DssHeaderResult
    {
        Ok = 0,
        Error = 1,
        FileNotFound = 2
    }

    public enum DssPriorityStatus
    {
        Normal = 0,
        High = 1
    }

    public enum DssEncryptStatus
    {
        NotEncrypted = 0,
        Encrypted = 1
    }

    public enum DssStatusWord
    {
        NotCheckedOut = 0,
        CheckedOut = 1
    }

    public enum DssFileFormat
    {
        Dss = 0,
        Sp2 = 1
    }

    public class DssOptionItem
    {
        public string Id { get; set; }
    }

    public class DssHeaderControl : IDisposable
    {
        private readonly DssFile file;

        private DssHeaderControl(DssFile file)
        {
            this.file = file;
            OptionItems = new DssOptionItem[0];
        }

        /// <summary>
        /// Whether a failing header call throws rather than returning an error.
        /// </summary>
        public static bool EnableThrowException { get; set; }

        public static DssHeaderResult DssHeaderInitialize()
        {
            return DssHeaderResult.Ok;
        }

        public static DssHeaderControl GetHeaderControl(string path)
        {
            if (!File.Exists(path) && EnableThrowException)
            {
                throw new FileNotFoundException("No such dictation file", path);
            }
            return new DssHeaderControl(DssFile.Read(path));
        }

        public bool HasHeader
        {
            get { return file != null; }
        }

        public string AuthorID
        {
            get { return file == null ? "" : file.Author; }
        }

        public string WorkTypeID
        {
            get { return ""; }
        }

        public string TypistID
        {
            get { return ""; }
        }

        public DssPriorityStatus PriorityStatus
        {
            get { return DssPriorityStatus.Normal; }
        }

        public DssEncryptStatus EncryptionStatus
        {
            get { return DssEncryptStatus.NotEncrypted; }
        }

        public string Notes
        {
            get { return file == null ? "" : file.Comment; }
        }

        public DssStatusWord StatusWord
        {
            get { return DssStatusWord.NotCheckedOut; }
        }

        public DssOptionItem[] OptionItems { get; private set; }

        public int JobNumber
        {
            get { return 0; }
        }

        public DssFileFormat FileFormat
        {
            get { return file != null && file.Version == 3 ? DssFileFormat.Sp2 : DssFileFormat.Dss; }
        }

        public void Dispose()
        {
        }
    }

    public static class DssCrypt
    {
        /// <summary>
        /// Writes the decrypted file; a file that is not encrypted is written as it is.
        /// </summary>
        public static DssHeaderResult DecryptFile(string targetPath, string sourcePath, string password, object progress, int flags)
        {
            if (!File.Exists(sourcePath))
            {
                return DssHeaderResult.FileNotFound;
            }
            File.Copy(sourcePath, targetPath, true);
            return DssHeaderResult.Ok;
        }
    }

    public interface IDssParser
    {
        int Verify();

        int IsEncrypted(out bool encrypted);

        int SetPassword(string password);
    }

    /// <summary>
    /// The DSS parser filter: an input and an output pin.
    /// </summary>
    public class DssParser : IBaseFilter, IDssParser
    {
        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(new FilterPin(PIN_DIRECTION.INPUT), new FilterPin(PIN_DIRECTION.OUTPUT));
            return 0;
        }

        public int Verify()
        {
            return 0;
        }

        public int IsEncrypted(out bool encrypted)
        {
            encrypted = false;
            return 0;
        }

        public int SetPassword(string password)
        {
            return 0;
        }
    }

    /// <summary>
    /// The DSS decoder filter: an input and an output pin.
    /// </summary>
    public class OlympusDssDecoder : IBaseFilter
    {
        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(new FilterPin(PIN_DIRECTION.INPUT), new FilterPin(PIN_DIRECTION.OUTPUT));
            return 0;
        }
    }
}
