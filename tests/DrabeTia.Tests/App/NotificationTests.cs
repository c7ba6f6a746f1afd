using System;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>The reminder of the typist's jobs, shown as a desktop alert.</summary>
    [Collection(TypistFixture.Collection)]
    public class NotificationTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void TheReminderShowsTheTypistsOwnJobsInADesktopAlert()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                // Job 1001 is the one in typist 101's queue.
                Assert.Equal(new[] { "Drabetia " + LangStrings.Reminder, LangStrings.NotifyPrivate + ": 1" }, program.Remind());
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }
    }
}
