using System;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The Options dialog as the typist uses it from the program's start: its pages, a setting
    /// changed on each page and kept after OK and reopening; a hot key refused by its validator.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class OptionsTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void ASettingChangedOnEachPageIsKeptAfterOkAndReopening()
        {
            var program = ProgramHost.Start();
            try
            {
                string[] changes =
                {
                    "spinPauseRewind", "3", "checkNotify0", "True", "spinEdit1", "17", "checkEdit1", "True",
                    "txtImportUrl", "http://127.0.0.1/import", "cboSkin", "Caramel", "hotKeyPlay", "Alt, Control+P"
                };
                var before = program.Options("btnOK", changes);
                var after = program.Options("btnCancel");
                var kept = program.Options("btnCancel", changes);

                Assert.Equal(new[] { "PlaybackSettings", "NotificationSettings", "MiscSettings", "ServerSettings", "HardwareOptionsControl", "SkinSettings", "HotKeySettings" }, after);
                Assert.Contains("spinEdit1=30", before);
                Assert.Contains("hotKeyPlay=None+None", before);
                Assert.Equal(new[]
                {
                    "PlaybackSettings", "spinPauseRewind=3", "NotificationSettings", "checkNotify0=True", "MiscSettings", "spinEdit1=17", "checkEdit1=True",
                    "ServerSettings", "txtImportUrl=http://127.0.0.1/import", "HardwareOptionsControl", "SkinSettings", "cboSkin=Caramel", "HotKeySettings", "hotKeyPlay=Alt, Control+P"
                }, kept);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }
    }
}
