/*
 * Reads the client settings for a scope collection from the server and writes client-side settings
 * back.
 */
using Drabetia.Dictation.Data.Configuration;
using System.Collections.Generic;

namespace Drabetia.Dictation.Client.Core.Modules.Configuration
{
    public interface IServerConfigurationProvider
    {
        IEnumerable<ClientSettingDto> Read(ScopeCollection collection);

        void Write(ClientSideSettings model);
    }
}
