/*
 * Base registry map for per-user settings, kept under SOFTWARE\Drabetia\Users in
 * LocalMachineSoftware. Subclasses add their own entries after this constructor has run.
 * SecurityCode is transformed in both directions by MagicNumberEncryption, and the model is passed
 * to the transform so that a typist's offline flag can be folded into the stored form.
 * TimeOfLockOut, UploadURL and DrabeTiaURL are marked ReadOnly.
 */
using System.Security;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Data.Properties;
using Drabetia.Dictation.Core.Services.Security;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Security.Cryptography;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class UserConfigurationRegistryMap<T> : RegistryMap<T>
        where T : UserConfiguration
	{
		public UserConfigurationRegistryMap()
		{
            // The typist map sets neither a key path nor a location, so its entries use this key
            // and location too.
            BaseKeyPath(@"SOFTWARE\Drabetia\Users");
			DefaultLocation(RegistryLocation.LocalMachineSoftware);
			Map(x => x.ADEnabled);
			Map(x => x.AllowedToEditSecurityCode);
			Map(x => x.AllowedToImportJobs);
			Map(x => x.ChangedSecurity);
			Map(x => x.ComplexSecurity);
			Map(x => x.ConfirmEndJobCommands);
			Map(x => x.ConnectionLogin);
			Map(x => x.Department);
			Map(x => x.FacilityName);
			Map(x => x.FastRewind);
			Map(x => x.FontSize);
			Map(x => x.FontType);
			Map(x => x.ImportURL);
			Map(x => x.HideInternetSecurityTab);
			Map(x => x.ImporterAddIn);
			Map(x => x.InactivityMins);
			Map(x => x.InternetEncryption);
			Map(x => x.InternetPassword);
			Map(x => x.InternetUserName);
			Map(x => x.JobRecordsDownloadDays);
            // Language is also mapped by the general map, which stores it under the General key
            // instead of Users.
            Map(x => x.Language);
			Map(x => x.LastSecurityChange);
			Map(x => x.LicensedTo);
			Map(x => x.LockOutMinutes);
			Map(x => x.MinimumSecurityLength);
			Map(x => x.MustTypeSecurity);
			Map(x => x.NewSecurityCode);
			Map(x => x.NormalRewind);
			Map(x => x.NumberOfFailedLogins);
			Map(x => x.OnLine);
			Map(x => x.OutlookbarWidth);
			Map(x => x.PasswordHistory);
			Map(x => x.PlaybarHeight);
			Map(x => x.PlaybarLeft);
			Map(x => x.PlaybarTop);
			Map(x => x.PlaybarWidth);
            // The model is cast to T and passed to both helpers. Only encryption uses it, to read
            // the typist's offline flag.
            Map(x => x.SecurityCode)
                .TransformWith((object value, object model) => EncryptPassword(value, (T)model), SerializationDirection.Serialization)
                .TransformWith((object value, object model) => DecryptPassword(value, (T)model), SerializationDirection.Deserialization);
			Map(x => x.SecurityExpiry);
			Map(x => x.SettingsLoaded);
			Map(x => x.Speed);
			Map(x => x.StartLockout);
			// The logon's lockout: read only, as the logon's values of the general map.
			Map(x => x.TimeOfLockOut).ReadOnly();
			Map(x => x.Timeout);
			// UploadURL and DrabeTiaURL are read-only, so they are loaded but never saved.
			Map(x => x.UploadURL).ReadOnly();
			Map(x => x.UserId);
			Map(x => x.UserName);
			Map(x => x.FacilityUserName);
			Map(x => x.UserType);
			Map(x => x.UsersDirectory);
			Map(x => x.Volume);
			Map(x => x.DrabeTiaURL).ReadOnly();
			Map(x => x.WorkingDirectory);
            Map(x => x.hWnd);
        }

        // Typist configuration stores whether offline access is allowed, so encryption uses that setting.
        // If the setting is not available, offline defaults to 0.
        private string EncryptPassword(object value, T model)
        {
            // This default of 0 applies to any model that is not a TypistConfiguration, and to a
            // typist whose AllowedOfflineAccess is false.
            string strOfflineAllowed = "0";
            TypistConfiguration configuration = model as TypistConfiguration;

            if (configuration != null && configuration.AllowedOfflineAccess)
            {
                strOfflineAllowed = "1";
            }

            // A null security code makes value.ToString() throw before encryption is reached.
            return new MagicNumberEncryption().EncryptPassword(value.ToString(), strOfflineAllowed);
        }

        /// <summary>
        /// Used when loading: the stored text is passed to MagicNumberEncryption.DecryptPassword,
        /// and its return value becomes the model's security code.
        /// </summary>
        private string DecryptPassword(object value, T model)
        {
            string offline = null;

            return new MagicNumberEncryption().DecryptPassword(value.ToString(), out offline);
		}

    }
}
