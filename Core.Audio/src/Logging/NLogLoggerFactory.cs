/*
 * Wraps NLog's logger for the given name in a new NLogLogger on every call.
 */
namespace Core.Audio.Logging
{
    public class NLogLoggerFactory : ILoggerFactory
    {
        public ILogger LoggerFor(string name)
        {
            return new NLogLogger(NLog.LogManager.GetLogger(name));
        }  
    }
}
