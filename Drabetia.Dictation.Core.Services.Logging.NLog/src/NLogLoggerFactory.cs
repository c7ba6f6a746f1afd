/*
 * Creates a fresh NLog-backed logger per call, using NLog's logger of that name.
 */
using NLog;

namespace Drabetia.Dictation.Core.Services.Logging.NLog
{
    public class NLogLoggerFactory : ILoggerFactory
    {
        public ILogger LoggerFor(string name) => new NLogLogger(global::NLog.LogManager.GetLogger(name));
    }
}
