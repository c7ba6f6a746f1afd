/*
 * Finds jobs on a device drive, turns their encrypted .vox audio into playable WAV files, and
 * records which jobs were sent. GetBlackberryFiles finds the folder holding the DRABETIA_USB file,
 * parses its Job entries with ProcessXML and hands each unsent audio file that matches a job to
 * FormImport. Playback runs DecryptAMR, which gathers the bytes a WsSegmentFile lists and unmasks
 * them with a key built from the file's id, then ConvertAMRtoPCM, which writes a WAV through the
 * native decoder. Intermediate files land in one temp folder, emptied by
 * CleanupBlackberryTempFiles after it stops the shared player. MoveBlackberryFile appends sent
 * jobs to the DRABETIA_SENT file so later scans skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace ImportToMobileWebServiceAddIn
{
    /// <summary>
    /// Keeps the FormImport that receives found files and a single SoundPlayer shared by
    /// PlayBlackberryFile, StopPlayingBlackberryFile and CleanupBlackberryTempFiles.
    /// </summary>
    class Blackberry
    {
        // Constants
        private const string BACKSLASH = "\\";
        /// <summary>
        /// Matched as a case-insensitive substring, so any device description that contains it
        /// counts.
        /// </summary>
        private const string BLACKBERRY_DEVICE_NAME = "RIM Blackberry";
        /// <summary>
        /// Filled with a file name without extension and searched for in the sent-list text; it
        /// must match the element layout MoveBlackberryFile writes.
        /// </summary>
        private const string FILENAME_XML_ELEMENT_STRING_FORMAT = "<FileName>{0}</FileName>";

        /// <summary>
        /// Receives each matched job through AddBlackberryFile; it is only assigned in the
        /// constructor.
        /// </summary>
        private FormImport formImport;

        public Blackberry(FormImport formImport)
        {
            this.formImport = formImport;
        }

        #region "Device Methods"
        /// <summary>
        /// The search uses the current culture and ignores case; a null argument throws inside the
        /// try, is logged and yields false.
        /// </summary>
        public bool isBlackberryDevice(string sourceDevice)
        {
            try
            {
                return (sourceDevice.IndexOf(BLACKBERRY_DEVICE_NAME, StringComparison.CurrentCultureIgnoreCase) > -1);

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("isBlackberryDevice Error: ", ex);
                return false;
            }
        }
        #endregion

        #region "Supporting Methods"
        /// <summary>
        /// Returns how many files were passed to FormImport, or 0 when the drive string is empty,
        /// no DRABETIA_USB file exists, it lists no jobs, or anything throws. An audio file counts
        /// only when its base name is absent from the sent list and its full name equals a job's
        /// FileName, which LoadXMLData builds as the FileName element plus .vox; for example
        /// E:\BB\123.vox matches a job whose FileName element is 123.
        /// </summary>
        public int GetBlackberryFiles (string Drive)
        {
            int iFilesFound = 0;

            try
            {
                if (Drive.Length == 0)
                    return 0;

                string xmlFolder = string.Empty;
                if (!this.GetBlackberryXMLFolder(Drive, ref xmlFolder))
                    return 0;       // no DrabeTiaUSB.xml file found

                ProcessXML xmlRead = new ProcessXML();
                string xmlData = string.Empty;

                // get XML data for DrabeTiaUSB.xml
                string filename = xmlFolder + Constants.DRABETIA_USB;
                if (!xmlRead.GetBlackberryXMLData(filename, ref xmlData))
                    return 0;

                // Jobs are parsed into xmlRead's own list, which GetJobCount and GetJob then read
                // by index.
                xmlRead.LoadXMLData(xmlData);
                int iJobs = xmlRead.GetJobCount();
                if (iJobs == 0)
                    return 0;

                List<String> tmpAudioFiles = new List<String>();
                
                // The setting holds search patterns separated by |; a value of the form *.a|*.b
                // runs one recursive search of the whole drive per pattern.
                string[] filterToSplit = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportFileFilter.Split('|');
                foreach (string filter in filterToSplit)
                {
                    tmpAudioFiles.AddRange(Directory.GetFiles(Drive, filter, SearchOption.AllDirectories));
                }

                // check for DrabeTiaSent.xml
                xmlData = GetDrabeTiaSentJobsList(Drive);

                // look for audio files not in the DrabeTiaSent.xml file
                foreach (string audioFile in tmpAudioFiles)
                {
                    // The sent list stores names without extension, so only the base name is
                    // compared; when the sent file is missing xmlData is empty and every audio
                    // file counts as unsent.
                    string tmpFile = Path.GetFileNameWithoutExtension(audioFile);
                    // A plain case-insensitive substring search over the raw text, not an XML
                    // parse, so the element must appear exactly as the format string writes it.
                    if (xmlData.IndexOf(string.Format(FILENAME_XML_ELEMENT_STRING_FORMAT, tmpFile), StringComparison.InvariantCultureIgnoreCase) <= -1)
                    {
                        for (int iJob = 0; iJob < iJobs; iJob++)
                        {
                            AudioFile job = xmlRead.GetJob(iJob);
                            string id = job.FileName;

                            // CompareTo is culture-sensitive and case-sensitive, so 123.VOX does
                            // not match a job named 123.vox.
                            if (id.CompareTo(Path.GetFileName(audioFile)) == 0)
                            {
                                // The path handed on is built from the folder holding the
                                // DRABETIA_USB file, not from the folder where the audio file was
                                // found.
                                string fileName = xmlFolder + id;

                                formImport.AddBlackberryFile(ref job, fileName);
                                ++iFilesFound;
                                // Only the first matching job is used for each audio file.
                                break;
                            }
                        }
                    }
                }

                return iFilesFound;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("GetBlackberryFiles Error: ", ex);
                return 0;
            }

        }


        /// <summary>
        /// Returns true for an existing .vox file whose first two bytes are the marker below; any
        /// I/O error is logged and returns false.
        /// </summary>
        public bool isBlackberryFile(string audioFile)
        {
            try
            {
                if (!audioFile.ToLower().EndsWith(".vox"))
                    return false;

                if (!System.IO.File.Exists(audioFile))
                    return false;

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(audioFile);
                // File.Open with only a mode asks for read-write access, which a read-only file
                // refuses, so these two exact attribute sets are reset to Normal first; this
                // changes the file's attributes on disk.
                if (fileInfo.Attributes.Equals(FileAttributes.ReadOnly | FileAttributes.Archive) | fileInfo.Attributes == FileAttributes.ReadOnly)
                    File.SetAttributes(audioFile, FileAttributes.Normal);

                System.IO.FileStream fs = System.IO.File.Open(audioFile, System.IO.FileMode.Open);

                byte[] data = new byte[2];
                // A file shorter than two bytes leaves the unread bytes at zero, which fails the
                // marker test.
                fs.Read(data, 0, 2);
                fs.Close();

                if (data[0] == 0x57 &&  // "W"
                    data[1] == 0x53)    // "S"
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("isBlackberryFile Error: ", ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Records a job as sent in the DRABETIA_SENT file beside the DRABETIA_USB file on the same
        /// drive. Returns true only when a new Job entry was written; returns false if the base
        /// name is already listed, no DRABETIA_USB file exists, or anything throws.
        /// </summary>
        public bool MoveBlackberryFile(string fileName, string JobNumber)
        {
            try
            {
                if (fileName.Length == 0)
                    return false;

                // The first two characters are taken as the drive, so E:\BB\123.vox gives E:,
                // which GetBlackberryXMLFolder then searches in full.
                string drive = fileName.Substring(0, 2);

                string xmlFolder = string.Empty;
                if (!this.GetBlackberryXMLFolder(drive, ref xmlFolder))
                    return false;               // no DrabeTiaUSB.xml file found

                string filename = xmlFolder + Constants.DRABETIA_SENT;

                // This starting text is used only when the sent file does not exist yet; otherwise
                // the file's contents replace it.
                string xml = Constants.DRABETIA_HDR + "\r\n";
                xml += "<Jobs>" + "\r\n";

                ProcessXML converter = new ProcessXML();
                if (System.IO.File.Exists(filename))
                {
                    System.IO.FileStream afs;
                    byte[] buffer;
                    afs = System.IO.File.Open(filename, System.IO.FileMode.Open);
                    buffer = new byte[afs.Length];
                    afs.Read(buffer, 0, buffer.Length);
                    afs.Close();
                    xml = converter.ConvertByteArrayToString(ref buffer);
                    // Assumes the stored text ends exactly with </Jobs>, cutting those seven
                    // characters so a new Job can be appended and the closing tag written again.
                    xml = xml.Substring(0, xml.Length - "</Jobs>".Length);
                    if (!xml.Contains("<FileName>" + Path.GetFileNameWithoutExtension(fileName) + "</FileName>"))
                        System.IO.File.Delete(filename);
                    buffer = null;
                }

                string jobName = Path.GetFileNameWithoutExtension(fileName);
                // Example: fileName E:\BB\123.vox with JobNumber 42 appends a Job holding FileName
                // 123 and JobNumber 42, then closes the list.
                if (!xml.Contains("<FileName>" + jobName + "</FileName>"))
                {
                    xml += "<Job>" + "\r\n";
                    xml += "<FileName>" + jobName + "</FileName>" + "\r\n";
                    xml += "<JobNumber>" + JobNumber + "</JobNumber>" + "\r\n";
                    xml += "</Job>" + "\r\n";
                    xml += "</Jobs>";
                    // FileMode.Create truncates any existing file, so the whole list is rewritten
                    // as ASCII.
                    System.IO.FileStream fs = System.IO.File.Open(filename, System.IO.FileMode.Create);
                    byte[] data = converter.ConvertStringToByteArray(xml);
                    fs.Write(data, 0, data.Length);
                    fs.Close();

                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("MoveBlackberryFile Error: ", ex);
                return false;
            }
        }


        /// <summary>
        /// Stops and releases the shared player before deleting every file under the temp folder,
        /// subfolders included; the folders themselves stay. The first delete that throws ends the
        /// loop, and the method returns false.
        /// </summary>
        public bool CleanupBlackberryTempFiles()
        {
            try
            {
                if (this.player != null)
                {
                    this.player.Stop();
                    this.player = null;
                }

                string tempFolder = this.GetTempPath();

                List<String> blackberryFiles = new List<String>();
                blackberryFiles.AddRange(Directory.GetFiles(tempFolder, "*.*", SearchOption.AllDirectories));
                foreach (string file in blackberryFiles)
                {
                    System.IO.File.Delete(file);
                }

                return true;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("CleanupBlackberryTempFiles Error: ", ex);
                return false;
            }
        }

        #region "Supporting routines"

        /// <summary>
        /// Returns the raw ASCII text of the DRABETIA_SENT file, or an empty string when it or the
        /// DRABETIA_USB file is missing; I/O errors propagate to the caller's handler.
        /// </summary>
        private string GetDrabeTiaSentJobsList(string Drive)
        {
            // get DrabeTiaUSB.xml file to get the upper section of the XML file
            string xmlFolder = string.Empty;
            if (!this.GetBlackberryXMLFolder(Drive, ref xmlFolder))
                return string.Empty;        // no DrabeTiaUSB.xml file found

            string filename = xmlFolder + Constants.DRABETIA_SENT;
            ProcessXML xmlRead = new ProcessXML();
            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream afs;
                byte[] buffer;
                afs = System.IO.File.Open(filename, System.IO.FileMode.Open);
                buffer = new byte[afs.Length];
                afs.Read(buffer, 0, buffer.Length);
                afs.Close();
                return xmlRead.ConvertByteArrayToString(ref buffer);
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches every .xml file on the drive and takes the first whose full path contains the
        /// DRABETIA_USB name, ignoring case. The folder comes back with a trailing backslash so
        /// callers can append file names directly. An inaccessible folder makes GetFiles throw, and
        /// the exception reaches the caller.
        /// </summary>
        private bool GetBlackberryXMLFolder(string Drive, ref string xmlFolder)
        {
            // locate folder in the Temp directory, search all sub folders
            List<String> blackberryFiles = new List<String>();
            blackberryFiles.AddRange(Directory.GetFiles(Drive, "*.xml", SearchOption.AllDirectories));
            foreach (string file in blackberryFiles)
            {
                if (file.ToUpper().Contains(Constants.DRABETIA_USB.ToUpper()))
                {
                    xmlFolder = Path.GetDirectoryName(file);
                    if (!xmlFolder.EndsWith(BACKSLASH))
                        xmlFolder += BACKSLASH;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the DRABETIA_TEMP folder under the user temp path with a trailing backslash,
        /// creating it if needed. Any failure is logged and rethrown as DirectoryNotFoundException,
        /// which the callers' catch blocks absorb.
        /// </summary>
        private string GetTempPath()
        {
            try
            {
                string path = Path.GetTempPath() + Constants.DRABETIA_TEMP;
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                    
                if (!path.EndsWith(BACKSLASH))
                    path += BACKSLASH;

                return path;
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("GetTempPath Error: " + ex, new object[]{});
                throw new DirectoryNotFoundException();
            }

        }

        /// <summary>
        /// Copies a job's attachments into the temp folder. Attachments is a comma list; each name
        /// gets the audio base name and an underscore as a prefix, so 123.vox with a.pdf copies
        /// 123_a.pdf. Returns false only for an empty list or an exception; missing files are
        /// skipped and existing copies are overwritten.
        /// </summary>
        public bool CopyAttachments(AudioFile audioFile)
        {
            try
            {
                if (audioFile.Attachments.Length == 0)
                    return false;

                string tempFolder = this.GetTempPath();

                string[] attachments = audioFile.Attachments.Split(',');

                string audioFileDir = Path.GetDirectoryName(audioFile.FilePath);
                string audioFileName = Path.GetFileNameWithoutExtension(audioFile.FileName);

                foreach (string attachment in attachments)
                {
                    string tmpFile = audioFileName + "_" + attachment;
                    // Skips any name that still has a directory part after prefixing, so files are
                    // copied only from the audio folder and only into the temp folder itself.
                    if (!string.Equals(tmpFile, Path.GetFileName(tmpFile), StringComparison.Ordinal))
                        continue;
                    if (File.Exists(Path.Combine(audioFileDir,tmpFile)))
                        File.Copy(Path.Combine(audioFileDir,tmpFile), Path.Combine(tempFolder,tmpFile), true);
                }

                return true;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("CopyAttachments Error: " + ex, new object[] { });
                return false;
            }
        }

#endregion


#region "Audio Routines"

        // decryption and conversion routine
        [DllImport("amrtowav.dll", CallingConvention = CallingConvention.StdCall, SetLastError = false)]
        private static extern int decode(string a, string b);
        /// <summary>
        /// Chains DecryptAMR and ConvertAMRtoPCM through the temp folder; wavfilename is cleared
        /// first and gets a path only once the conversion step picks its output name.
        /// </summary>
        private bool ConvertEncryptedAMRtoPCM(string voxfilename, ref string wavfilename)
        {
            string amrfilename = string.Empty;
            try
            {
                wavfilename = string.Empty;

                // decrypt VOX file
                if (!this.DecryptAMR(voxfilename, ref amrfilename))
                    return false;

                // convert cleartext AMR file to PCM WAV
                return this.ConvertAMRtoPCM(amrfilename, ref wavfilename);

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("ConvertEncryptedAMRtoPCM error converting " + voxfilename + " to " + amrfilename, ex);
                return false;
            }

        }

        /// <summary>
        /// Rebuilds a plain AMR file from a .vox and its sibling .seg file. The buffer holds the
        /// six AMR header bytes plus the total segment length. Segment data is copied in order from
        /// position 6 and unmasked, and the result is written to the temp folder as the base name
        /// plus .amr, replacing any earlier copy.
        /// </summary>
        public bool DecryptAMR(string voxfilename, ref string amrfilename)
        {
            try
            {
                amrfilename = string.Empty;

                if (!voxfilename.ToLower().EndsWith(".vox"))
                    return false;

                if (!File.Exists(voxfilename))
                    return false;

                System.IO.FileStream infstream = System.IO.File.Open(voxfilename, System.IO.FileMode.Open);

                WsSegmentFile wsseg = new WsSegmentFile(voxfilename);
                byte[] buffer = new byte[wsseg.ReadBytes() + 6];
                // Only seven bytes are read here: bytes 2 to 5 give the id that seeds the key, and
                // byte 6 is kept for GetAMRFrameSize and later overwritten when segment data is
                // copied from position 6.
                infstream.Read(buffer, 0, 7);
                // Big-endian, so bytes 00 00 01 02 at positions 2 to 5 give id 258.
                int id = byteArrayToInt(ref buffer, 2);
                int[] key = new int[32];
                this.EncryptKey(ref key, id);
                int blocksize = this.GetAMRFrameSize(ref buffer);
                int a = 0;
                int temp = 0;

                // Copy AMR header
                buffer[0] = 0x23;               // #
                buffer[1] = 0x21;               // !
                buffer[2] = 0x41;               // A
                buffer[3] = 0x4D;               // M
                buffer[4] = 0x52;               // R
                buffer[5] = 0x0A;               // LF

                int bufferpos = 6;
                long lenRead = 0, curReadFilePos = 0, currentStartRead = 0;

                // Each pass asks the segment map where the next output byte lives in the .vox and
                // how many bytes remain in its segment, then reads them straight into place; a
                // zero length or a zero-byte read ends the loop.
                while (true)
                {
                    curReadFilePos = wsseg.getNextReadingFilePosition(currentStartRead);
                    lenRead = wsseg.getNextReadingLength(currentStartRead);
                    if (lenRead <= 0) break;

                    infstream.Seek(curReadFilePos, SeekOrigin.Begin);
                    int n = infstream.Read(buffer, bufferpos, (int)lenRead);
                    if (n <= 0) break;
                    for (int i = bufferpos; i < bufferpos + n; i++)
                    {

                        // a is the byte's place within a frame and carries across segment reads;
                        // the first byte of each frame is left as it is, and the others are
                        // unmasked.
                        if (a > 0)
                        {
                            // Example: with a at 1 and a stored byte of 5, temp is 5 - 3 - 7 = -5,
                            // wrapped to 251, and the output byte is key[1] XOR 251.
                            temp = buffer[i] - a * 3 - 7;
                            if (temp < 0)
                                temp = temp + 256;

                            buffer[i] = (byte)(key[a] ^ temp);
                        }

                        a = a + 1;
                        // blocksize is at most 32, so a stays within 0 to 31 and inside the
                        // 32-entry key.
                        if (a >= blocksize)
                            a = 0;
                    }
                    bufferpos += n;
                    currentStartRead += n;
                }

                // create AMR file
                infstream.Close();

                string tempPath = this.GetTempPath();
                string filename = Path.GetFileName(voxfilename);
                // Drops the four-character .vox extension checked above.
                amrfilename = tempPath + filename.Substring(0, filename.Length - 4) + ".amr";
                if (File.Exists(amrfilename))
                    File.Delete(amrfilename);
                infstream = System.IO.File.Open(amrfilename, System.IO.FileMode.Create);
                infstream.Write(buffer, 0, buffer.Length);
                infstream.Close();

                return true;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("ConvertEncryptedAMRtoPCM error converting " + voxfilename + " to " + amrfilename, ex);
                return false;
            }
        }

        /// <summary>
        /// Fills all 32 entries from Id: each group of four takes Id XOR a running value and splits
        /// it from high byte to low into entries j+1, j+3, j+2 and j; the running value then drops
        /// by 395457 plus j.
        /// </summary>
        private void EncryptKey(ref int[] Key, int Id)
        {
            int i = 1231654981;

            for (int j = 0; j < 32; j = j + 4)
            {
                int kk = Id ^ i;
                Key[j + 1] = kk >> 24;
                kk = kk - (Key[j + 1] << 24);
                Key[j + 3] = kk >> 16;
                kk = kk - (Key[j + 3] << 16);
                Key[j + 2] = kk >> 8;
                Key[j] = kk - (Key[j + 2] << 8);
                i = i - (395457 + j);
            }
        }

        /// <summary>
        /// Reads four bytes at offset as a big-endian int, highest byte first; the &amp; 255 keeps
        /// each byte unsigned before shifting.
        /// </summary>
        private static int byteArrayToInt(ref byte[] data, int offset)
        {
            int num = 0;
            for (int i = 0; i < 4; i++)
            {
                int shift = (3 - i) * 8;
                num += (data[i + offset] & 255) << shift;
            }
            return num;
        }

        /// <summary>
        /// Takes bits 3 to 7 of byte 6, because the shifts run on an int and keep all of them.
        /// Values 0 to 7 map to the frame lengths below and anything larger maps to 32; for example
        /// 0x3C shifts to 7 and gives 32.
        /// </summary>
        private int GetAMRFrameSize(ref byte[] data)
        {
            int i = data[6] << 2 >> 5;
            switch (i)
            {
                case 0:
                    return 13;
                case 1:
                    return 14;
                case 2:
                    return 16;
                case 3:
                    return 18;
                case 4:
                    return 20;
                case 5:
                    return 21;
                case 6:
                    return 27;
                case 7:
                    return 32;
                default:
                    return 32;
            }
        }

        /// <summary>
        /// Writes the base name plus .wav in the temp folder from an AMR file through the native
        /// decode call, deleting any older WAV first. A nonzero result returns true at once and
        /// keeps the .amr file; a zero result deletes the .amr file and succeeds only if the WAV
        /// exists.
        /// </summary>
        private bool ConvertAMRtoPCM(string amrfilename, ref string wavfilename)
        {
            try
            {
                wavfilename = string.Empty;

                string tempPath = this.GetTempPath();
                string filename = Path.GetFileName(amrfilename);
                // Drops the four-character .amr extension.
                wavfilename = tempPath + filename.Substring(0, filename.Length - 4) + ".wav";
                if (File.Exists(wavfilename))
                    File.Delete(wavfilename);

                // call decoding routines from the AMR-NB DecoderSample app
                int result = decode(amrfilename, wavfilename);
                if (result != 0)
                    return true;

                // clean up AMR file
                File.Delete(amrfilename);
                if (!File.Exists(wavfilename))
                    return false;
                return true;

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("ConvertAMRtoPCM error converting " + amrfilename + " to " + wavfilename, ex);
                return false;
            }

        }
#endregion


#region "Playback Routines"

        // global variables used for audio playback
        private System.Media.SoundPlayer player;


        /// <summary>
        /// Converts the .vox to a temp WAV and plays it on the shared player, stopping any earlier
        /// playback; Play returns at once while the sound continues in the background. If
        /// conversion fails nothing plays and the caller is not told; exceptions are only logged.
        /// </summary>
        public void PlayBlackberryFile(string audioFile)
        {
            // encrypted VOX file
            string tempFile = string.Empty;

            try
            {
                if (this.ConvertEncryptedAMRtoPCM(audioFile, ref tempFile))
                {
                    // start player with WAV file
                    if (player == null)
                        player = new System.Media.SoundPlayer();
                    else
                        player.Stop();

                    player.SoundLocation = tempFile;
                    player.Play();
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("PlayBlackberryFile Error: ", ex);
            }
        }

        /// <summary>
        /// Stops the shared player but keeps it for reuse; the WAV stays in the temp folder until
        /// CleanupBlackberryTempFiles runs.
        /// </summary>
        public void StopPlayingBlackberryFile()
        {
            try
            {
                if (this.player != null)
                    this.player.Stop();

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("StopPlayingBlackberryFile Error: ", ex);
            }
        }

        #endregion
    

        /// <summary>
        /// Parses the job list into AudioFile objects and converts text to and from ASCII bytes.
        /// jobs only grows, so each LoadXMLData call appends to whatever earlier calls loaded.
        /// </summary>
        private class ProcessXML
        {
            private Collection<AudioFile> jobs;
            public ProcessXML()
            {
                jobs = new Collection<AudioFile>();
            }

            /// <summary>
            /// Reads the whole file and decodes it as ASCII; a missing or locked file is logged and
            /// returns false, leaving xmlData unchanged.
            /// </summary>
            public bool GetBlackberryXMLData(string xmlFile, ref string xmlData)
            {
                try
                {
                    System.IO.FileStream fs = System.IO.File.Open(xmlFile, System.IO.FileMode.Open);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, (int)fs.Length);
                    fs.Close();

                    xmlData = ConvertByteArrayToString(ref data);

                    return true;
                }
                catch (Exception ex)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Warning("GetBlackberryXMLData Error: ", ex);
                    return false;
                }
            }

            /// <summary>
            /// ASCII decoding turns any byte above 127 into a question mark.
            /// </summary>
            public string ConvertByteArrayToString(ref byte[]buffer)
            {
                System.Text.Encoding enc = System.Text.Encoding.ASCII;
                return enc.GetString(buffer);
            }

            /// <summary>
            /// Characters outside ASCII are written as question marks.
            /// </summary>
            public byte[] ConvertStringToByteArray(string data)
            {
                System.Text.ASCIIEncoding converter = new System.Text.ASCIIEncoding();
                return converter.GetBytes(data);
            }

            public bool LoadXMLData(string xmlData)
            {
                try
                {
                    // create an XML document object
                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched during the
                    // load.
                    xmlDoc.XmlResolver = null;

                    // load the XML text you just received into this document
                    xmlDoc.Load(new System.IO.StringReader(xmlData));
                    // Selects only Job elements directly under the root.
                    System.Xml.XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes("Job");

                    // Every child element read below must exist: a missing one makes
                    // SelectSingleNode return null, the access throws, and the method returns
                    // false while keeping the jobs already added.
                    foreach (XmlNode node in nodes)
                    {
                        AudioFile job = new AudioFile();
                        job.Email = Constants.GetSafeString(node.SelectSingleNode("Email").InnerXml);
                        job.Sim = Constants.GetSafeString(node.SelectSingleNode("SIM").InnerXml);
                        job.Completed = true;
                        // JobNumber is the FileName text read as an int, and becomes 0 when that
                        // text is not numeric.
                        job.JobNumber = Constants.GetSafeInt(node.SelectSingleNode("FileName").InnerXml);
                        job.FileName = Constants.GetSafeString(node.SelectSingleNode("FileName").InnerXml) + ".vox";
                        job.FileSize = Constants.GetSafeInt(node.SelectSingleNode("FileSize").InnerXml);
                        job.AuthorId = Constants.GetSafeInt(node.SelectSingleNode("AuthorId").InnerXml);
                        job.JobtypeId = Constants.GetSafeInt(node.SelectSingleNode("JobtypeId").InnerXml);
                        job.User1 = Constants.GetSafeString(node.SelectSingleNode("User1").InnerXml);

                        string modifiedDate = Constants.GetSafeString(node.SelectSingleNode("ModifiedDate").InnerXml);
                        // Expects at least 14 digits in the order year, month, day, hour, minute,
                        // second, and rewrites them as yyyy-MM-ddTHH:mm:ss; shorter text throws
                        // and ends the load.
                        modifiedDate = modifiedDate.Substring(0, 4) + "-" + modifiedDate.Substring(4, 2) + "-" + modifiedDate.Substring(6, 2) + "T" + modifiedDate.Substring(8, 2) + ":" + modifiedDate.Substring(10, 2) + ":" + modifiedDate.Substring(12, 2);

                        // Updated to support both AU, US and German regions
                        DateTime transTimeLocalTime;
                        transTimeLocalTime = DateTime.MinValue;

                        // When parsing fails, TryParse leaves ModifiedDate at DateTime.MinValue.
                        DateTime.TryParse(modifiedDate, out transTimeLocalTime);
                        job.ModifiedDate = transTimeLocalTime;

                        job.TypistId = Constants.GetSafeInt(node.SelectSingleNode("TypistId").InnerXml);
                        job.Priority = Constants.GetSafeInt(node.SelectSingleNode("Priority").InnerXml);
                        job.Notes = Constants.GetSafeString(node.SelectSingleNode("Notes").InnerXml);
                        job.Attachments = Constants.GetSafeString(node.SelectSingleNode("Attach").InnerXml);
                        job.Encrypted = true;

                        this.jobs.Add(job);
                        job = null;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Warning("LoadXMLData Error: ", ex);
                    return false;
                }

            }

            /// <summary>
            /// The index follows load order; an index out of range throws.
            /// </summary>
            public AudioFile GetJob(int jobId)
            {
                return jobs.ElementAt(jobId);
            }

            public int GetJobCount()
            {
                return this.jobs.Count;
            }
        }


        /// <summary>
        /// Maps one run of output bytes to its place in the .vox: segStartPosition is the offset in
        /// the rebuilt stream, segAudioFileLocation the offset in the .vox, and segLength the
        /// length of the run.
        /// </summary>
        private class WsAudioSegment
        {
	        public int segID;
	        public long segStartPosition;
	        public long segAudioFileLocation;
	        public long segLength;

            public WsAudioSegment()
            {
            }
        };

        /// <summary>
        /// Loads the .seg file next to an audio file and answers, for an offset in the rebuilt
        /// stream, where to read in the .vox and how many bytes. A missing or too-short .seg leaves
        /// no segments and ReadBytes at 0.
        /// </summary>
        private class WsSegmentFile
        {
	        private List<WsAudioSegment> segments = new List<WsAudioSegment>();
	        private long readBytes;

            public WsSegmentFile(string audioFileName)
	        {
                // Uses the same folder and base name with a .seg extension, so E:\BB\123.vox reads
                // E:\BB\123.seg.
                this.LoadSegmentInfo(Path.Combine(Path.GetDirectoryName(audioFileName), Path.GetFileNameWithoutExtension(audioFileName) + ".seg"));
	        }

	        private void LoadSegmentInfo(string segmentFileName)
	        {
                try
                {
                    segments.Clear();
                    this.readBytes = 0;

                    if (!File.Exists(segmentFileName))
                        return;

                    FileInfo fi = new FileInfo(segmentFileName);
                    long fileSize = fi.Length;
                    if (fileSize < 8) return; // The file is empty

                    WsAudioSegment seg;

                    // Farthest .vox offset any record reaches; it starts at 6, the default read
                    // position.
                    long lastReadPos = 6;

                    long readAudioFilePos;
                    int idx = 0;
                    long runningWavPos = 0;

                    using (BinaryReader br = new BinaryReader(File.Open(segmentFileName, FileMode.Open)))
                    {
                        // Each 16-byte record holds two big-endian int64 values, the .vox offset
                        // and then the length. Records (6, 100) and (300, 50) give start positions
                        // 0 and 100 and a ReadBytes of 150. A trailing partial record makes
                        // ReadInt64 throw; the catch logs it and keeps the records already added.
                        for (long pos = 0; pos < fileSize; pos += 16)
                        {
                            seg = new WsAudioSegment();
                            seg.segAudioFileLocation = this.SwapInt64(br.ReadInt64());
                            seg.segLength = this.SwapInt64(br.ReadInt64());
                            this.readBytes += seg.segLength;

                            readAudioFilePos = seg.segAudioFileLocation + seg.segLength;
                            if (readAudioFilePos > lastReadPos) lastReadPos = readAudioFilePos;
                            seg.segID = idx;
                            seg.segStartPosition = runningWavPos;
                            segments.Add(seg);
                            ++idx;
                            runningWavPos += seg.segLength;
                        }
                    }

                    // The size is rounded down to a multiple of 32; when the records end before
                    // it, one more segment covers the gap.
                    long audioFileSize = (fileSize - 6) / 32 * 32;
                    if (lastReadPos < audioFileSize)
                    {
                        seg = new WsAudioSegment();
                        seg.segAudioFileLocation = lastReadPos;
                        seg.segLength = audioFileSize - lastReadPos;
                        seg.segID = idx;
                        seg.segStartPosition = runningWavPos;
                        segments.Add(seg);
                    }
                }
                catch (Exception ex)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Warning("WsSegmentFile error reading " + segmentFileName, ex);                
                }
	        }

	        /// <summary>
	        /// Reverses all eight bytes by swapping each 32-bit half and exchanging the halves; the
	        /// masks keep sign extension from spilling into the other half.
	        /// </summary>
	        private long SwapInt64(long v)
	        {
		        return ((long)SwapInt32((int)v) & 0xffffffff) << 32 |
					   ((long)SwapInt32((int)(v >> 32)) & 0xffffffff);
	        }

	        private int SwapInt32(int v)
	        {
		        return (SwapInt16((short)v) & 0xffff) << 16 |
					   (SwapInt16((short)(v >> 16)) & 0xffff);
	        }

	        private short SwapInt16(short v)
	        {
		        // Swaps the two bytes, so 0x0102 becomes 0x0201.
		        return (short)(((v & 0xff) << 8) | ((v >> 8) & 0xff));
	        }

            /// <summary>
            /// Sum of the record lengths, which DecryptAMR uses to size its output buffer.
            /// </summary>
            public long ReadBytes()
            {
                return this.readBytes;
            }

	        /// <summary>
	        /// Returns the bytes left in the segment containing startReadPosition, or 0 when no
	        /// segment does, which ends DecryptAMR's loop. With segments starting at 0 (length 100)
	        /// and 100 (length 50), position 120 gives 30.
	        /// </summary>
	        public long getNextReadingLength(long startReadPosition)
	        {
		        if (this.segments.Count() == 0) return 0;

		        for (int i = 0; i < this.segments.Count(); ++i)
		        {
			        WsAudioSegment seg = this.segments.ElementAt(i);
			        if (seg.segStartPosition <= startReadPosition && 
				        seg.segStartPosition + seg.segLength > startReadPosition)
			        {
				        return (seg.segStartPosition + seg.segLength) - startReadPosition;
			        }
		        }
		        return 0;
	        }

            /// <summary>
            /// Returns the .vox offset for startReadPosition, or 6 when no segment covers it; with
            /// the same segments, position 120 gives 300 + 20 = 320.
            /// </summary>
            public long getNextReadingFilePosition(long startReadPosition)
	        {
		        if (this.segments.Count() == 0) return 6;

		        for (int i = 0; i < this.segments.Count(); ++i)
		        {
                    WsAudioSegment seg = this.segments.ElementAt(i);
			        if (seg.segStartPosition <= startReadPosition && 
				        seg.segStartPosition + seg.segLength > startReadPosition)
			        {
				        return seg.segAudioFileLocation + (startReadPosition - seg.segStartPosition);
			        }
		        }
		        return 6;
	        }
        };   
    }
}
