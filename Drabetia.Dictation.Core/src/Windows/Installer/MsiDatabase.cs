/*
 * Opens a Windows Installer database file through msi.dll and reads values from its Property
 * table. The constructor opens the database and keeps the handle for the object's lifetime;
 * ReadProperty runs a parameterized SELECT against that handle, fetches the first matching row and
 * copies its value into a fixed-size buffer. Return codes from the native calls pass through
 * HandleResult, which turns failures into exceptions. Dispose closes the database handle, so
 * ReadProperty must not be called after it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Drabetia.Dictation.Core.Windows.Installer
{
    public class MsiDatabase : IDisposable
    {
        private readonly MsiSafeHandle databaseHandle;

        /// <summary>
        /// Capacity in characters of the buffer ReadProperty uses for a value; a longer value makes
        /// MsiRecordGetString return ERROR_MORE_DATA (234), which HandleResult turns into an
        /// exception.
        /// </summary>
        private const int stringBufferSize = 255;

        private enum MsiReturnCodes
        {
            #region Return Codes
            ERROR_SUCCESS = 0,
            ERROR_INVALID_PARAMETER = 87,
            /// <summary>
            /// Can be interpreted as 'No More Items'
            /// </summary>
            NoMoreItems = 259,
            ERROR_BAD_CONFIGURATION = 1610, // Computer Setup Problem
            ERROR_INSTALL_IN_PROGRESS = 1618, // Another install in progress
            ERROR_INSTALL_SOURCE_ABSENT = 1612, // Installer Path Problem
            ERROR_UNKNOWN_PRODUCT = 1605, // Product not installed for current user or machine
            ERROR_FUNCTION_FAILED = 1627, // Installer failed to complete an action
            ERROR_INVALID_HANDLE_STATE = 1609, // Handle is not valid
            ERROR_MORE_DATA = 234, // For variable length Properties, supply longer buffer
            ERROR_UNKNOWN_PROPERTY = 1608, // Property name is not known
            ERROR_CREATE_FAILED = 1631, // Opening a non-existent database for write access
            ERROR_OPEN_FAILED = 110, // Opening a non-existent database for read access
            ERROR_BAD_QUERY_SYNTAX = 1615, // Invalid view string
            #endregion
        };

        [DllImport("msi.dll", SetLastError = true)]
        private static extern int MsiOpenDatabase(string szDatabasePath, IntPtr phPersist, out MsiSafeHandle phDatabase);

        [DllImport("msi.dll", ExactSpelling = true)]
        private static extern MsiSafeHandle MsiCreateRecord(uint cParams);

        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = false)]

        private static extern int MsiDatabaseOpenViewW(MsiSafeHandle hDatabase, [MarshalAs(UnmanagedType.LPWStr)]string szQuery, out MsiSafeHandle phView);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiViewExecute(MsiSafeHandle hView, MsiSafeHandle hRecord);

        [DllImport("msi.dll")]
        private static extern int MsiViewClose(MsiSafeHandle viewhandle);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiViewFetch(MsiSafeHandle hView, out MsiSafeHandle hRecord);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiRecordGetString(MsiSafeHandle hRecord, int iField, [Out] StringBuilder szValueBuf, ref int pcchValueBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiRecordSetString(MsiSafeHandle hRecord, int iField, string szValue);

        public MsiDatabase(string filename)
        {
            // Passing IntPtr.Zero as the persist mode opens the database read-only; if opening
            // fails, HandleResult throws and the caller receives no object.
            HandleResult(MsiOpenDatabase(filename, IntPtr.Zero, out databaseHandle));
        }

        /// <summary>
        /// Success and NoMoreItems (259) return silently; any other code becomes an exception built
        /// from the thread's last Win32 error, not from the returned code itself.
        /// </summary>
        private void HandleResult(int result)
        {
            if (result == (int)MsiReturnCodes.ERROR_SUCCESS) { return; }
            if (result == (int)MsiReturnCodes.NoMoreItems) { return; }

            Int32 code = Marshal.GetHRForLastWin32Error();
            Exception e = Marshal.GetExceptionForHR(code);

            throw e;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // When disposing is false nothing is done, leaving the handle's own SafeHandle
            // finalization to close the database.
            if (!disposing) { return; }

            if (databaseHandle != null) { databaseHandle.Dispose(); }
        }

        public string ReadProperty(string name)
        {
            // viewHandle starts as an empty handle so that the finally block has something to
            // dispose even if opening the view throws; the out argument below replaces it.
            MsiSafeHandle viewHandle = new MsiSafeHandle();
            // Record with one field, which binds the property name to the query's single ? marker;
            // the same variable is later reused for the fetched row.
            MsiSafeHandle record = MsiCreateRecord(1);
            try
            {
                HandleResult(MsiDatabaseOpenViewW(databaseHandle, "SELECT Value FROM Property WHERE Property = ?", out viewHandle));
                HandleResult(MsiRecordSetString(record, 1, name));
                HandleResult(MsiViewExecute(viewHandle, record));

                // A nonzero fetch result, such as NoMoreItems when no row matches the name, makes
                // the method return null instead of throwing.
                int step = MsiViewFetch(viewHandle, out record);
                if (step != 0) { return null; }

                if (record.IsInvalid) { return null; }

                int valueBufferLength = stringBufferSize;
                StringBuilder valueBuffer = new StringBuilder(stringBufferSize);
                HandleResult(MsiRecordGetString(record, 1, valueBuffer, ref valueBufferLength));

                // The view is closed only on this success path; on an early return or an
                // exception, the finally block still disposes its handle.
                HandleResult(MsiViewClose(viewHandle));

                return valueBuffer.ToString();
            }
            finally
            {
                // Both handles are released whether the read succeeds, returns null or throws.
                if (viewHandle != null) { viewHandle.Dispose(); }
                if (record != null) { record.Dispose(); }
            }
        }
    }
}
