/*
 * A disposable HTTP client interface that exposes default headers, a base address, a generic POST
 * and several GET forms.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Drabetia.Dictation.Client.Core.Services.Http
{
    public interface IHttpClient : IDisposable
    {
        HttpRequestHeaders DefaultRequestHeaders { get; }
        Uri BaseAddress { get; set; }
        Task<HttpResponseMessage> PostAsync<T>(string requestUri, T content);
        Task<HttpResponseMessage> GetAsync(Uri requestUri);
        Task<HttpResponseMessage> GetAsync(string uri);
        /// <summary>
        /// ServerConfigurationProvider.Read passes its scope collection as the content of this GET.
        /// </summary>
        Task<HttpResponseMessage> GetAsync<T>(string url, T content);
    }
}
