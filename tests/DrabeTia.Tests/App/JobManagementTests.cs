using System;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Tests.DataProvider;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// Job management from the main window against the stand-in server: each test starts the
    /// program, logs typist 101 on (who manages within group Medical), chooses a job in the grid
    /// and changes it as the typist does; the server's job then shows the change.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class JobManagementTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();
        private readonly ProgramHost program;

        public JobManagementTests()
        {
            modGeneralFunctions.WriteRegistryValue("True", "AllowedOfflineAccess", TypistFixture.UserKey);
            program = ProgramHost.Start();
            program.WaitForJobs();
        }

        public void Dispose()
        {
            // A program that ended keeps its domain: under Mono the next program's domain crashes
            // (in the typist configuration map's generic lambdas) after a domain is unloaded.
            if (!program.Close())
            {
                ProgramHost.Leave(program);
            }
            typist.Dispose();
        }

        [Fact]
        public void RejectSendsTheTypistsJobBackToItsGroup()
        {
            program.SelectJob(1001);
            program.Click("barButtonReject");
            Assert.Equal("5", ServerJob(1001, "J_STATUS", "5"));
            Assert.Equal(string.Empty, ServerJob(1001, "J_TRANS", string.Empty));
        }

        [Fact]
        public void OnOffHoldPutsTheJobOnHoldAndTakesItOff()
        {
            program.SelectJob(1001);
            program.Click("barButtonOnOffHold");
            Assert.Equal("True", ServerJob(1001, "J_ONHOLD", "True"));
            program.WaitForJobs();
            program.SelectJob(1001);
            program.Click("barButtonOnOffHold");
            Assert.Equal("False", ServerJob(1001, "J_ONHOLD", "False"));
        }

        /// <summary>The job's field on the server, once it reads as expected or the patience ends.</summary>
        private string ServerJob(int jobNumber, string field, string expected)
        {
            var value = string.Empty;
            for (var tries = 0; tries < 60; tries++)
            {
                using (var result = Task.Run(() => typist.Server.Client.GetJobRecordsetAsync(jobNumber)).Result)
                {
                    value = Convert.ToString(result.ResultValue.Fields[field].Value);
                }
                if (value == expected)
                {
                    break;
                }
                Thread.Sleep(250);
            }
            return value;
        }
    }
}
