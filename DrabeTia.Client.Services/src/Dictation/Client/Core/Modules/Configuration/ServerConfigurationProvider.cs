using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Drabetia.Dictation.Client.Core.Services.Http;
using Drabetia.Dictation.Data.Configuration;

namespace Drabetia.Dictation.Client.Core.Modules.Configuration
{
    /// <summary>
    /// Reads and writes client settings on the server over HTTP, with calls made synchronously by
    /// blocking on the returned tasks.
    /// </summary>
    public class ServerConfigurationProvider : IServerConfigurationProvider
    {
        private readonly IHttpClient client;

        /// <summary>
        /// The facility name fills {0}; the scopes themselves travel in the request content, so the
        /// query string ends with an empty "scopes=".
        /// </summary>
        internal const string GetSettingsUri = "api/{0}/configuration?scopes=";
        internal const string PostSettingsUri = "api/{0}/configuration";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationProvider"/> class.
        /// </summary>
        /// <param name="client">The HTTP client.</param>
        public ServerConfigurationProvider(IHttpClient client) 
        {
            this.client = client;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ServerConfigurationProvider()
            : this(new HttpClientWrapper())
        {
        }

        /// <summary>
        /// Reads the specified <see cref="ScopeCollection"/>.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>A collection of <see cref="ClientSettingDto"/>.</returns>
        public IEnumerable<ClientSettingDto> Read(ScopeCollection collection)
        {
            // Both read and write address the server by facility, so the scope collection decides
            // which facility's settings are used.
            var facilityName = collection.GetFacilityName();
            var getTask = client.GetAsync(string.Format(GetSettingsUri, facilityName), collection);
            // Blocks the caller until the request completes; any exception from the request
            // surfaces wrapped in an AggregateException.
            var response = getTask.Result;
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsAsync<IEnumerable<ClientSettingDto>>().Result;
            }

            // On a non-success status this throws, so the empty result after it is only there to
            // satisfy the compiler.
            response.EnsureSuccessStatusCode(); // Throw in case of failure
            return Enumerable.Empty<ClientSettingDto>();
        }

        /// <summary>
        /// Writes a <see cref="ClientSideSettings"/>.
        /// </summary>
        /// <param name="model">The client side setting model.</param>
        public void Write(ClientSideSettings model)
        {
            // Running the post on the thread pool keeps its continuation off the caller's
            // synchronization context, so blocking on Result here cannot deadlock a UI thread.
            var postTask = Task.Run(async () => await client.PostAsync(string.Format(PostSettingsUri, model.ScopeCollection.GetFacilityName()), model));
            // A failed status is raised as an exception rather than returned, so callers learn of
            // a failed save only by catching.
            postTask.Result.EnsureSuccessStatusCode(); // Throw in case of failure
        }
    }
}
