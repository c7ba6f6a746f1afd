/*
 * Groups a scope collection with a set of client setting records into one container.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Configuration
{
    public class ClientSideSettings
    {
        public ClientSideSettings()
        {
            // Settings starts as an empty list rather than null, while ScopeCollection is left
            // unset until assigned.
            Settings = new List<ClientSettingDto>();
        }

        public ScopeCollection ScopeCollection { get; set; }

        public IEnumerable<ClientSettingDto> Settings { get; set; }
    }
}
