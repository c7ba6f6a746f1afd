/*
 * Reads and writes keys of one INI file through the Win32 ANSI calls GetPrivateProfileStringA and
 * WritePrivateProfileStringA. An instance fixes the file name and uses a current section,
 * "General" by default. Its instance methods reject empty keys and catch every failure, which they
 * report to the Windows event log and to the logger. A failed read returns an empty string. The
 * static methods marshal keys and values into unmanaged ANSI memory and free it in finally blocks,
 * so the memory is released even when the native call throws.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Services.PrivateProfile
{
	// based off http://support.citrix.com/article/CTX104534
	public class PrivateProfileService
	{
		/// <summary>
		/// Shared by every instance.
		/// </summary>
		readonly static ILogger logger = LogManager.GetLogger();

		// could readonly but setter used in later code
		private string iniFileName;
		private string applicationName;

        /// <summary>
        /// This is the section name passed as lpApplicationName, so changing it redirects every
        /// later read and write.
        /// </summary>
        public string CurrentSegment
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public PrivateProfileService(string iniFileName)
        {
			this.iniFileName = iniFileName;
            applicationName = "General";
        }

        /// <summary>
        /// Reading a missing key gives "NONE", the default handed to the native call. Setting a
        /// value writes it straight to the file.
        /// </summary>
        public string this[string key]
        {
            get { return this.GetPrivateProfileString(key, "NONE"); }
            set { this.WritePrivateProfileString(key, value); }
        }

		/// <summary>
		/// Returns at most nSize - 1 characters, 99 by default. An empty key, or any exception from
		/// the native call, is logged and gives "".
		/// </summary>
		public string GetPrivateProfileString(string keyName, string lpDefault = "", int nSize = 100)
		{
			try
			{
				if (string.IsNullOrEmpty(keyName))
				{
					throw new ArgumentNullException("Key value can not be null or empty");
				}
                return PrivateProfileService.GetPrivateProfileString(applicationName, keyName, iniFileName, lpDefault, nSize);
            }
			catch (Exception ex)
			{
				// The event log entry is written before the logger check, so it is recorded
				// whether or not the exception is rethrown.
				DictationEventLog.Error(ex,"PrivateProfileService.GetPrivateProfileString failed to read from private profile key {0}",keyName);
				if (logger == null)
				{
					throw ex;
				}

				logger.Error(ex, "Failed to read from private profile key {0} ", keyName);
				return string.Empty;
			}
		}

		/// <summary>
		/// WritePrivateProfileString
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="value"></param>
		public void WritePrivateProfileString(string keyName, string value)
		{
			try
			{
				if (string.IsNullOrEmpty(keyName))
				{
					throw new ArgumentNullException("Key value can not be null or empty");
				}

				// The static overload throws on failure, and the catch below logs that failure.
				WritePrivateProfileString(applicationName, keyName, iniFileName, value);
			}
			catch (Exception ex)
			{
				DictationEventLog.Error(ex, "PrivateProfileService.WritePrivateProfileString failed to write private profile key {0}", keyName);
			
				if (logger == null)
				{
					throw ex;
				}

				logger.Error(ex, "PrivateProfileService.WritePrivateProfileString failed to write to private profile key {0} ", keyName);
			}
		}

		/// <summary>
		/// GetPrivateProfileString
		/// </summary>
		/// <param name="lpApplicationName"></param>
		/// <param name="lpKeyName"></param>
		/// <param name="lpFileName"></param>
		/// <param name="lpDefault"></param>
		/// <param name="nSize"></param>
		/// <returns>Returns an empty string if for any reason the string cannot be found.</returns>
		public static string GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpFileName, string lpDefault = "", int nSize = 100)
		{
			var retVal = string.Empty;
			// Pads the buffer with nSize spaces so the native call has room to write into the
			// VBByRefStr string.
			retVal = retVal.PadRight(nSize);

            int returnValue = 0;
			IntPtr lpKeyPtr = Marshal.StringToHGlobalAnsi(lpKeyName);
			
            try
			{
                // The return value is the number of characters copied. For "abc" it is 3, so the
                // Substring call below cuts off the leftover padding.
                returnValue = kernel32.GetPrivateProfileString(ref lpApplicationName, lpKeyPtr, ref lpDefault, ref retVal, nSize, ref lpFileName);
				lpKeyName = Marshal.PtrToStringAnsi(lpKeyPtr);
				retVal = retVal.Substring(0, returnValue);
			}
			finally
			{
				// Frees the unmanaged key copy whether or not the call or the Substring throws.
				Marshal.FreeHGlobal(lpKeyPtr);
			}
			return retVal;
		}

		/// <summary>
		/// WritePrivateProfileString
		/// </summary>
		/// <param name="applicationName"></param>
		/// <param name="keyName"></param>
		/// <param name="iniFileName"></param>
		/// <param name="value"></param>
		/// <returns>An exception will be thrown for any return value other than 1.</returns>
		public static int WritePrivateProfileString(string applicationName, string keyName, string iniFileName, string value)
		{
			int returnValue = 0;
			IntPtr keyPtr = Marshal.StringToHGlobalAnsi(keyName);
			// Both strings are allocated before the try block so the finally block can free both
			// of them.
			IntPtr valuePtr = Marshal.StringToHGlobalAnsi(value);

			try
			{
				returnValue = kernel32.WritePrivateProfileString(ref applicationName, keyPtr, valuePtr, ref iniFileName);
				if (returnValue != 1)
				{
					throw Marshal.GetExceptionForHR(returnValue);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(keyPtr);
				Marshal.FreeHGlobal(valuePtr);
			}

			return returnValue;
		}

		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on each call into
		/// these imports.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		private static class kernel32
		{
			/// <summary>
			/// VBByRefStr passes each string as a by-reference ANSI buffer that the native side can
			/// write into. That is why the return buffer must be padded to nSize before the call.
			/// </summary>
			[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
			public static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpApplicationName, IntPtr lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpFileName);
			
			[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", CharSet = CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
			public static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpApplicationName, IntPtr lpKeyName,
				IntPtr lpString, [MarshalAs(UnmanagedType.VBByRefStr)]
				ref string lpFileName);
		}
	}

}
