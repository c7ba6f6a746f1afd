/*
 * Wraps one native virtual channel handle, opened for a given session and channel name, and offers
 * query, read, write and purge operations on it. The constructor opens the handle, and every other
 * method passes that same handle to a WsfApiUnsafeNativeMethods call. Dispose closes the handle
 * once, and the finalizer calls Dispose as a fallback. Each I/O method allocates unmanaged blocks
 * for the native out-parameters and copies results into managed arrays only when the call returns
 * nonzero. It frees those blocks before throwing an IOException that carries the last Win32 error.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix
{
    public sealed class VirtualChannel : IDisposable
    {
        /// <summary>
        /// Zero means never opened or already closed; Dispose resets it to zero so the close call
        /// runs at most once.
        /// </summary>
        private IntPtr channelHandle;

        private bool disposed;

        public VirtualChannel(int sessionId, string virtualChannelName)
        {
            // Stays zero unless the open returns a null handle, so it acts as the failure flag
            // checked after the name buffer is freed.
            var channelCrateErrorCode = 0;
            SessionId = sessionId;

            if (virtualChannelName == null)
            {
                throw new ArgumentNullException("virtualChannelName");
            }

            // The name is trimmed before it is sent, so " dict " opens "dict" and Name reports the
            // trimmed form.
            Name = virtualChannelName.Trim();

            // The native open takes an ANSI string pointer, so the name is copied to unmanaged
            // memory and released right after the call.
            var channelNameHandle = Marshal.StringToHGlobalAnsi(Name);
            channelHandle = WsfApiUnsafeNativeMethods.WFVirtualChannelOpen(IntPtr.Zero, sessionId, channelNameHandle);

            if (channelHandle == IntPtr.Zero)
            {
                // Read before FreeHGlobal so no later call can overwrite the last-error value.
                channelCrateErrorCode = Marshal.GetLastWin32Error();
            }

            Marshal.FreeHGlobal(channelNameHandle);

            // The throw comes after FreeHGlobal, so the name buffer is released on both the
            // success and the failure path.
            if (channelCrateErrorCode != 0)
            {
                throw new ArgumentNullException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to open virtual channel, error code {0}", channelCrateErrorCode));
            }
        }

        public int SessionId { get; private set; }

        public string Name { get; private set; }

        ~VirtualChannel()
        {
            Dispose();
        }
        
        public void Dispose()
        {
            // disposed is set whether or not this block runs, so repeated calls skip the close and
            // only suppress finalization again.
            if (!disposed)
            {
                if (channelHandle != IntPtr.Zero)
                {
                    WsfApiUnsafeNativeMethods.WFVirtualChannelClose(channelHandle);
                    channelHandle = IntPtr.Zero;
                }
            }

            disposed = true;
            GC.SuppressFinalize(this);
        }

        public byte[] QueryClientData()
        {
            // querySizeHandle receives the address of the returned data and querySize its byte
            // count, as read back below.
            var querySizeHandle = Marshal.AllocHGlobal(4);
            var querySize = Marshal.AllocHGlobal(4);
            var result = WsfApiUnsafeNativeMethods.WFVirtualChannelQuery(channelHandle, 0, querySizeHandle, querySize);
            var returnErrorCode = Marshal.GetLastWin32Error();
            byte[] returnData = null;

            if (result != 0)
            {
                // For example, a count of 12 gives a 12-byte array copied from the address the
                // native call returned.
                var querySizeCount = Marshal.ReadInt32(querySize);
                var data = Marshal.ReadIntPtr(querySizeHandle);
                returnData = new byte[querySizeCount];
                Marshal.Copy(data, returnData, 0, querySizeCount);
                Marshal.FreeHGlobal(data);
            }

            Marshal.FreeHGlobal(querySize);
            Marshal.FreeHGlobal(querySizeHandle);

            if (result != 0)
            {
                return returnData;
            }

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to query virtual channel data, error code {0}", returnErrorCode));
        }

        /// <summary>
        /// The returned count tells how many leading bytes of buffer are valid; for example, 200
        /// bytes read into a 1024-byte buffer leave bytes 200 to 1023 unchanged.
        /// </summary>
        public int ReadData(int timeoutInMilliseconds, ref byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            var bytesReadHandle = Marshal.AllocHGlobal(4);
            // The staging block is the same size as the caller's array, and that length is the
            // maximum passed to the native read.
            var dataBuffer = Marshal.AllocHGlobal(buffer.Length);

            var result = WsfApiUnsafeNativeMethods.WFVirtualChannelRead(channelHandle, timeoutInMilliseconds, dataBuffer, buffer.Length, bytesReadHandle);
            var returnErrorCode = Marshal.GetLastWin32Error();
            int bytesRead = 0;

            if (result != 0)
            {
                bytesRead = Marshal.ReadInt32(bytesReadHandle);
                Marshal.Copy(dataBuffer, buffer, 0, bytesRead);
            }

            Marshal.FreeHGlobal(bytesReadHandle);
            Marshal.FreeHGlobal(dataBuffer);

            if (result != 0)
            {
                return bytesRead;
            }

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to read virtual channel, error code {0}", returnErrorCode));
        }

        public int WriteData(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            var lengthOfRequest = buffer.Length;
            var bytesWrittenHandle = Marshal.AllocHGlobal(4);
            var dataBuffer = Marshal.AllocHGlobal(lengthOfRequest);
            Marshal.Copy(buffer, 0, dataBuffer, lengthOfRequest);

            // The method returns the count that the native call reports, not buffer.Length.
            var result = WsfApiUnsafeNativeMethods.WFVirtualChannelWrite(channelHandle, dataBuffer, lengthOfRequest, bytesWrittenHandle);
            var returnErrorCode = Marshal.GetLastWin32Error();
            int bytesWritten = 0;

            if (result != 0)
            {
                bytesWritten = Marshal.ReadInt32(bytesWrittenHandle);
            }

            Marshal.FreeHGlobal(bytesWrittenHandle);
            Marshal.FreeHGlobal(dataBuffer);

            if (result != 0)
            {
                return bytesWritten;
            }

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to write to virtual channel, error code {0}", returnErrorCode));
        }

        public void PurgeBuffer(bool input)
        {
            // true purges the inbound queue and false the outbound one; the native result is not
            // checked.
            if(input)
            {
                WsfApiUnsafeNativeMethods.WFVirtualChannelPurgeInput(channelHandle);
            }
            else
            {
                WsfApiUnsafeNativeMethods.WFVirtualChannelPurgeOutput(channelHandle);
            }
        }
    }
}
