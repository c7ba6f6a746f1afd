/*
 * Runs the typist's logon, either by showing the Logon form on the owner's thread or by taking the
 * id and code from the command line. The entries are checked against the user settings, and a
 * registry count of failures locks logon for some minutes after three. Logon is the core: it
 * checks the lockout, builds the security code and authenticates through IUserSettings, against
 * settings already loaded, offline or online. On success it records in the registry what to
 * remember. Failures go to UpdateLockoutMechanism, which may show the dialog again through Run,
 * and successes go to ResetLockoutMechanism; CurrentStatus tells the caller the outcome.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using UpgradeHelpers.VB6;
using Drabetia.Dictation.Client.Core;
using Drabetia.Dictation.Core.Commands;
using Drabetia.Dictation.Core.Controllers;
using Drabetia.Client.Modules.Logon.Controllers;
using Drabetia.Client.Modules.Logon.Models;
using Drabetia.Dictation.Client.Core.Windows.Forms.Helpers;
using Drabetia.Dictation.Cryptography;
using MessageBox = Drabetia.Dictation.Client.Core.Windows.Forms.Helpers.MessageBox;

namespace Drabetia.Dictation.Client.Client2
{
	public class LogonController : Drabetia.Client.Modules.Logon.Controllers.ILogonController, IController
	{
		private readonly LogonModel model;

		private readonly IUserSettings userSettings;

		private readonly Logon view;

		private readonly IWin32Window owner;

		private readonly DrabeTia.Client.Resources.wsclsResource resources;

		/// <summary>
		/// Ok, LockedOut or Cancel after the last attempt; Logon sets it to Ok at the start.
		/// </summary>
		private LogonStatus currentStatus;

		/// <summary>
		/// Reloaded from the registry at each Logon, so the stored count is what matters.
		/// </summary>
		private int failedLoginAttempts;

		private const int maxLoginAttempts = 3;

		public LogonStatus CurrentStatus
		{
			get
			{
				return this.currentStatus;
			}
			private set
			{
				this.currentStatus = value;
			}
		}

		public LogonController(LogonModel model, IUserSettings userSettings, IWin32Window owner, bool hideCheckBoxes)
		{
			this.model = model;
			this.userSettings = userSettings;
			this.view = new Logon();
			if (hideCheckBoxes)
			{
				this.view.HideCheckBoxes();
			}
			this.owner = owner;
			this.resources = new DrabeTia.Client.Resources.wsclsResource();
			// The model's OK command runs the same Logon that Run calls after the dialog.
			model.OKCommand = new DelegateCommand(new Action(this.Logon));
			this.view.Model = model;
			userSettings.OwnerForm = owner;
		}

		public void Run()
		{
			// The dialog is shown through Invoke on the owner's thread, so owner must be a Form or
			// the cast fails.
			DialogResult result = (DialogResult)((Form)this.owner).Invoke(new Func<DialogResult>(() => this.view.ShowDialog(this.owner)));
			model.DialogResult = new DrabeTia.Client.Modules.Helpers.DialogResultAdapter().Convert(result);
			if (model.DialogResult == Drabetia.Dictation.Core.Views.DialogResult.OK)
			{
				// Only OK goes on to Logon; any other result leaves CurrentStatus unchanged.
				this.Logon();
			}
		}

		private void Logon()
		{
			this.CurrentStatus = LogonStatus.Ok;
			string enteredName = model.Username;
			string logonId = model.Username;
			// The first id entered becomes the settings' logon id, and later entries don't
			// overwrite it.
			if (string.IsNullOrEmpty(this.userSettings.LogonId))
			{
				this.userSettings.LogonId = logonId;
			}
			string securityCode = model.Password ?? string.Empty;
			// The per-user key uses the id padded to six characters or cut to its last six, e.g.
			// "42" gives Users\000042 and "1234567" gives Users\234567.
			string registryPath = "SOFTWARE\\DrabeTia\\Users\\" + Strings.Right("000000" + logonId, 6);
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registryPath);
			// The lockout lasts five minutes unless that user's key exists, in which case its
			// LockOutMinutes value is used.
			int lngLockoutMinutes = 5;
			if (registryKey != null)
			{
				lngLockoutMinutes = modGeneralFunctions.GetRegistryValueInt("LockOutMinutes", registryPath);
			}
			DateTime timeOfLockOut;
			// The lockout time and the failure count are read from the Users key itself. A time
			// that doesn't parse leaves DateTime.MinValue.
			DateTime.TryParse(modGeneralFunctions.GetRegistryValue("TimeOfLockOut", "SOFTWARE\\DrabeTia\\Users\\"), out timeOfLockOut);
			this.failedLoginAttempts = modGeneralFunctions.GetRegistryValueInt("FailedLoginAttempts", "SOFTWARE\\DrabeTia\\Users\\");
			// With three failures recorded, a logon within the lockout window is refused, e.g. a
			// lockout written 2 minutes ago against the 5-minute default. Duration makes the gap
			// count whichever way round the times are.
			if (this.failedLoginAttempts == 3)
			{
				TimeSpan timeSpan = DateTime.Now - timeOfLockOut;
				timeSpan = timeSpan.Duration();
				double totalMinutes = timeSpan.TotalMinutes;
				double lockoutLimit = lngLockoutMinutes;
				if (totalMinutes < lockoutLimit)
				{
					MessageBox.Show(this.owner, DrabeTia.Client.Resources.LangStrings.UserLockedOut, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.CurrentStatus = LogonStatus.LockedOut;
					return;
				}
			}
			// Past the window, the count and time are cleared and the attempt goes on with a fresh
			// count. A gap exactly equal to the limit neither refuses nor clears.
			if (this.failedLoginAttempts == 3)
			{
				TimeSpan timeSpan = DateTime.Now - timeOfLockOut;
				timeSpan = timeSpan.Duration();
				double totalMinutes = timeSpan.TotalMinutes;
				double lockoutLimit = lngLockoutMinutes;
				if (totalMinutes > lockoutLimit)
				{
					this.ResetLockoutMechanism();
				}
			}
			double numericId = 0.0;
			// A non-numeric id is sent inside the security code as "id,code", e.g. "abc" with "pw"
			// gives "abc,pw". A numeric id may have at most six characters.
			if (!double.TryParse(logonId, NumberStyles.Number, NumberFormatInfo.CurrentInfo, out numericId))
			{
				securityCode = logonId + "," + securityCode;
			}
			else if (Strings.Len(logonId) > 6)
			{
				this.ShowMessageBox(186);
				return;
			}
			// With settings already loaded for a user, this is a logon again within the session.
			// The id and code must equal the stored ones, and nothing below is written.
			if (this.userSettings.SettingsLoaded && this.userSettings.UserId != 0)
			{
				if (logonId != this.userSettings.LogonId || model.Password != this.userSettings.SecurityCode)
				{
					this.ShowMessageBox(1810);
					this.UpdateLockoutMechanism();
					return;
				}
				this.ResetLockoutMechanism();
				return;
			}
			else if (model.WorkOffline)
			{
				// Conversion.Val takes the leading number, so "123" gives 123 and a non-numeric id
				// gives 0. The last argument is false here and true for the online load below.
				if (this.userSettings.LoadSettings(modGeneralFunctions.GetSafeInteger(Conversion.Val(logonId)), ref securityCode, false))
				{
					this.ResetLockoutMechanism();
				}
				else
				{
					this.UpdateLockoutMechanism();
					return;
				}
			}
			else if (!this.userSettings.LoadSettings(modGeneralFunctions.GetSafeInteger(Conversion.Val(logonId)), ref securityCode, true))
			{
				// A failed online load shows the dialog again, unless the security code, which
				// LoadSettings may change through ref, equals one reserved value; then the result
				// is Cancel.
				if (securityCode != "JORDAN_SAYS_SHUTDOWN_NOW")
				{
					this.Run();
					return;
				}
				this.CurrentStatus = LogonStatus.Cancel;
				return;
			}
			// The saved-password choice is stored only when the settings don't require typing the
			// code each time.
			if (this.userSettings.MustTypeSecurity)
			{
				modGeneralFunctions.WriteRegistryValue("False", "TypistSavePassword", "SOFTWARE\\DrabeTia\\General", true);
			}
			else if (model.SavePassword)
			{
				modGeneralFunctions.WriteRegistryValue(logonId, "LastTypistId", "SOFTWARE\\DrabeTia\\General", true);
				if (this.userSettings.AllowedOfflineAccess)
				{
					// The code is encrypted with the extra argument when offline access is
					// allowed, and without it otherwise.
					string value = Encryption.EncryptPassword(model.Password, "1");
					modGeneralFunctions.WriteRegistryValue(value, "LastTypistCode", "SOFTWARE\\DrabeTia\\General", true);
				}
				else
				{
					string value2 = Encryption.EncryptPassword(model.Password);
					modGeneralFunctions.WriteRegistryValue(value2, "LastTypistCode", "SOFTWARE\\DrabeTia\\General", true);
				}
				modGeneralFunctions.WriteRegistryValue("True", "TypistSavePassword", "SOFTWARE\\DrabeTia\\General", true);
			}
			else
			{
				modGeneralFunctions.WriteRegistryValue("False", "TypistSavePassword", "SOFTWARE\\DrabeTia\\General", true);
			}
			// An id containing @ is remembered as the email id and the numeric id is cleared;
			// otherwise the reverse happens, so only one of them is ever set.
			if (logonId.IndexOf('@') >= 0)
			{
				modGeneralFunctions.WriteRegistryValue(enteredName, "LastTypistEmailId", "SOFTWARE\\DrabeTia\\General", true);
				modGeneralFunctions.WriteRegistryValue("", "LastTypistId", "SOFTWARE\\DrabeTia\\General", true);
				return;
			}
			modGeneralFunctions.WriteRegistryValue("", "LastTypistEmailId", "SOFTWARE\\DrabeTia\\General", true);
			modGeneralFunctions.WriteRegistryValue(logonId, "LastTypistId", "SOFTWARE\\DrabeTia\\General", true);
		}

		private void UpdateLockoutMechanism()
		{
			// Below three failures, the count goes up by one and the time is stamped. The user may
			// retry, which shows the dialog again and reruns Logon, or stop with Cancel. E.g. a
			// stored count of 2 becomes 3, so the next Logon within the window is refused.
			if (this.failedLoginAttempts < 3)
			{
				modGeneralFunctions.WriteRegistryValue(Convert.ToString(this.failedLoginAttempts + 1), "FailedLoginAttempts", "SOFTWARE\\DrabeTia\\Users\\", true);
				modGeneralFunctions.WriteRegistryValue(DateTime.Now, "TimeOfLockOut", "SOFTWARE\\DrabeTia\\Users\\", true);
				if (MessageBox.Show(this.owner, DrabeTia.Client.Resources.LangStrings.AuthenticationFailedRetry, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					this.Run();
					return;
				}
				this.CurrentStatus = LogonStatus.Cancel;
				return;
			}
			else
			{
				// At three failures the time is stamped again, which restarts the window, and
				// logon ends locked out.
				modGeneralFunctions.WriteRegistryValue(DateAndTime.Now, "TimeOfLockOut", "SOFTWARE\\DrabeTia\\Users\\", true);
				MessageBox.Show(this.owner, DrabeTia.Client.Resources.LangStrings.OfflineModeLockoutMessage, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.CurrentStatus = LogonStatus.LockedOut;
				return;
			}
		}

		private void ResetLockoutMechanism()
		{
			this.failedLoginAttempts = 0;
			// Both registry values are zeroed along with the field.
			modGeneralFunctions.WriteRegistryValue(Convert.ToString(0), "FailedLoginAttempts", "SOFTWARE\\DrabeTia\\Users\\", true);
			modGeneralFunctions.WriteRegistryValue(Convert.ToString(0), "TimeOfLockOut", "SOFTWARE\\DrabeTia\\Users\\", true);
		}

		/// <summary>
		/// Fills the model from the saved logon when a password was saved and no settings are
		/// loaded yet, then reads the command line. "Autologoff" clears the id and code, an empty
		/// line stops there, and anything else is parsed and passed to Logon without showing the
		/// form.
		/// </summary>
		internal void InvisibleLogon()
		{
			bool savePassword = false;
			string[] arguments = new string[11];
			int[] commaPositions = new int[11];
			int argumentIndex = 0;
			string passwordKey = string.Empty;
			string encryptedPassword = string.Empty;
			savePassword = modGeneralFunctions.GetRegistryValueBoolean("TypistSavePassword", "SOFTWARE\\DrabeTia\\General");
			if (this.userSettings.SettingsLoaded)
			{
				this.userSettings.ResetLogon = true;
			}
			if (savePassword)
			{
				if (!this.userSettings.SettingsLoaded)
				{
					model.SavePassword = true;
					model.Username = modGeneralFunctions.GetRegistryValue("LastTypistId", "SOFTWARE\\DrabeTia\\General");
					if (string.IsNullOrEmpty(model.Username))
					{
						model.Username = modGeneralFunctions.GetRegistryValue("LastTypistEmailId", "SOFTWARE\\DrabeTia\\General");
					}
					encryptedPassword = modGeneralFunctions.GetRegistryValue("LastTypistCode", "SOFTWARE\\DrabeTia\\General");
					model.Password = Encryption.DecryptPassword(encryptedPassword, ref passwordKey);
				}
			}
			// The arguments after the program path are joined with single spaces, so "123,pw" and
			// "123, pw" give the same fields after trimming.
			string commandLine = Environment.GetCommandLineArgs().Skip(1).Aggregate(string.Empty, (string current, string arg) => current + " " + arg).Trim();
			if (commandLine == "Autologoff")
			{
				model.Username = string.Empty;
				model.Password = string.Empty;
				return;
			}
			if (commandLine.Length <= 0)
			{
				return;
			}
			commaPositions[0] = 0;
			// Splits on commas into at most ten fields, using 1-based VB positions;
			// commaPositions[n] is the position of the n-th comma, with 0 before the first. For
			// "123,pw,1" the commas sit at 4 and 7, giving "123", "pw" and "1" and stopping with
			// argumentIndex 2.
			for (argumentIndex = 0; argumentIndex <= 9; argumentIndex++)
			{
				commaPositions[argumentIndex + 1] = Strings.InStr(commaPositions[argumentIndex] + 1, commandLine, ",", CompareMethod.Binary);
				if (commaPositions[argumentIndex + 1] == 0)
				{
					arguments[argumentIndex] = Strings.Mid(commandLine, commaPositions[argumentIndex] + 1, commandLine.Length - commaPositions[argumentIndex]).Trim();
					break;
				}
				arguments[argumentIndex] = Strings.Mid(commandLine, commaPositions[argumentIndex] + 1, commaPositions[argumentIndex + 1] - commaPositions[argumentIndex] - 1).Trim();
			}
			// argumentIndex 0 means no comma was found, so the whole line is the id and the code
			// is empty.
			if (argumentIndex > 0)
			{
				for (int i = 0; i <= argumentIndex; i++)
				{
					switch (i)
					{
						case 0:
							model.Username = arguments[i];
							break;
						case 1:
							model.Password = arguments[i];
							break;
						case 2:
							if (arguments[i] != "")
							{
								// A retry count above 2 cancels without logging on, e.g.
								// "123,pw,3". An empty third field is skipped, and a non-numeric
								// one throws from Convert.ToInt32.
								model.LogonRetries = Convert.ToInt32(arguments[i]);
								if (model.LogonRetries > 2)
								{
									model.DialogResult = Drabetia.Dictation.Core.Views.DialogResult.Cancel;
									return;
								}
							}
							break;
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
							break;
					}
				}
			}
			else
			{
				model.Username = commandLine.Trim();
				model.Password = "";
			}
			this.Logon();
		}

		private void ShowLockoutMessage(int lngRemainingLockoutTime)
		{
			MessageBox.Show(this.owner, this.resources.GetResourceString(3656) + " " + lngRemainingLockoutTime.ToString() + " " + this.resources.GetResourceString(3657), this.resources.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Shows the message with the given resource id under the title from resource 102.
		/// </summary>
		private void ShowMessageBox(int messageResourceId)
		{
			MessageBox.Show(this.owner, this.resources.GetResourceString(messageResourceId), this.resources.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private int ToLong(string num)
		{
			try
			{
				return Convert.ToInt32(num);
			}
			catch
			{
				return -1;
			}
		}
	}
}
