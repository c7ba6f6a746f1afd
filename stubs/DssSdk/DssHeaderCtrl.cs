// Stand-in for the Grundig DSS header control (DSSHEADERCTRLLib, a COM library): the header
// object and the Digta configuration object, as the Grundig DSS support calls them. The header is
// read as DssSdk.DssFile knows it; the stand-in knows no encrypted files and no Digta recorder
// mounted as a drive.
using System;
using DssSdk;

namespace DSSHEADERCTRLLib
{
    /// <summary>
    /// Base of the header interface the client's part declares.
    /// </summary>
    public interface IDssFileHeaderSimple6
    {
    }

    /// <summary>
    /// Base of the configuration interface the client's part declares.
    /// </summary>
    public interface IDssDigtaConf2
    {
    }

    public delegate void DssFileHeaderSimpleErrorEventHandler(string errString, int errNum);

    public class DssFileHeaderSimple
    {
        private const int ReadSuccess = 0;
        private const int NotADssFile = 2;
        private DssFile file;

        public event DssFileHeaderSimpleErrorEventHandler OnError;

        public string Author
        {
            get { return file == null ? "" : file.Author; }
        }

        public string Typist
        {
            get { return ""; }
        }

        public string Worktype
        {
            get { return ""; }
        }

        /// <summary>
        /// 16 is a normal dictation.
        /// </summary>
        public int Priority
        {
            get { return 16; }
        }

        public int Status
        {
            get { return 0; }
        }

        public int WriteProtection
        {
            get { return 0; }
        }

        /// <summary>
        /// 0: the file is not encrypted.
        /// </summary>
        public int IsEncrypted(string dssFileName)
        {
            return 0;
        }

        public int Open(string fileName, int bWritePermission = 0)
        {
            file = DssFile.Read(fileName);
            if (file == null)
            {
                var handler = OnError;
                if (handler != null)
                {
                    handler("Not a DSS file: " + fileName, NotADssFile);
                }
                return NotADssFile;
            }
            return ReadSuccess;
        }

        /// <summary>
        /// A file that is not encrypted opens as Open does, whatever the password.
        /// </summary>
        public int OpenEncryptedFile(string dssFileName, string password, int bWritePermission = 0)
        {
            return Open(dssFileName, bWritePermission);
        }

        public int Close()
        {
            file = null;
            return ReadSuccess;
        }
    }

    public class DssDigtaConf
    {
        private const int NoDigta = 1;

        public string DeviceSerialNumber { get; private set; }

        /// <summary>
        /// Opens the Digta recorder mounted as that drive; error 1 when there is none.
        /// </summary>
        public void Open(string digtaDriveChar, out int errorCode)
        {
            DeviceSerialNumber = "";
            errorCode = NoDigta;
        }

        public void Close()
        {
        }
    }
}
