using System.IO;
using System.Net;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// A reply whose value is a file: the open body stream, with its length (-1 when the server
    /// did not say). Disposing the result closes the reply.
    /// </summary>
    public class DataProviderFileResult : DataProviderResultBase<Stream>
    {
        private WebResponse response;

        public long ContentLength { get; set; }

        public override void ParseResult(WebResponse response)
        {
            this.response = response;
            ContentLength = response.ContentLength;
            ResultValue = response.GetResponseStream();
        }

        public override void Dispose()
        {
            base.Dispose();
            response?.Dispose();
        }
    }
}
