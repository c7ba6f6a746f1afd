using System;
using System.Linq;
using System.Windows.Forms;
using Drabetia.Client.Modules.Logon.Models;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Cryptography;
using DrabeTia.Client.Resources;
using Xunit;

namespace DrabeTia.Tests.Settings
{
    /// <summary>
    /// The typist's logon as FormMain runs it, against the stand-in server: single sign-on first,
    /// then the logon dialog; the lockout after three failed logons; logging on again after
    /// auto-logoff; and working offline, which needs the offline licence kept in the stored code.
    /// The test runner's own command line reaches the invisible logon, which takes it for a logon
    /// id: the first refusal of each FormMain-style logon comes from there.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class TypistLogonTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();
        private readonly DialogDriver driver = new DialogDriver();

        public void Dispose()
        {
            driver.Dispose();
            typist.Dispose();
        }

        private static Func<Form, Action> LogonDialog(string id, string code)
        {
            return DialogDriver.Fill<Logon>("OK", "username", id, "password", code);
        }

        [Fact]
        public void TypistLogsOnThroughTheDialogWhenSingleSignOnIsRefusedAndAWrongCodeIsRefused()
        {
            var settings = typist.Settings;
            var wsStatusCode = 0;
            // The stand-in server knows no Windows accounts, so FormMain goes on to the dialog.
            Assert.False(settings.NTAuthenticate(ref wsStatusCode));
            Assert.Equal(300, wsStatusCode);

            driver.Add(driver.Answer("OK"), LogonDialog("101", "9999"), driver.Answer("OK"), LogonDialog("101", "4321"));
            Assert.True(settings.Logon(string.Empty, typist.Owner, false));

            Assert.Equal(0, driver.Remaining);
            Assert.Equal(LangStrings.InvalidUsernameandPassword, driver.Messages[1]);
            Assert.True(settings.OnLine);
            Assert.Equal(new object[] { 101, "4321", "Tess Typer", true, true, 1, 30, 4, 5 },
                new object[] { settings.UserId, settings.SecurityCode, settings.UserName, settings.AllowedToSelectJobs, settings.AllowedToAllocateToOtherTypists,
                    settings.AllowedToManage, settings.InactivityMins, settings.MinimumSecurityLength, settings.LockOutMinutes });
            Assert.Equal("101", modGeneralFunctions.GetRegistryValue("LastTypistId", TypistFixture.GeneralKey));
            // The stored code is scrambled, never the code itself.
            Assert.NotEqual("4321", TypistFixture.UserValue("SecurityCode"));
            var licence = string.Empty;
            Assert.Equal("4321", Encryption.DecryptPassword(TypistFixture.UserValue("SecurityCode"), ref licence));
        }

        [Fact]
        public void ThreeWrongCodesLockTheTypistOutUntilTheLockoutTimeHasPassed()
        {
            var settings = typist.Settings;
            typist.LogOn(settings);
            var controller = new LogonController(new LogonModel(), settings, typist.Owner, true);
            foreach (var wrongCode in new[] { "1111", "2222", "3333" })
            {
                // Each refusal asks whether to try again.
                driver.Add(LogonDialog("101", wrongCode), driver.Answer("OK"), driver.Answer("Yes"));
            }
            driver.Add(LogonDialog("101", "4321"), driver.Answer("OK"));
            controller.Run();

            Assert.Equal(0, driver.Remaining);
            Assert.Equal(LogonStatus.LockedOut, controller.CurrentStatus);
            Assert.Equal(LangStrings.UserLockedOut, driver.Messages.Last());
            Assert.Equal("3", modGeneralFunctions.GetRegistryValue("FailedLoginAttempts", TypistFixture.UsersKey));

            // The server's lockout is 5 minutes; once they have passed the right code is taken.
            modGeneralFunctions.WriteRegistryValue(DateTime.Now.AddMinutes(-6), "TimeOfLockOut", TypistFixture.UsersKey, true);
            driver.Add(LogonDialog("101", "4321"));
            controller.Run();
            Assert.Equal(LogonStatus.Ok, controller.CurrentStatus);
            Assert.Equal("0", modGeneralFunctions.GetRegistryValue("FailedLoginAttempts", TypistFixture.UsersKey));
        }

        [Fact]
        public void AWrongCodeOfflineWithSavePasswordTickedStoresNoLogon()
        {
            modGeneralFunctions.WriteRegistryValue(true.ToString(), "AllowedOfflineAccess", TypistFixture.UserKey);
            typist.LogOn(typist.Settings);
            var controller = new LogonController(new LogonModel { WorkOffline = true, SavePassword = true }, typist.NewSettings(), typist.Owner, false);
            driver.Add(LogonDialog("101", "9999"), driver.Answer("OK"), driver.Answer("No"));
            controller.Run();

            Assert.Equal(0, driver.Remaining);
            Assert.Equal(LogonStatus.Cancel, controller.CurrentStatus);
            Assert.Equal(string.Empty, modGeneralFunctions.GetRegistryValue("LastTypistCode", TypistFixture.GeneralKey));
            Assert.Equal(string.Empty, modGeneralFunctions.GetRegistryValue("TypistSavePassword", TypistFixture.GeneralKey));
        }

        [Fact]
        public void AnAuthorLockedOutStaysLockedOutUntilTheLockoutTimeHasPassed()
        {
            modGeneralFunctions.WriteRegistryValue("3", "FailedLoginAttempts", TypistFixture.UsersKey, true);
            modGeneralFunctions.WriteRegistryValue(DateTime.Now, "TimeOfLockOut", TypistFixture.UsersKey, true);
            var controller = new AuthorLogonController(new LogonModel(), typist.Settings, typist.Owner, true);
            driver.Add(DialogDriver.Fill<AuthorLogon>("OK", "username", "101", "password", "4321"), driver.Answer("OK"));
            controller.Run();

            Assert.Equal(0, driver.Remaining);
            Assert.Equal(LogonStatus.LockedOut, controller.CurrentStatus);
            Assert.Equal("3", modGeneralFunctions.GetRegistryValue("FailedLoginAttempts", TypistFixture.UsersKey));
        }

        [Fact]
        public void AfterAutoLogoffTheTypistLogsOnAgainWithTheSameCodeAndTheSessionIsRenewed()
        {
            var settings = typist.Settings;
            driver.Add(LogonDialog("101", "4321"));
            new LogonController(new LogonModel(), settings, typist.Owner, false).Run();
            Assert.True(settings.SettingsLoaded);

            // As FormMain's auto-logoff timer: the runner's command line is refused first
            // (no retry), then the typist logs on in the dialog, shown without its check boxes.
            driver.Add(driver.Answer("OK"), driver.Answer("No"), LogonDialog("101", "4321"));
            Assert.True(settings.Logon("Autologoff", typist.Owner, true));
            Assert.Equal(0, driver.Remaining);
            Assert.False(driver.Dialogs.Last().Controls.Find("savePassword", true).Single().Visible);
            Assert.True(settings.Relogon(settings.UserId, settings.SecurityCode));
        }

        [Fact]
        public void WorkingOfflineNeedsTheOfflineLicenceKeptWithTheStoredCode()
        {
            // Offline access as the server's configuration sets it, then a logon online stores the code.
            modGeneralFunctions.WriteRegistryValue(true.ToString(), "AllowedOfflineAccess", TypistFixture.UserKey);
            typist.LogOn(typist.Settings);
            var offline = typist.NewSettings();
            var code = "4321";
            Assert.True(offline.LoadSettings(101, ref code, false));
            Assert.False(offline.OnLine);
            Assert.Equal(new object[] { "Tess Typer", true, 1 }, new object[] { offline.UserName, offline.AllowedToSelectJobs, offline.AllowedToManage });

            driver.Add(driver.Answer("OK"), driver.Answer("OK"));
            code = "9999";
            Assert.False(typist.NewSettings().LoadSettings(101, ref code, false));

            modGeneralFunctions.WriteRegistryValue(false.ToString(), "AllowedOfflineAccess", TypistFixture.UserKey);
            typist.LogOn(typist.NewSettings());
            code = "4321";
            Assert.False(typist.NewSettings().LoadSettings(101, ref code, false));
            Assert.Equal(LangStrings.OfflineModeLockoutMessage, driver.Messages.Last());
        }
    }
}
