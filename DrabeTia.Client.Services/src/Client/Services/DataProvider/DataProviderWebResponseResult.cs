using System.Net;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Describes a result containing a <see cref="WebResponse"/>.
    /// </summary>
    public class DataProviderWebResponseResult : DataProviderResultBase<WebResponse>
    {
        /// <summary>
        /// Parses the request response.
        /// </summary>
        /// <param name="response">The complete <see cref="WebResponse"/> resulting from
        /// the <see cref="DataProviderRequest{T}.Response"/> event.</param>
        public override void ParseResult(WebResponse response)
        {
            // The response is stored as is and not read or disposed here, so whoever consumes
            // ResultValue owns the response and must dispose it.
            ResultValue = response;
        }
    }
}
