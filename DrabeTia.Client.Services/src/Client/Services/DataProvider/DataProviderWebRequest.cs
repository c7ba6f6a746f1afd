/*
 * Builds an HTTP GET for a server page and turns its reply into a typed result object. Each public
 * method picks a result type and its value type and hands them to Send. Send creates the request
 * with CreateRequest, awaits the response and lets the result parse its status and body; the
 * synchronous methods block on that task. HTTP error replies are still parsed, while failures with
 * no reply go to ParseNoReply. The headers object is shared by every request this instance makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Drabetia.Dictation.Data.Requests;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Sends a request to a server page as an HTTP GET: the numbered parameters go in the query
    /// string (parm1=...&amp;parm2=..., written by the <see cref="ParameterSerializer"/>), the
    /// client's version, API version and id in the X-WS-* headers. The reply is read by the result
    /// class asked for (see <see cref="DataProviderResultBase{TResult}"/> for its convention).
    /// </summary>
    public class DataProviderWebRequest : IDataProviderWebRequest
    {
        private readonly ClientRequestHeaders headers;

        public DataProviderWebRequest(ClientRequestHeaders headers)
        {
            this.headers = headers;
        }

        public DataProviderResult GetString<TParameters>(Uri uri, TParameters parameters)
        {
            // Any failure other than a WebException reaches the caller wrapped in an
            // AggregateException, because Result is used.
            return Send<DataProviderResult, string>(new DataProviderResult(), uri, parameters).Result;
        }

        public DataProviderRecordsetResult GetRecordset<TParameters>(Uri uri, TParameters parameters)
        {
            return Send<DataProviderRecordsetResult, Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>(new DataProviderRecordsetResult(), uri, parameters).Result;
        }

        public Task<DataProviderResult> GetStringAsync<TParameters>(Uri uri, TParameters parameters)
        {
            return Send<DataProviderResult, string>(new DataProviderResult(), uri, parameters);
        }

        public Task<DataProviderRecordsetResult> GetRecordsetAsync<TParameters>(Uri uri, TParameters parameters)
        {
            return Send<DataProviderRecordsetResult, Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>(new DataProviderRecordsetResult(), uri, parameters);
        }

        public DataProviderFileResult GetFile<TParameters>(Uri uri, TParameters parameters)
        {
            return Send<DataProviderFileResult, System.IO.Stream>(new DataProviderFileResult(), uri, parameters).Result;
        }

        public Task<DataProviderWebResponseResult> GetWebResponseAsync<TParameters>(Uri uri, TParameters parameters)
        {
            return Send<DataProviderWebResponseResult, WebResponse>(new DataProviderWebResponseResult(), uri, parameters);
        }

        private async Task<TResult> Send<TResult, TValue>(TResult result, Uri uri, object parameters)
            where TResult : DataProviderResultBase<TValue>
        {
            var request = CreateRequest(uri, parameters);
            HttpWebResponse response;
            try
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, so the wrappers that block on Result don't wait on the very thread the
                // continuation would need.
                response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false);
            }
            catch (WebException exception) when (exception.Response is HttpWebResponse)
            {
                // A reply with an error status, such as 404 or 500, is kept: the exception is
                // recorded and the response is then parsed like a success.
                result.Exception = exception;
                response = (HttpWebResponse)exception.Response;
            }
            catch (WebException exception)
            {
                // With no reply at all, e.g. a failed name lookup or a timeout, there is no
                // response to parse, so the result is filled from the exception alone.
                result.ParseNoReply(exception);
                return result;
            }

            // Status is parsed before the body; the response is not disposed in this method.
            result.ParseStatus(response);
            result.ParseResult(response);
            return result;
        }

        private HttpWebRequest CreateRequest(Uri uri, object parameters)
        {
            // Every value is escaped and a null value is sent as an empty one, so "a b" goes out
            // as a%20b.
            var query = ParameterSerializer.Serialize(parameters)
                .Select(pair => new KeyValuePair<string, string>(pair.Key, Uri.EscapeDataString(pair.Value ?? string.Empty)))
                .ToQueryString();
            // Setting Query replaces any query string the given uri already carried.
            var request = (HttpWebRequest)WebRequest.Create(new UriBuilder(uri) { Query = query }.Uri);
            request.Method = WebRequestMethods.Http.Get;
            // The current Windows credentials are offered to the server.
            request.UseDefaultCredentials = true;
            if (headers.ClientVersion != null)
            {
                request.Headers[ClientRequestHeaders.ClientVersionHeaderName] = headers.ClientVersion.ToString();
            }
            if (headers.ClientApiVersion != null)
            {
                request.Headers[ClientRequestHeaders.ClientApiVersionHeaderName] = headers.ClientApiVersion.ToString();
            }
            // The client id is always sent, in the braced "B" form
            // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}; the two version headers are sent only when
            // set.
            request.Headers[ClientRequestHeaders.ClientIdHeaderName] = headers.ClientId.ToString("B");
            return request;
        }
    }
}
