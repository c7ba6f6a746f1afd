using System;
using Drabetia.Dictation.Data.Entities;
using Drabetia.Dictation.Data.Requests;

namespace Drabetia.Dictation.Client.Core.Services.DataProvider
{
    /// <summary>
    /// The data provider of the logged-on typist over HTTP: the typist the requests are made for,
    /// the serializer of their parameters and the server they go to.
    /// </summary>
    public class DataProviderHttpClient
    {
        public DataProviderHttpClient(Typist typist, ParameterSerializer parameterSerializer)
        {
            Typist = typist;
            ParameterSerializer = parameterSerializer;
        }

        public Typist Typist { get; private set; }

        public ParameterSerializer ParameterSerializer { get; private set; }

        /// <summary>The server's address, ending with a slash.</summary>
        public Uri BaseAddress { get; set; }
    }
}
