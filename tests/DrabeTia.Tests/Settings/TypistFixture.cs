using System;
using System.IO;
using System.Windows.Forms;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Data.Constants;
using DrabeTia.Tests.DataProvider;
using Microsoft.Win32;
using Xunit;

namespace DrabeTia.Tests.Settings
{
    /// <summary>
    /// The typist program's side as FormMain sets it up before logon: the General registry values
    /// pointing at the stand-in server and at a working folder, a data provider client, the
    /// typist's settings over it and a window owning the dialogs. The registry values of typist
    /// 101 and of the last logon go when the test ends.
    /// </summary>
    internal sealed class TypistFixture : IDisposable
    {
        public const string Collection = "DrabeTia registry";
        public const string GeneralKey = @"SOFTWARE\DrabeTia\General";
        public const string UsersKey = @"SOFTWARE\DrabeTia\Users\";
        public const string UserKey = @"SOFTWARE\DrabeTia\Users\000101";

        private static readonly string[] generalValues = { "DrabeTiaURL", "UserWorkingDirectory", "WorkingDirectory", "LastTypistId", "LastTypistEmailId", "LastTypistCode", "TypistSavePassword" };

        public TypistFixture()
        {
            CleanRegistry();
            Server = new StandInServer();
            WorkingFolder = Directory.CreateDirectory(Path.Combine(Server.Folder, "Typist")).FullName;
            modGeneralFunctions.WriteRegistryValue(string.Format("http://127.0.0.1:{0}/drabetia", Server.Port), "DrabeTiaURL", GeneralKey);
            modGeneralFunctions.WriteRegistryValue(WorkingFolder, "UserWorkingDirectory", GeneralKey);
            modGeneralFunctions.WriteRegistryValue(WorkingFolder, "WorkingDirectory", GeneralKey);
            Owner = new Form();
            // The logon controller invokes the dialog on its owner's thread, which needs a handle.
            Owner.Handle.ToInt32();
            Client = DataProviderClient.Create(Clients.UpgradeCodeClientGuid);
            Settings = new TypistSettings(Client) { OwnerForm = Owner };
        }

        /// <summary>The client the typist's settings and server requests share.</summary>
        public DataProviderClient Client { get; private set; }

        public StandInServer Server { get; private set; }

        public string WorkingFolder { get; private set; }

        public Form Owner { get; private set; }

        public TypistSettings Settings { get; private set; }

        /// <summary>Settings over a new client, as the program has at its start.</summary>
        public TypistSettings NewSettings()
        {
            return new TypistSettings(DataProviderClient.Create(Clients.UpgradeCodeClientGuid)) { OwnerForm = Owner };
        }

        /// <summary>Logs typist 101 on with the server, as the logon dialog's OK does.</summary>
        public void LogOn(TypistSettings settings, string securityCode = StandInServer.SecurityCode)
        {
            Assert.True(settings.LoadSettings(StandInServer.TypistId, ref securityCode, true));
        }

        public static string UserValue(string valueName)
        {
            return modGeneralFunctions.GetRegistryValue(valueName, UserKey);
        }

        private static void CleanRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(UserKey, false);
            Registry.CurrentUser.DeleteSubKeyTree(UsersKey + "000000", false);
            using (var users = Registry.CurrentUser.OpenSubKey(UsersKey, true))
            {
                users?.DeleteValue("FailedLoginAttempts", false);
                users?.DeleteValue("TimeOfLockOut", false);
            }
            using (var general = Registry.CurrentUser.OpenSubKey(GeneralKey, true))
            {
                foreach (var value in generalValues)
                {
                    general?.DeleteValue(value, false);
                }
            }
        }

        public void Dispose()
        {
            Owner.Dispose();
            Server.Dispose();
            CleanRegistry();
        }
    }
}
