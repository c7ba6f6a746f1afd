using System;
using System.Text;
using System.IO;
using System.Diagnostics;

using DrabeTia.Client.Import.DSSFileSupport;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Import.DSSFileSupport.Grundig
{
	/// <summary>
	/// Grundig DSS API implementation
	/// </summary>
	/// 
	public partial class GrundigDSSSdk : IDssSdk
	{		       
		/// <summary>
		/// Returns an empty string instead of null after disposal or before any header has been
		/// read.
		/// </summary>
		public string Author
		{
			get
			{
				if (isDisposed || string.IsNullOrEmpty(_Author))
				{
					return string.Empty;
				}

				return _Author;
			}
		}

		public string JobType
		{
			get
			{
				if (isDisposed || string.IsNullOrEmpty(_JobType))
				{
					return string.Empty;
				}

				return _JobType;
			}
		}

		public string Typist
		{
			get
			{
				if (isDisposed || string.IsNullOrEmpty(_Typist))
				{
					return string.Empty;
				}

				return _Typist;
			}
		}

		/// <summary>
		/// Priority level of the file. Determines the relative priority with which a typist should work on the file.
		/// </summary>
		public int Priority
		{
			get
			{
				if (isDisposed)
				{
					return 1;
				}

				// The header stores a raw priority code, and only the normal code 16 maps to 1.
				// Every other code maps to 0, so 0 here means "not normal" rather than a lower
				// level.
				if (_Priority == NormalPriority)
				{
					return 1;
				}

				return 0;
 			}
 		}

        /// <summary>
        /// Determines the status of the file - whether the file is encrypted or not.
        /// </summary>
        public bool IsEncrypted
        {
            get
            {
                if (isDisposed)
                {
                    return false;
                }

                return _IsEncrypted;
            }
        }

		/// <summary>
		/// Notes associated with the DSS file. Not supported by Grundig, so always returns an empty string.
		/// </summary>
		public string Notes
		{ 
			get
			{
				return string.Empty;
			}
		} 

		/// <summary>
		/// Determines whether the file has been completed or not. Returns True if
		/// the file has been completed and is not write protected.
		/// </summary>
 		public bool Completed 
 		{
 			get
			{
				if (isDisposed)
				{
					return false;
				}

				// Status 100 counts as complete only while the file is not write protected. For
				// example, status 100 with write protection 1 still reports false.
				if ((status != 100) || (writeProtection == 1))
				{
					return false;
				}

				return true;
			}
		} 
 
		/// <summary>
		/// A user specified field. Not supported by Grundig, so always returns an empty string.
		/// </summary>

		public string UserField 
		{ 
			get
			{
                return string.Empty;
			} 
		} 

        /// <summary>
        /// Grundig DSS files do not support job numbers, so this property is always returns 0.
        /// </summary>
        public int JobNumber 
        { 
            get
            {
                return 0;
            } 
        } 

        // SDK internal "private" variables

        private string filePath = string.Empty;
        /// <summary>
        /// Both values are filled only when the user supplies a non-empty password, so they keep
        /// the last accepted entry even if that password later fails to decrypt.
        /// </summary>
        private string devicePassword = string.Empty;
        private string deviceId = string.Empty;
		/// <summary>
		/// ConvertToWave passes this value to the native converter, so ReadHeader must run first
		/// for encrypted files.
		/// </summary>
		private string password = string.Empty;
	
	
		//Needed for file header processing

        private string _Author;
        private string _JobType;
        private string _Typist;

		private const int NormalPriority = 16;				//Priority code for normal dictated files

        /// <summary>
        /// Defaults to normal, so Priority reports 1 until a header has been read.
        /// </summary>
        private int _Priority = NormalPriority;
		private bool _IsEncrypted;
		private int status;										//Completion status of the DSS file
		private int writeProtection;							//Whether the File can be written to or not

		//Grundig file Password stuff
		private bool passwordFailed;						//Whether the last password attempt succeeded or failed

		private DSSHEADERCTRLLib.DssFileHeaderSimple ctlDssFileHeaderSimple;	//Header Interface class
		// Grundig Password Stuff.
		private const int RETURNCODE_INCORRECT_PASSWORD = 33;
		private const int RETURNCODE_INCORRECT_PASSWORD_LENGTH = 34;
		private const int RETURNCODE_DECRYPT_SUCCESS = 1;
		private const int RETURNCODE_READ_SUCCESS = 0;
	
		//File playback facilities
		Process		playbackProcess;
        private bool isDisposed;


        /// <summary>
        /// Event raised when the Grundig DSS needs a password to decrypt a file. Clients should set the
        /// passwords property in the event args to the correct password to decrypt the selected file.
        /// </summary>
        public event NeedPasswordEventHandler NeedPassword;

		/// <summary>
		/// Virtual method that raises the NeedPassword event.
		/// </summary>
		/// <param name="e">An instance of the NeedPasswordEventArgs class containing the device id for which the UI
		/// is seeking a password.</param>
		/// <remarks>
		/// After the event has been raised, the password property of the NeedPasswordEventArgs class passed in contains the 
		/// required password.
		/// </remarks>
		public virtual void OnNeedPassword(NeedPasswordEventArgs e) 
		{
			// With no handler attached, the event args keep their initial password, and
			// GetPassword stops the retry loop only if that password is empty.
			if (NeedPassword != null) 
			{
				NeedPassword(this, e);
			}
		}

		/// <summary>
		/// Determines whether the Grundig SDK is supported or not. Creates the DSSFileHeaderSimple object.
		/// </summary>
		public Boolean dssSupported
		{
			get
			{
				if (isDisposed)
				{
					return false;
				}

				return createHeaderSimple();
			}
		}

        void ctlDssFileHeaderSimple_OnError(string errString, int errNum)
        {
            if (isDisposed)
            {
                return;
            }
            
            // Errors from the header control are logged only, and the caller does not see them.
            Logger.Error("Grundig DSS ctlDssFileHeaderSimple returned error  ({0}): {1}", errNum, errString);
        }

		/// <summary>
		/// Read the header of a Grundig DSS file.
		/// </summary>
		/// <param name="FilePath"></param>
		/// <returns></returns>
		public bool ReadHeader(string FilePath)
		{
			try
			{
				// The path is stored before the disposed check because GetDeviceId and
				// ConvertToWave read it from this field.
				filePath = FilePath;
				// A value of -1 matches neither success code nor a password code, so if no
				// password is ever supplied, ReadHeader treats the file as invalid.
				int OpenStatus = -1;
				if (isDisposed)
				{
					return false;
				}

				if (!createHeaderSimple())
				{
					return false;
				}
				// Check if the file exists and is encrypted...
				if (ctlDssFileHeaderSimple.IsEncrypted(FilePath) == 0)
				{
                    _IsEncrypted = false;
					// No, then open in "plain" mode
					OpenStatus = ctlDssFileHeaderSimple.Open(FilePath);
				}
				else
				{	// File is Encrypted so try to read the device Id from the header
                    _IsEncrypted = true;
					string g;
					// This is reset per file so that the first prompt does not report a failed
					// attempt.
					passwordFailed = false;
					//Need to get password, prompt user with the deviceId						              
					while (GetPassword(out g))
					{
						password = g;
						OpenStatus = ctlDssFileHeaderSimple.OpenEncryptedFile(FilePath, g);
						if (OpenStatus == RETURNCODE_DECRYPT_SUCCESS || OpenStatus == RETURNCODE_READ_SUCCESS)
						{
							break;
						}
						else
						{
							passwordFailed = true;
						}
					}
				}
				// Check the read was successful, i.e. we know the password
				if (OpenStatus != RETURNCODE_DECRYPT_SUCCESS && OpenStatus != RETURNCODE_READ_SUCCESS)
				{ 
					// A wrong password still counts as a readable DSS file, so the caller gets
					// true with the header fields unset and IsEncrypted set.
					if (OpenStatus == RETURNCODE_INCORRECT_PASSWORD || OpenStatus == RETURNCODE_INCORRECT_PASSWORD_LENGTH)
                    {
                        _IsEncrypted = true;
						return true;
					}
					else
					{
						// Invalid DSS File
						return false;
					}
				}
				//We have read the DSS file, get the header information now
				ReaderHeaderValues(ctlDssFileHeaderSimple, FilePath);
				return true;
			}
			catch (Exception e)
			{
                Logger.Error("Exception in DSSFileSupport.Grundig.GrundigDSSSdk.ReadHeader", e);
				return false;
			}
			finally
			{	
				// The header control is closed on every path, including early returns, so it is
				// created again for each call.
				CloseHeaderSimple();
			}
		}

		/// <summary>
		/// Read the Author information, typist id and job type from the DSS file.
		/// </summary>
		/// <param name="hdr">"DssFileHeaderSimpleClass" object containing the DSS file header values</param>
		/// <param name="filePath">The file path where the DSS file exists</param>
		/// <returns>Files author, typist id, job type and priority contained in the header of a DSS File.</returns>
		private void ReaderHeaderValues(DSSHEADERCTRLLib.DssFileHeaderSimple hdr, string filePath)
		{
			if (isDisposed)
			{
				Logger.Warning("An attempt was made to read the header of a disposed Grundig DSS object");
				return;
			}

			if (hdr == null)
			{
				Logger.Error("An attempt was made to read the header of a Null DssFileHeaderSimpleClass object");
				return;
			}

			try
			{
				_Author = ctlDssFileHeaderSimple.Author;
				_Typist = ctlDssFileHeaderSimple.Typist;
                _JobType = ctlDssFileHeaderSimple.Worktype;
                _Priority = ctlDssFileHeaderSimple.Priority;
				status = ctlDssFileHeaderSimple.Status;
                writeProtection = ctlDssFileHeaderSimple.WriteProtection;
            }
			catch(Exception e)
			{			
                Logger.Error("Exception in DSSFileSupport.Grundig.GrundigDSSSdk.ReaderHeaderValues", e);
			}
		}
		/// <summary>
		/// Decrypt the current file.
		/// </summary>
		/// <param name="TargetPath">The output file path to wright decrypted data to.</param>
		/// <returns></returns>
		public bool Decrypt(ref string TargetPath)
		{
			return ConvertToWave(TargetPath);
		}
		/// <summary>
		/// Decrypt Grundig DSS format to save/play wav format.
		/// </summary>
		/// <param name="TargetPath">Output file path</param>
		/// <returns></returns>
		public bool ConvertToWave(string TargetPath)
		{
			try
			{

				// When this runs before ReadHeader, filePath is empty and FileInfo throws, which
				// the catch below turns into false.
				StringBuilder InFile = new StringBuilder(filePath);
                StringBuilder OutFile = new StringBuilder(TargetPath);
                StringBuilder Password = new StringBuilder(password);
                StringBuilder SeperationFile = new StringBuilder();
				//default mode 0
				//Convert to WAV format
				FileInfo fileInfo = new FileInfo(filePath);
				int returnCode = -1;
				// Only .ds2 files use the ConvWav16 converter, and every other extension goes
				// through ConvWav11.
				if (!isDS2File(fileInfo.Extension))
				{
                    returnCode = ConvWav11._WriteFileEx(InFile, OutFile, Password, SeperationFile, 0);
				}
				else
				{
                    returnCode = ConvWav16._WriteFileEx(InFile, OutFile, Password, SeperationFile, 0);
				}	
			
				// Zero is the only return code treated as success.
				return returnCode == 0;
			}
			catch(Exception e)
			{
                Logger.Error("Exception in DSSFileSupport.Grundig.GrundigDSSSdk.ConvertToWave", e);
				return false;
			}
		}

		/// <summary>
		/// Determines whether or not the file to convert is a DS2 file or not.
		/// </summary>
		/// <param name="extension">The file's extention</param>
		/// <returns>True if the file is a DS2 file, False if not.</returns>
		private static bool isDS2File(string extension)
		{
			return (extension.Equals(".ds2", StringComparison.OrdinalIgnoreCase)); 
		}

		/// <summary>
		/// Decrypt and play the DSS file
		/// </summary>
		/// <returns>True if it can start to play the file, False if error.</returns>
		public bool StartPlay()
		{	
			try
			{
                //Create a temporary file path name
				string tempFile = Path.GetTempFileName();
                //Change the extension to WAV
                tempFile = Path.ChangeExtension(tempFile, ".wav");
                // Try to convert the DSS file into a WAV file
                if (!ConvertToWave(tempFile))
                {
                    return false;
                }
                // Create a playback process, save the process to shut it down etc
                playbackProcess = Process.Start(tempFile);
                return true;
			}
            catch (Exception e)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.GrundigDSSSdk.StartPlay", e);
                return false;
            }
		}
		/// <summary>
		/// Stop playing the DSS file
		/// </summary>
		/// <returns>True if the process terminated successfully, False if there was a problem.</returns>
        public bool StopPlay()
        {
            try
            {
                if (playbackProcess != null)
                {
                    playbackProcess.Refresh();
                    if (!playbackProcess.HasExited)
                    {
                        // CloseMainWindow only asks the player to close. A player with no main
                        // window may keep running after the process is disposed.
                        playbackProcess.CloseMainWindow();
                    }
                    playbackProcess.Dispose();
                }
				
                playbackProcess = null;
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.GrundigDSSSdk.StopPlay", e);
                return false;
            }
        }

        /// <summary>
        /// Release instance of thios class 
        /// Including the DssFileHeaderSimple object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Release instance of thios class 
		/// Including the DssFileHeaderSimple object.
		/// </summary>
		protected void Dispose(bool disposing)
		{
            try
            {
                // Free my memory
                if (disposing)
                {
                    CloseHeaderSimple();
                    filePath = string.Empty;
                }
                // Once this flag is set, the getters return defaults and ReadHeader returns false.
                isDisposed = true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in DSSFileSupport.Grundig.GrundigDSSSdk.Dispose", e);
            }
		}


		/// <summary>
		/// Get a password from the user interface to try to decrypt this file with
		/// </summary>
		/// <param name="Password">Receives either the password from the user interface or an empty string if no password can be obtained from the user interface.</param>
		/// <returns>True if a password can be got from the user interface, false if not.</returns>
		private bool GetPassword(out string Password)
		{
			try
			{
				Password = string.Empty; 
			
				//Open the file and get the deviceId
				string thisDeviceId;
				if (!GetDeviceId(out thisDeviceId))
				{
					return false;
				}
				NeedPasswordEventArgs eventArgs = new NeedPasswordEventArgs(thisDeviceId, passwordFailed);
				//Prompt UI for password
				OnNeedPassword(eventArgs);
				//Gets password from UI
				if (eventArgs.Password.Length > 0)
				{
					devicePassword = eventArgs.Password;
					deviceId = thisDeviceId;
					Password = devicePassword;			
					return true;
				}
				else
				{
					Password = string.Empty;
					return false;
				}
			}
			catch (Exception e)
			{
                Logger.Error("Exception in DSSFileSupport.Grundig.GrundigDSSSdk.GetPassword", e);
				Password = string.Empty;
				return false;
			}
		}

		public bool GetDeviceId(out string thisDeviceId)
		{
			DSSHEADERCTRLLib.DssDigtaConf dssDigtaConf;
			// create a DigtaConf object to get the device id out of the file
			int returnCode;
			try
			{
				//Naming the DSS Cortrol component library diferrent than other vendor's (like Olympus)
				//to avoid a wierd memory corruption problem that causes decrypting the header to fail.
				thisDeviceId = string.Empty;
				dssDigtaConf = new DSSHEADERCTRLLib.DssDigtaConf();
				// The drive root is stripped of ':' and '\' so that, for example, "E:\" becomes
				// "E" for the device open call. A UNC path would yield something other than a
				// drive letter.
				dssDigtaConf.Open(Path.GetPathRoot(filePath).TrimEnd(':', '\\'), out returnCode);

				//Check the open was OK
				if (returnCode != 0)
				{		
					// Returning false here ends the password loop without prompting, and
					// dssDigtaConf is not closed on this path.
					return false;
				}
				thisDeviceId = dssDigtaConf.DeviceSerialNumber;
				dssDigtaConf.Close();			
			}
			catch (Exception e)
			{
                Logger.Error("Exception in GrundigDSSSdk.GetDeviceId", e);
                // If reading the device fails with an exception, the prompt still runs, using
                // "HDD" as the device id.
                thisDeviceId = "HDD";
			}
			// in all circumstances, return true
			return true;
		}
    }
}
