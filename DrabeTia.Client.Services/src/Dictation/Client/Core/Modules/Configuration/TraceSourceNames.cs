/*
 * A single constant naming the configuration trace source.
 */
namespace Drabetia.Dictation.Client.Core.Modules.Configuration
{
    internal static class TraceSourceNames
    {
        internal const string ConfigurationManager = "ConfigurationManager";
    }
}
