/*
 * Extends the general user registry map with author-only settings for AuthorConfiguration. The
 * base constructor runs first, so these entries share its SOFTWARE\Drabetia\General key and
 * LocalMachineSoftware location.
 */
namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class AuthorGeneralConfigurationRegistryMap : UserGeneralConfigurationRegistryMap<AuthorConfiguration>
    {
        public AuthorGeneralConfigurationRegistryMap()
        {
            // None of these entries is marked ReadOnly, unlike the typist's last-logon values, so
            // each one is saved as well as loaded.
            Map(x => x.NeverGoOffline);
            Map(x => x.LastAuthorCode);
            Map(x => x.LastAuthorEmailId);
            Map(x => x.LastAuthorEmailUserId);
            Map(x => x.LastAuthorId);
            Map(x => x.AutoStartDragon);
            Map(x => x.TwoButtonSign);
            Map(x => x.TwoButtonComplete);
            Map(x => x.SendToTypist);
            Map(x => x.CompleteJob);
            Map(x => x.SignAndComplete);
            Map(x => x.RoamingPathIgnored);
        }
    }
}
