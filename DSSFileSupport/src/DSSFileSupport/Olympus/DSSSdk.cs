/*
 * Reads dictation headers from DSS/DS2 files through a header-control library and exposes them as
 * author, job type, typist, priority and related fields. It also converts audio to WAV through a
 * device-manager proxy and opens the result in an external process for playback. ReadHeader must
 * succeed first: it stores the header control and source path that every property, Decrypt,
 * ConvertToWave and StartPlay read, and each of them returns a default when the object is disposed
 * or no header is loaded. Encrypted files are decrypted in a loop that raises NeedPassword until a
 * password works or the handler returns none. A DirectShow graph path (PlayInit, Play, Stop and a
 * 100 ms timer) keeps its graph, seeking and control interfaces in fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using DirectShowNET;
using DSS.DssFormat;
using DrabeTia.Client.Import.DSSFileSupport;

using DrabeTia.Libraries.Diagnostics;
using Drabetia.OlympusDevices;

namespace DrabeTia.Client.Import.DSSFileSupport.Olympus
{
    public class DssConst
    {
        public const int DSS_LENGTH_VERBALCOMMENT = 32;
        public const int DSS_LENGTH_OPTIONITEM = 10;
        public const int DSS_LENGTH_OPTIONITEM3 = 3;
        /// <summary>
        /// Divisor from DirectShow reference time, counted in 100 ns units, to milliseconds: a
        /// duration of 50,000,000 units becomes 5,000.
        /// </summary>
        public const int DSS_MEDIA_TIME = 10000;
    }

    /// <summary>
    /// Holds at most one loaded header at a time; loading another file disposes the previous header
    /// control before replacing it.
    /// </summary>
    internal class OlympusDSSSdk : IDssSdk
    {
        private OlympusDeviceManagerProxy olympusDeviceManagerProxy;

        public OlympusDSSSdk()
        {
            try
            {
                // Reading DeviceManagerProxy here creates the proxy before InitializeProxy runs;
                // if anything in this block throws, the error is only logged, the object is still
                // constructed and playTimer stays null.
                DeviceManagerProxy.InitializeProxy();
                // The timer starts disabled and drives playTimer_Elapsed every 100 ms once Play
                // enables it.
                playTimer = new Timer();
                playTimer.Interval = 100;
                playTimer.Elapsed += playTimer_Elapsed;
            }
            catch (Exception error)
            {
                Logger.Error("Error constructing OlympusDSSSdk object ", error);
            }
        }

        /// <summary>
        /// Get the device session object.
        /// </summary>
        private OlympusDeviceManagerProxy DeviceManagerProxy
        {
            get
            {
                // Created on first read; Dispose sets the field back to null after disposing it.
                if (olympusDeviceManagerProxy == null)
                {
                    olympusDeviceManagerProxy = new OlympusDeviceManagerProxy();
                }

                return olympusDeviceManagerProxy;
            }
        }

        /// <summary>
        /// Source path from the last successful ReadHeader; Decrypt and the public ConvertToWave
        /// read from it.
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// Last non-empty password and the device id it was entered for, both recorded by
        /// GetPassword.
        /// </summary>
        private string devicePassword = string.Empty;
        private string deviceId = string.Empty;

        /// <summary>
        /// The password failed flag is sent to the user interface to allow it to give the user
        /// different prompts following the first and subsequent password entry attempts.
        /// </summary>
        private bool passwordFailed = false;

        public event NeedPasswordEventHandler NeedPassword;

        protected virtual void OnNeedPassword(NeedPasswordEventArgs e)
        {
            // Invoked synchronously, so the handler has filled e.Password by the time GetPassword
            // reads it.
            if (NeedPassword != null)
                NeedPassword(this, e);
        }

        /// <summary>
        /// Is the DSS file format supported by this SDK?
        /// </summary>
        public bool dssSupported
        {
            get
            {
                if (isDisposed) return false;

                // There is no try here, so an exception from the header library reaches the caller
                // instead of becoming false.
                DssHeaderControl.EnableThrowException = true;
                return DssHeaderControl.DssHeaderInitialize() == DssHeaderResult.Ok;
            }
        }

        /// <summary>
        /// Read the header of the DSS header control
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool ReadHeader(string FilePath)
        {
            try
            {
                if (isDisposed) return false;

                // Release the previous file's header control first, so only one is held at a time.
                if (headerControlOlympus != null)
                {
                    headerControlOlympus.Dispose();
                    headerControlOlympus = null;
                }

                headerControlOlympus = DssHeaderControl.GetHeaderControl(FilePath);

                if (headerControlOlympus == null) return false;
                // A control without a header is treated as unreadable and released, and filePath
                // keeps its previous value.
                if (!headerControlOlympus.HasHeader)
                {
                    headerControlOlympus.Dispose();
                    headerControlOlympus = null;
                    return false;
                }

                // Set only on success, so later conversion and decryption use the file whose
                // header is loaded.
                filePath = FilePath;

                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.ReadHeaderOlympus", error);

                // On an exception, any partly loaded control is released so the properties fall
                // back to their defaults.
                if (headerControlOlympus != null)
                {
                    headerControlOlympus.Dispose();
                    headerControlOlympus = null;
                }
            }

            return false;
        }

        public string Author
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return string.Empty;

                // GetId reduces the id to its first numeric word, e.g. an author id "ID 42" yields
                // "42".
                return GetId(headerControlOlympus.AuthorID);
            }
        }

        public string JobType
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return string.Empty;

                return GetId(headerControlOlympus.WorkTypeID);
            }
        }

        public string Typist
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return string.Empty;

                return GetId(headerControlOlympus.TypistID);
            }
        }

        public int Priority
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return 1;

                // Anything above Normal maps to 0, and Normal or lower maps to 1, so 0 marks a
                // raised priority; 1 is also the result with no header.
                if (headerControlOlympus.PriorityStatus > DssPriorityStatus.Normal)
                    return 0;

                return 1;
            }
        }

        public bool IsEncrypted
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return false;

                if (headerControlOlympus.EncryptionStatus == DssEncryptStatus.Encrypted)
                    return true;

                return false;
            }
        }

        public string Notes
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return string.Empty;

                return headerControlOlympus.Notes;
            }
        }

        public bool Completed
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return false;

                // Only the CheckedOut status counts as completed; any other status word yields
                // false.
                if (headerControlOlympus.StatusWord == DssStatusWord.CheckedOut)
                    return true;

                return false;
            }
        }

        public string UserField
        {
            get
            {
                if (isDisposed || headerControlOlympus == null)
                    return string.Empty;

                // Returns the Id of the first option item whose Id is non-empty; if every Id is
                // empty, the result is empty.
                DssOptionItem[] items = headerControlOlympus.OptionItems;

                for (int i = 0; i < headerControlOlympus.OptionItems.GetLength(0); i++)
                {
                    if (headerControlOlympus.OptionItems[i].Id.Length > 0)
                        return headerControlOlympus.OptionItems[i].Id;
                }

                return string.Empty;
            }
        }

        public int JobNumber
        {
            get
            {
                // -1 signals that no header is loaded.
                if (isDisposed || headerControlOlympus == null)
                    return -1;

                return headerControlOlympus.JobNumber;
            }
        }

        /// <summary>
        /// Decrypt the input file.  Prompt the user for a password until decryption succeeds or no password is given.
        /// </summary>
        /// <param name="TargetPath">given the path to where to save the .wav decrypted file we attempt to decrypt the file giving the 
        /// anticipated stream format for the decrypted .wav file that will be decrypted.  When a passwordis successful this parameter is
        /// updated with the decrypted wav file name for subsequent ConvertToWav calls.</param>
        /// <returns>True if the file is successfully decrypted</returns>
        public bool Decrypt(ref string TargetPath)
        {
            // Each pass decrypts filePath with the entered password into ds2Path, converts that to
            // a .wav next to TargetPath and, on success, hands the .wav path back through
            // TargetPath.
            string ds2Path = TargetPath;
            try
            {
                if (isDisposed)
                    return false;

                // An unencrypted file needs no work and counts as success, with TargetPath left
                // unchanged.
                if (headerControlOlympus.EncryptionStatus != DssEncryptStatus.Encrypted)
                    return true;

                if (Path.GetExtension(TargetPath).ToUpper() != ".ds2")
                {
                    // The decrypted data is written to a .ds2 sibling of TargetPath as interim
                    // storage.
                    ds2Path = Path.ChangeExtension(TargetPath, ".ds2");
                }

                // Reset so the first NeedPassword prompt is marked as a first attempt.
                passwordFailed = false;

                string Password = string.Empty;
                // GetPassword returns false when the handler supplies an empty password or the
                // device id lookup fails, and the loop then ends with false.
                while (GetPassword(out Password))
                {
                    try
                    {
                        // Any result other than Ok is treated as a wrong password, and the user is
                        // asked again.
                        DssHeaderResult result = DssCrypt.DecryptFile(ds2Path, filePath, Password, null, 0);
                        if (result == DssHeaderResult.Ok)
                        {
                            //convert from the ds2 format saved above to a wav format and pass back
                            //the new target path.
                            string wavPath = Path.ChangeExtension(TargetPath, ".wav");
                            if (ConvertToWave(wavPath, ds2Path))
                            {
                                TargetPath = wavPath;
                                return true;
                            }
                            // A correct password whose conversion fails ends the call with false
                            // rather than prompting again.
                            return false;
                        }
                        // Tells the next NeedPassword prompt that a password has already been
                        // rejected.
                        passwordFailed = true;
                    }
                    catch (Exception error)
                    {
                        Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.Decrypt", error);
                        // An exception from decryption or conversion ends the whole loop, not just
                        // this attempt.
                        return false;
                    }
                    finally
                    {
                        // Runs after every attempt, including the successful return, so the
                        // interim .ds2 file does not outlive the call; delete errors are only
                        // logged.
                        try
                        {
                            //Delete the decrypted file passed in the targetpath if it was actually a ds2 untranslated file
                            //as interim storage.
                            if (File.Exists(ds2Path))
                                File.Delete(ds2Path);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("Error deleting temporary file", ex);
                        }
                    }
                }
                return false;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.Decrypt", error);
            }

            return false;
        }

        public bool ConvertToWave(string TargetPath)
        {
            // Converts the file loaded by ReadHeader directly, without any decryption.
            return ConvertToWave(TargetPath, filePath);
        }

        private bool ConvertToWave(string TargetPath, string ds2Path)
        {
            if (isDisposed)
                return false;

            try
            {
                // Source is ds2Path and target is TargetPath; the export counts as successful
                // unless it throws.
                DeviceManagerProxy.PrimaryStorageDevice.FileDownloaderExportToWav(ds2Path, TargetPath);
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.ConvertToWave", error);
                return false;
            }
        }

        public bool StartPlay()
        {
            try
            {
                if (isDisposed || headerControlOlympus == null)
                    return false;

                // GetTempFileName creates a .tmp file, and the .wav path with the same base name
                // is where the audio is written.
                string outFileName = Path.GetTempFileName();
                outFileName = Path.ChangeExtension(outFileName, ".wav");

                if (!ConvertToWave(outFileName))
                    return false;

                // The process handle is kept so that StopPlay can close the player.
                playbackProcess = Process.Start(outFileName);
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.StartPlay", error);
            }

            return false;
        }

        public bool StopPlay()
        {
            try
            {
                if (isDisposed || headerControlOlympus == null)
                    return false;

                if (playbackProcess != null)
                {
                    // Refresh updates the cached process state before HasExited is checked; a
                    // running player is asked to close its main window, not killed, and the handle
                    // is released either way.
                    playbackProcess.Refresh();
                    if (!playbackProcess.HasExited) playbackProcess.CloseMainWindow();
                    playbackProcess.Dispose();
                    playbackProcess = null;
                }
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.StopPlay", error);
            }

            return false;
        }

        /// <summary>
        /// Builds a DirectShow graph for path, stores its length in milliseconds in duration, and
        /// returns 0 on success.
        /// </summary>
        private int PlayInit(string path, string password)
        {
            IBaseFilter pSrc = null;
            IBaseFilter pDssSrc = null;
            IBaseFilter pRender = null;
            IFileSourceFilter pFile = null;
            IDssParser pDssParser = null;

            int result = 0;
            try
            {
                // Non-Sp2 files get a hand-built chain of async file reader, DSS parser and DSS
                // decoder; Sp2 files go through RenderFile, which picks the filters itself.
                if (headerControlOlympus.FileFormat != DssFileFormat.Sp2)
                {
                    graphBuilder = (IGraphBuilder)new FilterGraph();

                    pSrc = (IBaseFilter)new AsyncReader();
                    // Each filter is added under a label: the reader under the file name, the
                    // parser and decoder under the constant filter names.
                    result = graphBuilder.AddFilter(pSrc, Path.GetFileName(path));
                    Marshal.ThrowExceptionForHR(result);

                    pDssSrc = (IBaseFilter)new DssParser();
                    result = graphBuilder.AddFilter(pDssSrc, OlympusDssParserFilterName);
                    Marshal.ThrowExceptionForHR(result);

                    pRender = (IBaseFilter)new OlympusDssDecoder();
                    result = graphBuilder.AddFilter(pRender, OlympusDssDecoderFilterName);
                    Marshal.ThrowExceptionForHR(result);

                    pFile = (IFileSourceFilter)pSrc;
                    result = pFile.Load(path, null);
                    Marshal.ThrowExceptionForHR(result);

                    // The reader is connected to the parser before Verify is called on the parser.
                    result = ConnectFilters(graphBuilder, pSrc, pDssSrc);
                    Marshal.ThrowExceptionForHR(result);

                    pDssParser = (IDssParser)pDssSrc;

                    // A negative Verify is accepted only for an encrypted stream, where the
                    // password is set; otherwise result is forced to -1 so that
                    // ThrowExceptionForHR throws and the graph is dropped.
                    if (pDssParser.Verify() < 0)
                    {
                        bool isEncrypt = false;
                        result = pDssParser.IsEncrypted(out isEncrypt);

                        if (isEncrypt)
                        {
                            result = pDssParser.SetPassword(password);
                            Marshal.ThrowExceptionForHR(result);
                        }
                        else
                        {
                            result = -1;
                            Marshal.ThrowExceptionForHR(result);
                        }
                    }

                    result = ConnectFilters(graphBuilder, pDssSrc, pRender);
                    Marshal.ThrowExceptionForHR(result);

                    IPin pSrcOut;
                    // The decoder's first output pin is passed to Render, which completes the
                    // graph from there.
                    result = GetPin(pRender, PIN_DIRECTION.OUTPUT, out pSrcOut);
                    Marshal.ThrowExceptionForHR(result);

                    result = graphBuilder.Render(pSrcOut);
                    // The pin is released before the HRESULT is checked, so it is freed even when
                    // Render fails.
                    Marshal.ReleaseComObject(pSrcOut);
                    Marshal.ThrowExceptionForHR(result);
                }
                else
                {
                    graphBuilder = (IGraphBuilder)new FilterGraph();


                    graphBuilder.RenderFile(path, null);
                }

                mediaSeeking = (IMediaSeeking)graphBuilder;
                // GetDuration reports 100 ns units, and the division gives milliseconds, the same
                // scale that playTimer_Elapsed compares against.
                mediaSeeking.GetDuration(out duration);
                duration /= DssConst.DSS_MEDIA_TIME;

                result = 0;
            }
            catch
            {
                // Any failure releases the graph and returns the last HRESULT stored in result.
                Marshal.ReleaseComObject(graphBuilder);
                graphBuilder = null;
            }
            finally
            {
                pSrc = null;
                pDssSrc = null;
                pRender = null;
                pFile = null;
                pDssParser = null;
            }

            return result;
        }

        private int Play()
        {
            int hr = 0;
            try
            {
                mediaSeeking = (IMediaSeeking)graphBuilder;

                long lTemp = 0;
                lTemp = 0;
                // Seeks to the start; NoPositioning leaves the stop position alone, so one
                // variable can serve both ref arguments.
                mediaSeeking.SetPositions(ref lTemp, AM_SEEKING.AbsolutePositioning, ref lTemp, AM_SEEKING.NoPositioning);

                mediaControl = (IMediaControl)graphBuilder;
                hr = mediaControl.Run();
                Marshal.ThrowExceptionForHR(hr);

                // Enabled only after Run succeeds, so the timer polls a running graph.
                playTimer.Enabled = true;
            }
            catch
            {
                hr = -1;
            }

            return hr;
        }

        /// <summary>
        /// Connects the first output pin of pSrc to the first input pin of pDest. It returns -1 if
        /// any argument is null, otherwise the first failing HRESULT or the result of Connect, and
        /// releases every pin it obtained.
        /// </summary>
        private int ConnectFilters(IGraphBuilder pGraph, IBaseFilter pSrc, IBaseFilter pDest)
        {
            if ((pGraph == null) || (pSrc == null) || (pDest == null))
                return -1;

            IPin pSourceOutPin = null;
            int hr = GetPin(pSrc, PIN_DIRECTION.OUTPUT, out pSourceOutPin);
            if (hr < 0)
                return hr;

            IPin pDestInPin = null;
            hr = GetPin(pDest, PIN_DIRECTION.INPUT, out pDestInPin);
            if (hr < 0)
            {
                Marshal.ReleaseComObject(pSourceOutPin);
                return hr;
            }

            hr = pGraph.Connect(pSourceOutPin, pDestInPin);

            Marshal.ReleaseComObject(pDestInPin);
            Marshal.ReleaseComObject(pSourceOutPin);
            return hr;
        }

        /// <summary>
        /// Walks the filter's pins one at a time and returns 0 with the first pin of the wanted
        /// direction in ppPin, which the caller then releases; pins of the other direction are
        /// released as they are skipped. It returns -1 when no pin matches, or the failing HRESULT
        /// from EnumPins or QueryDirection.
        /// </summary>
        private int GetPin(IBaseFilter pFilter, PIN_DIRECTION PinDir, out IPin ppPin)
        {
            IEnumPins pEnum = null;
            IPin[] pins = new IPin[1];
            uint pinCount = 0;
            ppPin = null;

            int hr = pFilter.EnumPins(out pEnum);
            if (hr < 0)
                return hr;

            // Next returns 0 (S_OK) only while it fetched a pin, so the loop ends when the
            // enumerator runs out.
            while (pEnum.Next(1, pins, out pinCount) == 0)
            {
                PIN_DIRECTION dir;

                hr = pins[0].QueryDirection(out dir);
                if (hr < 0)
                {
                    Marshal.ReleaseComObject(pins[0]);
                    Marshal.ReleaseComObject(pEnum);
                    return hr;
                }

                if (PinDir == dir)
                {
                    ppPin = pins[0];
                    return 0;
                }

                Marshal.ReleaseComObject(pins[0]);
                pins[0] = null;
            }

            Marshal.ReleaseComObject(pEnum);
            return -1;
        }

        private int Stop()
        {
            int hr = 0;
            try
            {
                if (graphBuilder != null)
                {
                    // The timer is disabled first so that no new tick starts while the interfaces
                    // below are released.
                    playTimer.Enabled = false;

                    hr = mediaControl.Stop();
                    Marshal.ThrowExceptionForHR(hr);

                    Marshal.ReleaseComObject(mediaSeeking);
                    Marshal.ReleaseComObject(mediaControl);
                    Marshal.ReleaseComObject(graphBuilder);

                    // Nulling the fields makes playTimer_Elapsed and Stop treat the graph as gone.
                    mediaSeeking = null;
                    mediaControl = null;
                    graphBuilder = null;

                    GC.Collect();
                }
            }
            catch (Exception error)
            {
                Logger.Error("Exception in OlympusDSSSdk.Stop", error);
            }

            return hr;
        }

        /// <summary>
        /// Compares the current position, converted to milliseconds like duration, with duration
        /// and stops the graph once the end is reached; e.g. with duration 5000, a position of
        /// 50,000,000 units gives 5000 and triggers Stop.
        /// </summary>
        private void playTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (graphBuilder != null)
                {
                    long currentPos = 0;
                    mediaSeeking.GetCurrentPosition(out currentPos);
                    currentPos /= DssConst.DSS_MEDIA_TIME;

                    if (currentPos >= duration)
                    {
                        Stop();
                    }
                }
                else
                {
                    // With no graph left, the timer switches itself off.
                    playTimer.Enabled = false;
                }
            }
            catch (Exception error)
            {
                Logger.Error("Exception in OlympusDSSSdk.Stop", error);
            }
        }

        /// <summary>
        /// Splits on spaces and returns the first word that parses as an int, in canonical form,
        /// e.g. "ID 0042 A" gives "42"; with no numeric word the whole input comes back, so "AB"
        /// stays "AB" and an empty id stays empty.
        /// </summary>
        private string GetId(string stringId)
        {
            string[] strings = stringId.Split(' ');
            if (strings != null)
            {
                if (strings.Length > 0)
                {
                    int id;
                    foreach (string tempString in strings)
                    {
                        if (int.TryParse(tempString, out id))
                        {
                            return id.ToString();
                        }
                    }
                    return stringId;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Raises NeedPassword with the device id and passwordFailed. A non-empty reply is stored
        /// with that device id and returned with true, while an empty reply returns false and so
        /// ends the prompt loop in Decrypt.
        /// </summary>
        private bool GetPassword(out string Password)
        {
            string tempDeviceId = string.Empty;

            Password = string.Empty;
            if (!GetDeviceId(out tempDeviceId))
                return false;

            NeedPasswordEventArgs e = new NeedPasswordEventArgs(tempDeviceId, passwordFailed);
            OnNeedPassword(e);

            if (e.Password.Length > 0)
            {
                devicePassword = e.Password;
                deviceId = tempDeviceId;

                Password = devicePassword;
                return true;
            }
            else 
            {
                Password = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Get the device identifier
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public bool GetDeviceId(out string DeviceId)
        {
            // Uses the primary storage device's serial number. It returns false only when disposed
            // or without a header; an exception while reading is logged and gives "HDD" with true,
            // so prompting still goes ahead.
            try
            {
                DeviceId = string.Empty;

                if (isDisposed || headerControlOlympus == null)
                    return false;

                DeviceId = DeviceManagerProxy.PrimaryStorageDevice.DeviceInformation.serialNumber;
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in OlympusDSSSdk.GetDeviceId", error);
            }

            DeviceId = "HDD";
            return true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~OlympusDSSSdk()
        {
            // The finalizer path skips all managed cleanup and only sets isDisposed.
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                try
                {
                    if (headerControlOlympus != null)
                    {
                        headerControlOlympus.Dispose();
                        headerControlOlympus = null;
                    }

                    filePath = string.Empty;
                }
                catch (Exception error)
                {
                    Logger.Error("Exception in OlympusDSSSdk.Dispose when attempting to dispose headerControlOlympus", error);
                }

                // Each release has its own try, so a failure with the header control still lets
                // the proxy be disposed.
                try
                {
                    if (DeviceManagerProxy != null)
                    {
                        DeviceManagerProxy.Dispose();
                        olympusDeviceManagerProxy = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Exception in OlympusDSSSdk.Dispose when attempting to dispose device manager session ", ex);
                }
            }

            // Set even when a release above threw, so every member afterwards returns its default.
            isDisposed = true;
        }

        #region Members used for playback

        /// <summary>
        /// Header of the file loaded by ReadHeader; null when nothing is loaded, which every reader
        /// checks.
        /// </summary>
        private DssHeaderControl headerControlOlympus;

        private DirectShowNET.IGraphBuilder graphBuilder;

        private DirectShowNET.IMediaSeeking mediaSeeking;

        private DirectShowNET.IMediaControl mediaControl;

        private const string OlympusDssDecoderFilterName = "Olympus DSS Decoder";

        private const string OlympusDssParserFilterName = "Olympus DSS Parser";

        private bool isDisposed;

        /// <summary>
        /// Length of the graph's media in milliseconds, set by PlayInit.
        /// </summary>
        private long duration;

        private Timer playTimer;

        /// <summary>
        /// External player started by StartPlay; null when nothing is playing.
        /// </summary>
        private Process playbackProcess;
        #endregion
    }
}
