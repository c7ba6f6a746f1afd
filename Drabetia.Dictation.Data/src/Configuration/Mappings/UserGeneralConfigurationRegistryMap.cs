/*
 * Base map for the general settings shared by authors and typists, under SOFTWARE\Drabetia\General
 * in LocalMachineSoftware. Subclasses add their logon values after this constructor runs.
 * DrabeTiaURL is loaded but not saved, as in the Users map.
 */
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class UserGeneralConfigurationRegistryMap<T> : RegistryMap<T>
        where T : UserConfiguration
	{
		public UserGeneralConfigurationRegistryMap()
		{
			BaseKeyPath(@"SOFTWARE\Drabetia\General");
			DefaultLocation(RegistryLocation.LocalMachineSoftware);
			Map(x => x.UserWorkingDirectory);
            Map(x => x.Language);
            Map(x => x.ProxyEnabled);
            Map(x => x.DrabeTiaURL).ReadOnly();
		}
    }
}
