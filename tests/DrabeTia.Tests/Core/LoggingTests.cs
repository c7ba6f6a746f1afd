using Drabetia.Dictation.Core.Services.Logging;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace DrabeTia.Tests.Core
{
    public class LoggingTests
    {
        [Fact]
        public void LogLineReachesNLogThroughTheAdapterLoadedByName()
        {
            var target = new MemoryTarget { Layout = "${level}|${logger}|${message}" };
            var configuration = new LoggingConfiguration();
            configuration.AddRuleForAllLevels(target);
            NLog.LogManager.Configuration = configuration;
            LogManager.RegisterLoggerFactory(null);

            LogManager.GetLogger("Core.Test").Warning("disk {0} low", "C");

            Assert.Contains("Warn|Core.Test|disk C low", target.Logs);
        }
    }
}
