using System;
using System.IO;
using DrabeTia.Tests.App;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.AddIns
{
    /// <summary>
    /// The import add-in from the program's start, for typist 101 whom the server lets import
    /// jobs: Home > Import shows and its add-in opens the import form, and a recorder mounted as
    /// a USB disk (a folder of the media folder the WMI stand-in watches) brings up the import
    /// form with its recordings.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class ImporterTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void ARecorderPluggedInShowsItsRecordingsForImport()
        {
            var media = Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "media")).FullName;
            Environment.SetEnvironmentVariable("DRABETIA_USB_MEDIA", media);
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.LoadImporter();
                Assert.True(program.ImportShown, "Home > Import is hidden");
                Assert.Equal("Import Dictations", program.OpenImport("Import to Mobile Web Service"));

                // A USB stick is no recorder: its files are not offered.
                var stick = Directory.CreateDirectory(Path.Combine(media, "KINGSTON"));
                File.WriteAllBytes(Path.Combine(stick.FullName, "song.wav"), new byte[44]);
                var recorder = Directory.CreateDirectory(Path.Combine(media, "PHILIPS", "DICT"));
                File.WriteAllBytes(Path.Combine(recorder.FullName, "DPM0001.wav"), new byte[44]);

                Assert.Equal(new[] { "DPM0001.wav" }, program.WaitForImportFiles());
                Assert.Empty(program.ImportFormHidden);
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
                Environment.SetEnvironmentVariable("DRABETIA_USB_MEDIA", null);
            }
        }
    }
}
