using System;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Exception which is occurred at a time of cancel.
    /// </summary>
    public class CancelException : System.Runtime.InteropServices.COMException
    {
        /// <summary>
        /// A HResult value that is returned at a cancel in OM-SDK.
        /// </summary>
        private const int OperationCencelHResult = -2147220718;

        /// <summary>
        /// A constructor
        /// </summary>
        public CancelException() : base()
        {
            // The SDK and callers tell a user cancel apart from other COM failures by this
            // HResult, so it must keep the SDK's cancel value.
            HResult = OperationCencelHResult;
        }
    }
}
