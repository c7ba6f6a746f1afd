/*
 * Base settings contract for a user: identity, server URLs, password rules, online state, plus
 * LoadSettings and the password-history and duplicate checks.
 */
using System.Windows.Forms;

namespace Drabetia.Dictation.Client.Client2
{
	public interface IUserSettings
	{
		int NextSequenceNumber { get; }

		string InternetPassword { get; set; }

		string InternetUserName { get; set; }

		bool OnLine { get; set; }

		string UserWorkingDirectory { get; set; }

		string SecurityCode { get; set; }

		int UserId { get; set; }

		string LogonId { get; set; }

		string DrabeTiaURL { get; set; }

		string UploadURL { get; set; }

		string Language { get; set; }

		string NewSecurityCode { get; set; }

		bool SettingsLoaded { get; set; }

		int MinimumSecurityLength { get; set; }

		int PasswordHistory { get; set; }

		bool ComplexSecurity { get; set; }

		bool MustTypeSecurity { get; set; }

		bool AllowedOfflineAccess { get; set; }

		bool ResetLogon { set; }

		bool AutoLogOff { get; set; }

		string GetFacilityName { get; }

		IWin32Window OwnerForm { get; set; }

		/// <summary>
		/// p_SecurityCode is passed by ref, so the implementer may replace the caller's string
		/// while loading.
		/// </summary>
		bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online);

		bool GetPasswordHistory();

		bool GetPasswordDuplicate();
	}
}
