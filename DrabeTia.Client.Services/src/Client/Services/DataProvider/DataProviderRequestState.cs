using System.Net;
using Drabetia.Client.Services.DataProvider.Enums;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Where one request stands, as reported to Progress subscribers: its context, transfer
    /// status, the reply and the error codes met.
    /// </summary>
    public class DataProviderRequestState
    {
        public int Context { get; set; }

        public WsInetStatus Status { get; set; }

        public HttpWebResponse Response { get; set; }

        public int ErrorCode { get; set; }

        public int Win32Error { get; set; }

        public string ErrorMessage { get; set; }
    }
}
