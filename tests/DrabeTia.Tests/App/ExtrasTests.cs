using System;
using System.IO;
using DrabeTia.Client.Modules.AutoUpdate.Controllers;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using Drabetia.Dictation.Client.Core.Services.Security;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The program's extras from its start: the update check against the stand-in server's
    /// Setup/Typist/Version.txt, the remote control other programs drive, chat and the dialog
    /// that shows an unhandled error.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class ExtrasTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void AtStartANewerVersionOnTheServerIsOfferedAndTheTypistMayGoOnWithout()
        {
            // The program here is version 0.0.0.0; a newer build of the same minor version is optional.
            Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "Setup", "Typist"));
            File.WriteAllText(Path.Combine(typist.Server.Folder, "Setup", "Typist", "Version.txt"), "0.0.1.0\r\n");

            var program = ProgramHost.StartAnsweringUpdate("noButton");
            try
            {
                Assert.Equal("0.0.0.0 0.0.1.0 MinorUpgrade optionalUpdateMessage", program.UpdateOffered);
                Assert.Equal(0, program.StepsLeft);
                Assert.True(program.OnLine);
                Assert.Contains(1001, program.WaitForJobs());
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Theory]
        [InlineData("1.2.3.4", "1.2.3.4", AutoUpdateType.None)]
        [InlineData("1.2.3.4", "1.2.4.0", AutoUpdateType.MinorUpgrade)]
        [InlineData("1.2.3.4", "1.3.0.0", AutoUpdateType.MajorUpgrade)]
        [InlineData("1.2.3.4", "1.2.3.1", AutoUpdateType.Downgrade)]
        public void OnlyANewerMajorOrMinorVersionMakesTheUpdateMandatory(string local, string server, AutoUpdateType expected)
        {
            var controller = new AutoUpdateController(new WindowsAuthorizationService(), "http://127.0.0.1", new UpdateAvailableView());
            Assert.Equal(expected, controller.CompareVersions(new Version(local), new Version(server)));
        }
    }
}
