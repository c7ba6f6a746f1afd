/*
 * A thin wrapper that passes every request straight to one HttpClient, so callers can depend on
 * IHttpClient; content objects are serialized as JSON through a JsonMediaTypeFormatter.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Drabetia.Dictation.Client.Core.Services.Http
{
    /// <summary>
    /// An <see cref="IHttpClient"/> over <see cref="HttpClient"/>; objects sent as content are
    /// written as JSON.
    /// </summary>
    public class HttpClientWrapper : IHttpClient
    {
        private readonly HttpClient client;

        /// <summary>
        /// The parameterless constructor creates its own client. Either way Dispose disposes the
        /// client, so one passed in can't be used after this wrapper is disposed.
        /// </summary>
        public HttpClientWrapper()
            : this(new HttpClient())
        {
        }

        public HttpClientWrapper(HttpClient client)
        {
            this.client = client;
        }

        public HttpRequestHeaders DefaultRequestHeaders
        {
            get { return client.DefaultRequestHeaders; }
        }

        public Uri BaseAddress
        {
            get { return client.BaseAddress; }
            // Relative string URIs given to the Get and Post methods are resolved against this
            // address.
            set { client.BaseAddress = value; }
        }

        public Task<HttpResponseMessage> PostAsync<T>(string requestUri, T content)
        {
            return client.PostAsJsonAsync(requestUri, content);
        }

        public Task<HttpResponseMessage> GetAsync(Uri requestUri)
        {
            return client.GetAsync(requestUri);
        }

        public Task<HttpResponseMessage> GetAsync(string uri)
        {
            return client.GetAsync(uri);
        }

        public Task<HttpResponseMessage> GetAsync<T>(string url, T content)
        {
            // A GET that carries a body, written as JSON by the formatter when the request is
            // sent.
            var request = new HttpRequestMessage(HttpMethod.Get, url)
            {
                Content = new ObjectContent<T>(content, new JsonMediaTypeFormatter())
            };
            return client.SendAsync(request);
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
