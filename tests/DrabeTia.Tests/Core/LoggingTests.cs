/*
 * Tests logging and progress plumbing. Two tests replace NLog's process-wide configuration and
 * check that a logged line reaches it: one uses an in-memory target, the other the NLog.config
 * file beside the client assembly. A third test registers a progress monitor and checks it
 * receives the step names. The last test checks the Replace notice produced when an update is
 * merged into a projection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Core.Events;
using Drabetia.Dictation.Core.Services.Logging;
using Drabetia.Dictation.Core.Statistics;
using Drabetia.Logging;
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
            // With this layout, a Warning from logger "Core.Test" with message "disk {0} low" and
            // argument "C" renders as "Warn|Core.Test|disk C low", which is the exact string
            // asserted below.
            var target = new MemoryTarget { Layout = "${level}|${logger}|${message}" };
            var configuration = new LoggingConfiguration();
            // The rule has no logger name pattern, so every logger at every level writes to the
            // memory target.
            configuration.AddRuleForAllLevels(target);
            NLog.LogManager.Configuration = configuration;
            // This call comes after NLog's configuration is set, and the test passes null here.
            // The assertion then holds only if the logger obtained afterwards writes through NLog.
            LogManager.RegisterLoggerFactory(null);

            LogManager.GetLogger("Core.Test").Warning("disk {0} low", "C");

            Assert.Contains("Warn|Core.Test|disk C low", target.Logs);
        }

        /// <summary>
        /// The logging configuration beside wsClient.exe writes what the program logs to the file
        /// the error dialog's Log button opens (ExceptionHandlerForm: LocalApplicationData\DrabeTia\logs\Client.log).
        /// </summary>
        [Fact]
        public void ProgramLogIsWrittenWhereTheErrorDialogOpensIt()
        {
            // NLog.config is loaded from the folder holding the client assembly, so the file must
            // be copied there with the build.
            var folder = Path.GetDirectoryName(typeof(DrabeTia.Client.FormMain).Assembly.Location);
            NLog.LogManager.Configuration = new XmlLoggingConfiguration(Path.Combine(folder, "NLog.config"));
            LogManager.RegisterLoggerFactory(null);

            // The GUID makes the line unique, so lines left in Client.log by earlier runs cannot
            // satisfy the assertion.
            var line = "job " + Guid.NewGuid() + " failed";
            DrabeTia.Libraries.Diagnostics.Logger.Error(line);
            // Flushing pushes any buffered writes to the file before the test reads it.
            NLog.LogManager.Flush();

            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrabeTia", "logs", "Client.log");
            Assert.Contains(line, File.ReadAllText(log));
        }

        [Fact]
        public void MonitorRegisteredBeforeTheFirstStepIsToldOfEveryStep()
        {
            var monitor = new StepMonitor();
            // The monitor is registered before the first Begin call, so both steps come after
            // registration.
            MonitorProgress.RegisterMonitor(monitor);

            MonitorProgress.Begin("Log on", () => { });
            MonitorProgress.Begin("Open job", () => { });

            // Only membership is checked here, not the order of the steps.
            Assert.Contains("Log on", monitor.Steps);
            Assert.Contains("Open job", monitor.Steps);
        }

        [Fact]
        public void ReplaceNoticeOfAChangeNamesOnlyTheModifiedItemsOriginals()
        {
            // The comparer ignores case, so "OUTBOX" matches the existing "outbox". The expected
            // Replace notice therefore pairs "OUTBOX" as the new item with "outbox" as the old
            // one.
            var change = ProjectionChangedEventArgs<string>.MergeUpdate(new[] { "inbox", "outbox", "completed" }.AsQueryable(),
                new[] { "OUTBOX" }.AsQueryable(), StringComparer.OrdinalIgnoreCase);

            // Single() also requires that exactly one Replace notice is produced.
            var replace = change.AsNotifyCollectionChangedEventArgs().Single(n => n.Action == NotifyCollectionChangedAction.Replace);

            Assert.Equal(new[] { "OUTBOX" }, replace.NewItems.Cast<string>());
            Assert.Equal(new[] { "outbox" }, replace.OldItems.Cast<string>());
        }

        private class StepMonitor : IProgressMonitor
        {
            public readonly List<string> Steps = new List<string>();

            public void ProcessingItemChanged(IProgressItem item)
            {
                // Null items are skipped, so Steps holds only names.
                if (item != null) Steps.Add(item.Name);
            }
        }
    }
}
