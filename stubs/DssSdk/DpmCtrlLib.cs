// Stand-in for the Philips dictation file control (PIA.DpmCtrlLib, a COM library): the file
// information and the conversion and decryption calls of the Philips DSS support. The header is
// read as DssSdk.DssFile knows it; the stand-in knows no encrypted files and no Philips recorder
// attached.
using System;
using System.IO;
using System.Runtime.InteropServices;
using DssSdk;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// A property the COM library indexes.
    /// </summary>
    public class DpmIndexedProperty<T>
    {
        private readonly Func<int, T> get;

        internal DpmIndexedProperty(Func<int, T> get)
        {
            this.get = get;
        }

        public T this[int index]
        {
            get { return get(index); }
        }
    }

    public interface IDPMFileInfo
    {
        string Author { get; }

        int Priority { get; }

        int JobNumber { get; }

        bool IsEncrypted { get; }

        int CompressionMode { get; }

        bool EOL { get; }

        string BarcodeString { get; }

        int KeywordUsageCount { get; }

        DpmIndexedProperty<string> KeywordUsageString { get; }

        DpmIndexedProperty<string> KeywordContentString { get; }

        int UserStringCount { get; }

        string get_UserString(int index);
    }

    public interface IDPMDevice
    {
        string MACAddress { get; }
    }

    public interface DPMControl
    {
        void Initialize(bool bExclusive);

        void Deinitialize();

        IDPMFileInfo get_FileInfo(string fileName);

        IDPMDevice get_DPMDevice(int index);

        /// <summary>
        /// Writes the recording as a wav file; false when it cannot.
        /// </summary>
        bool ConvertFile(string sourceFile, string targetFile);

        /// <summary>
        /// Writes the decrypted recording as a wav file; false for a wrong password.
        /// </summary>
        bool DecryptFile(string sourceFile, string targetFile, string password);
    }

    public class DPMControlClass : DPMControl
    {
        private bool initialized;

        public void Initialize(bool bExclusive)
        {
            initialized = true;
        }

        public void Deinitialize()
        {
            initialized = false;
        }

        public IDPMFileInfo get_FileInfo(string fileName)
        {
            DssFile file = Opened(fileName);
            return new FileInfo(file);
        }

        public IDPMDevice get_DPMDevice(int index)
        {
            throw new COMException("No Philips recorder is attached.");
        }

        public bool ConvertFile(string sourceFile, string targetFile)
        {
            // A file that cannot be read throws a COMException from Opened instead of giving
            // false, so in this stub the method only ever returns true.
            Opened(sourceFile).SaveAsWave(targetFile);
            return true;
        }

        public bool DecryptFile(string sourceFile, string targetFile, string password)
        {
            // The password is ignored and the file is converted as it is, so a wrong password
            // never gives false here.
            return ConvertFile(sourceFile, targetFile);
        }

        private DssFile Opened(string fileName)
        {
            if (!initialized)
            {
                throw new COMException("The control is not initialized.");
            }
            DssFile file = DssFile.Read(fileName);
            if (file == null)
            {
                throw new COMException("Not a dictation file: " + Path.GetFileName(fileName));
            }
            return file;
        }

        private class FileInfo : IDPMFileInfo
        {
            private readonly DssFile file;

            internal FileInfo(DssFile file)
            {
                this.file = file;
                KeywordUsageString = new DpmIndexedProperty<string>(i => "");
                KeywordContentString = new DpmIndexedProperty<string>(i => "");
            }

            public string Author { get { return file.Author; } }
            public int Priority { get { return 0; } }
            public int JobNumber { get { return 0; } }
            public bool IsEncrypted { get { return false; } }
            public int CompressionMode { get { return file.Codec; } }
            public bool EOL { get { return false; } }
            public string BarcodeString { get { return ""; } }
            public int KeywordUsageCount { get { return 0; } }
            public DpmIndexedProperty<string> KeywordUsageString { get; private set; }
            public DpmIndexedProperty<string> KeywordContentString { get; private set; }
            public int UserStringCount { get { return file.Comment.Length > 0 ? 1 : 0; } }

            public string get_UserString(int index)
            {
                return index == 0 ? file.Comment : "";
            }
        }
    }
}
