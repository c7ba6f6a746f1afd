/*
 * Three roaming choices, numbered 0 to 2 by declaration order.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public enum ClientSettingsRoamingStrategy
    {
        None,
        RoamServerSettings,
        RoamAllSettings
    }
}
