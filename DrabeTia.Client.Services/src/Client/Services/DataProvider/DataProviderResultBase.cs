using System;
using System.Globalization;
using System.Net;
using Drabetia.Dictation.Core.Services;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// A reply of the dictation server. Every page answers the same way: the header
    /// X-WS-ResultCode names how the request ended (a <see cref="ServiceResultCode"/>),
    /// X-WS-ErrorCode holds the server's error number (0 for none) and the body holds the value,
    /// which <see cref="ParseResult"/> reads. A reply without these headers came from something
    /// standing between client and server (a gateway or proxy): its HTTP status is then the error
    /// code. No reply at all is an <see cref="ServiceResultCode.Error"/> with code 502.
    /// </summary>
    public abstract class DataProviderResultBase<TResult> : IDataProviderResult<TResult>
    {
        public const string ResultCodeHeaderName = "X-WS-ResultCode";
        public const string ErrorCodeHeaderName = "X-WS-ErrorCode";

        public ServiceResultCode ResultCode { get; set; }

        public TResult ResultValue { get; set; }

        public HttpStatusCode HttpStatusCode { get; set; }

        public Exception Exception { get; set; }

        public int ErrorCode { get; set; }

        /// <summary>
        /// Reads the value from the reply's body; the status and codes are read before.
        /// </summary>
        public abstract void ParseResult(WebResponse response);

        internal void ParseStatus(HttpWebResponse response)
        {
            HttpStatusCode = response.StatusCode;
            var resultCode = response.Headers[ResultCodeHeaderName];
            if (resultCode == null)
            {
                var answered = (int)response.StatusCode < 300;
                ResultCode = answered ? ServiceResultCode.Success : ServiceResultCode.SpecializedError;
                ErrorCode = answered ? 0 : (int)response.StatusCode;
                return;
            }

            ResultCode = (ServiceResultCode)Enum.Parse(typeof(ServiceResultCode), resultCode, true);
            var errorCode = response.Headers[ErrorCodeHeaderName];
            ErrorCode = errorCode == null ? 0 : int.Parse(errorCode, CultureInfo.InvariantCulture);
        }

        internal void ParseNoReply(Exception exception)
        {
            Exception = exception;
            ResultCode = ServiceResultCode.Error;
            ErrorCode = (int)HttpStatusCode.BadGateway;
        }

        public virtual void Dispose()
        {
            (ResultValue as IDisposable)?.Dispose();
        }
    }
}
