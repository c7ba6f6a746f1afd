using System;
using System.IO;
using System.Threading;
using Drabetia.Dictation.Client.Client2;
using Xunit;

namespace DrabeTia.Tests.Settings
{
    /// <summary>
    /// The typist's queue of server updates as FormMain uses it: a request made offline is kept
    /// in the typist's folder and sent, with its completion raised, once the typist is online.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class ServerRequestsTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void ARejectMadeOfflineIsKeptAndSentWhenTheTypistGoesOnline()
        {
            var settings = typist.Settings;
            typist.LogOn(settings);
            var requests = new clsWsiServerRequests(typist.Client) { UserSettings = settings };
            requests.Load();
            var answers = new System.Collections.Concurrent.BlockingCollection<Tuple<int, int>>();
            requests.JobRejectComplete += (jobNumber, returnCode) => answers.Add(Tuple.Create(jobNumber, returnCode));

            settings.OnLine = false;
            Assert.True(requests.JobReject(1001));
            Thread.Sleep(1500);
            Assert.Equal(1, requests.Count);
            Assert.Contains("RejectJob", File.ReadAllText(Path.Combine(settings.UserWorkingDirectory, "ServerRequests.xml")));

            settings.OnLine = true;
            Tuple<int, int> answer;
            Assert.True(answers.TryTake(out answer, 10000));
            Assert.Equal(Tuple.Create(1001, 0), answer);
            Assert.Equal(0, requests.Count);

            // The job is no longer the typist's: the server's refusal comes back the same way.
            requests.JobReject(1001);
            Assert.True(answers.TryTake(out answer, 10000));
            Assert.Equal(Tuple.Create(1001, 215), answer);
        }
    }
}
