using System;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.DataProvider;
using Xunit;

namespace DrabeTia.Tests.Settings
{
    /// <summary>
    /// Changing the security code as FormMain's SecurityChange does it: the security dialog
    /// through TypistSettings.SecuritySettings, then the new code to the stand-in server. The
    /// dialog refuses a code that breaks the password policy and leaves no new code.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class SecurityDialogTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();
        private readonly DialogDriver driver = new DialogDriver();

        public void Dispose()
        {
            driver.Dispose();
            typist.Dispose();
        }

        private static Func<System.Windows.Forms.Form, Action> SecurityCodes(string current, string newCode, string confirm)
        {
            return DialogDriver.Fill<SecurityDialog>("Ok", "currentSecurityCode", current, "newSecurityCode", newCode, "confirmNewSecurityCode", confirm);
        }

        [Fact]
        public void TypistChangesTheSecurityCodeAndLogsOnWithTheNewOne()
        {
            var settings = typist.Settings;
            typist.LogOn(settings);
            driver.Add(SecurityCodes("4321", "5678", "5678"));
            settings.SecuritySettings();
            Assert.Equal("5678", settings.NewSecurityCode);

            var client = typist.Server.NewClient(string.Format("http://127.0.0.1:{0}/drabetia", typist.Server.Port));
            Assert.Equal(0, client.UpdatePassword(0, settings.NewSecurityCode));
            settings.SecurityCode = settings.NewSecurityCode;

            typist.LogOn(typist.NewSettings(), "5678");
        }

        [Theory]
        [InlineData("4321", "ab cd", "ab cd", false, false, 3665)] // a character not allowed (a space)
        [InlineData("4321", "4321", "4321", false, false, 3666)] // the current code again
        [InlineData("4321", "5678", "5679", false, false, 1909)] // the confirmation differs
        [InlineData("1111", "5678", "5678", false, false, 1913)] // the current code is wrong
        [InlineData("4321", "567", "567", false, false, 3651)] // shorter than the server's 4
        [InlineData("5678", "4321", "4321", false, true, 3653)] // used before (the server's history)
        [InlineData("4321", "7777", "7777", true, false, 3655)] // complex: one character repeated
        [InlineData("4321", "6543", "6543", true, false, 3655)] // complex: a run of digits
        [InlineData("4321", "x101y", "x101y", true, false, 3655)] // complex: holds the typist's id
        public void ACodeAgainstThePolicyIsRefused(string current, string newCode, string confirm, bool complex, bool changedBefore, int message)
        {
            var settings = typist.Settings;
            typist.LogOn(settings);
            if (changedBefore)
            {
                Assert.Equal(0, typist.Server.NewClient(string.Format("http://127.0.0.1:{0}/drabetia", typist.Server.Port)).UpdatePassword(0, "5678"));
                settings.SecurityCode = "5678";
            }
            settings.ComplexSecurity = complex;
            driver.Add(SecurityCodes(current, newCode, confirm), driver.Answer("OK"), DialogDriver.Fill<SecurityDialog>("Cancel"));
            settings.SecuritySettings();

            Assert.Equal(0, driver.Remaining);
            Assert.StartsWith(new wsclsResource().GetResourceString(message), driver.Messages[0]);
            Assert.Equal(string.Empty, settings.NewSecurityCode);
        }

        [Fact]
        public void ANewInternetLoginWhosePasswordIsNotConfirmedIsRefused()
        {
            var settings = typist.Settings;
            typist.LogOn(settings);
            settings.InternetUserName = "typist";
            settings.InternetPassword = "secret";
            driver.Add(DialogDriver.Fill<SecurityDialog>("Ok", "internetUsername", "typist2", "internetPassword", "secret2"), driver.Answer("OK"), DialogDriver.Fill<SecurityDialog>("Cancel"));
            settings.SecuritySettings();

            Assert.Equal(0, driver.Remaining);
            Assert.StartsWith(new wsclsResource().GetResourceString(1910), driver.Messages[0]);
            Assert.Equal("typist", settings.InternetUserName);
        }
    }
}
