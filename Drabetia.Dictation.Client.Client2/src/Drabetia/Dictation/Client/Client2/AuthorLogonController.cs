/*
 * Runs the author logon dialog. It shows the form and polls until a button is pressed, then checks
 * the typed login in one of three ways: against settings already loaded, through the offline
 * store, or through a full validation. A three-strike lockout counter is kept in the current
 * user's registry. Run shows the view and calls Logon on OK. Logon reads the lockout state, picks
 * a path, and on success saves the last login and, optionally, an encrypted password. Failed
 * checks go through UpdateLockoutMechanism, which can call Run again for a retry. InvisibleLogon
 * fills the model from saved registry values or from comma-separated command-line arguments and
 * calls Logon without showing the form. CurrentStatus carries the outcome back to the caller.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Drabetia.Dictation.Cryptography;
using MessageBox = Drabetia.Dictation.Client.Core.Windows.Forms.Helpers.MessageBox;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// The model is shared with the view, which is bound to it, so Logon reads the username,
	/// password and checkbox values straight from the model rather than from the form.
	/// </summary>
	public class AuthorLogonController : 
		Drabetia.Client.Modules.Logon.Controllers.ILogonController, 
		Drabetia.Dictation.Core.Controllers.IController
	{
		private readonly Drabetia.Client.Modules.Logon.Models.LogonModel model;
		private readonly IUserSettings userSettings;
		private readonly AuthorLogon view;
		private readonly System.Windows.Forms.IWin32Window owner;
		private readonly DrabeTia.Client.Resources.wsclsResource resources;
		/// <summary>
		/// Reloaded from the registry on every Logon call. UpdateLockoutMechanism compares it with
		/// 3 to choose between offering a retry and locking out.
		/// </summary>
		private int failedLoginAttempts;
		/// <summary>
		/// The stored count at which Logon starts enforcing the lockout window.
		/// </summary>
		private const int maxLoginAttempts = 3;
		
		/// <summary>
		/// ********************************************************************
		/// Property: CurrentStatus
		/// This is an indicator as to what the user clicked in the logon form
		/// ********************************************************************
		/// </summary>
		public LogonStatus CurrentStatus { get; private set; }

		/// <summary>
		/// Constructor
		/// 
		/// Required Arguments:
		///  model                Reference to the Logon Model.
		///  userSettings         Reference to the UserSettings object.
		///  owner                Logon Form (rename).
		///  hideCheckBoxes       Sets visability to false for the OneTouch and
		///                       WorkOffline checkboces in the author UI.
		/// </summary>
		public AuthorLogonController(
			Drabetia.Client.Modules.Logon.Models.LogonModel model, 
			Drabetia.Dictation.Client.Client2.IUserSettings userSettings, 
			System.Windows.Forms.IWin32Window owner,
            bool hideCheckBoxes
			)
		{
			// Store into class-wide variables.
			this.model = model;

			this.userSettings = userSettings;
			
			// Created once per controller and reused by every pass through Run.
			this.view = new AuthorLogon();
			
			if (hideCheckBoxes)
			{
				this.view.HideCheckBoxes();
			}
			
			this.owner = owner;
			
			this.resources = new DrabeTia.Client.Resources.wsclsResource();

			// Hook up the command objects
			model.OKCommand = new Drabetia.Dictation.Core.Commands.DelegateCommand(this.Logon);

			// UI assignments.
			view.Model = model;
			this.userSettings.OwnerForm = owner;
		}
		
		/// <summary>
		/// ********************************************************************
		/// Process:  Run
		/// ********************************************************************
		/// </summary>
		public void Run()
		{
			// This cast requires the owner passed to the constructor to be a Form; any other
			// IWin32Window throws InvalidCastException here.
			System.Windows.Forms.Form owner = (Form) this.owner;

			// Clear previous click (none).
            view.ButtonClicked = 0;

            // Show is skipped when the form is already visible, because Run can be re-entered from
            // Logon's retry paths.
            if (!view.Visible) view.Show(owner);

			// Wait for the user to click something.
            while (view.ButtonClicked == 0) { 
                // DoEvents keeps the form responsive while this loop blocks the calling thread,
                // and the loop ends only once something handled during DoEvents sets ButtonClicked
                // to a non-zero value. The 10 ms sleep stops the loop from spinning.
                System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(10);
            }
			
			// Convert to the expected format (since I don't want to change the Form).
			DialogResult dialogResult = DialogResult.None;
			// 1 maps to OK and 2 to Cancel. Any other non-zero value leaves None, so Logon is
			// skipped and the form simply closes.
			switch (view.ButtonClicked)
			{
				case 1:
					dialogResult = DialogResult.OK;
					break;
				case 2:
					dialogResult = DialogResult.Cancel;
					break;
			}
			model.DialogResult = new DrabeTia.Client.Modules.Helpers.DialogResultAdapter().Convert(dialogResult);

			// Make the Logon call.
			if (model.DialogResult == Drabetia.Dictation.Core.Views.DialogResult.OK)
			{
				// Logon may call Run again for a retry, so this call can return only after several
				// nested dialog passes.
				this.Logon();
			}

			// Unload.
			view.Close();
		}

		/// <summary>
		/// ********************************************************************
		/// Process:  Logon
		/// This is the first check to make sure that the combination
		/// of the Initials/Security Code or Email/Password is correct
		/// ********************************************************************
		/// </summary>
		private void Logon()
		{
			// Start with the assumption that the user wants to go ahead.
			CurrentStatus = LogonStatus.Ok;

			// Both start as the typed username. strorgLoginid is used only for the LastAuthorId
			// write when the password is saved; strLoginid is checked and stored afterwards.
			string strorgLoginid = model.Username;
			string strLoginid = model.Username;

			// The first username seen becomes userSettings.LogonId, which the loaded-settings
			// branch below compares against.
			if (String.IsNullOrEmpty(userSettings.LogonId))
			{
				userSettings.LogonId = strLoginid;
			}

			double dLoginId = 0;

			string strSecuritycode = model.Password ?? string.Empty;

            // Pads on the left and keeps the rightmost six characters, so "42" gives "000042" and
            // "1234567" gives "234567". The result names the per-user subkey that holds
            // LockOutMinutes.
            string loginIdStr = Strings.Right("000000" + strLoginid, 6);
            string logonAttemptsKeyName = @"SOFTWARE\DrabeTia\Users\" + loginIdStr;

			// Default lockout time.
			int lngLockOutTime = 5;
            
			// The 5-minute default stays in force only when that per-user subkey does not exist.
			if (Registry.CurrentUser.OpenSubKey(logonAttemptsKeyName, false) != null)
			{
				lngLockOutTime = modGeneralFunctions.GetRegistryValueInt("LockOutMinutes", logonAttemptsKeyName);
			}

			DateTime timeOfLockOut;
			// If parsing fails, timeOfLockOut stays DateTime.MinValue, which makes the elapsed
			// time huge, so any lockout counts as expired.
			DateTime.TryParse(
				modGeneralFunctions.GetRegistryValue("TimeOfLockOut", @"SOFTWARE\DrabeTia\Users\"),
				out timeOfLockOut);
		
			// -- Fetch the failed logon attempts --
			failedLoginAttempts = modGeneralFunctions.GetRegistryValueInt("FailedLoginAttempts", @"SOFTWARE\DrabeTia\Users\");

			if (failedLoginAttempts == maxLoginAttempts)
			{
				// Duration() makes the span absolute. For example, a lockout stored 3 minutes ago
				// with a 5-minute window gives 3 < 5, so the user stays locked out.
				TimeSpan duration = (DateTime.Now - timeOfLockOut).Duration();

				if (duration.TotalMinutes < lngLockOutTime)
				{
					MessageBox.Show(
						owner, 
						DrabeTia.Client.Resources.LangStrings.UserLockedOut, 
						DrabeTia.Client.Resources.LangStrings.ClientProductName, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);

					CurrentStatus = LogonStatus.LockedOut;

					return;
				}
			}
			
			// Reset the lockout mechanism if the user attepts to logon after the lockout time.
			if (failedLoginAttempts == maxLoginAttempts) 
			{
				// Once the window has passed, this clears the registry count and time. The
				// in-memory failedLoginAttempts keeps its loaded value for the rest of this call.
				TimeSpan duration = (DateTime.Now - timeOfLockOut).Duration();
				if (duration.TotalMinutes > lngLockOutTime)
				{
					ResetLockoutMechanism();
				}
			}

			// A username that does not parse as a number, such as an email address, takes the
			// email/password form: the security code becomes "username,password" before
			// LoadSettings sees it. NumberStyles.Number accepts group separators, so "1,234"
			// counts as numeric. Numeric IDs longer than six characters are rejected with a
			// resource message and are not counted as a failed attempt.
			if (!double.TryParse(strLoginid, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out dLoginId))
			{
				// ----appendphoneno----
				strSecuritycode = strLoginid + "," + strSecuritycode;
			}
			else if ((strLoginid.Length > 6))
			{
				ShowMessageBox(186);
				return;
			}

			/// 1. ******************** WORK ONLINE ********************
			if (userSettings.SettingsLoaded && userSettings.UserId != 0) 
			{
                // The comparison uses the raw model.Password, not the comma-joined value. A
                // mismatch counts as a failed attempt.
                if (strLoginid != userSettings.LogonId || model.Password != userSettings.SecurityCode) 
				{
					ShowMessageBox(1810);
					UpdateLockoutMechanism("Drabetia Author");
					return;
				}
				// This success path returns early, so the last-login registry values below are not
				// rewritten.
				ResetLockoutMechanism();
				return;
			}
            else
            {
                /// 2. ******************** WORK OFFLINE ********************
                if (model.WorkOffline) 
		        {
			        // Conversion.Val yields 0 for a non-numeric login such as an email address.
			        // The third LoadSettings argument is false here and true in the validation
			        // branch.
			        if (userSettings.LoadSettings(modGeneralFunctions.GetSafeInteger(Conversion.Val(strLoginid)), ref strSecuritycode, false)) 
			        {
                        ResetLockoutMechanism();
			        }
			        else 
			        {
                        UpdateLockoutMechanism("Drabetia Author");
                        return;
			        }
		        }
                /// 3. ******************** VALIDATE USER ********************
                else 
                {
			        // strSecuritycode is passed by ref, so LoadSettings can replace it, and the
			        // shutdown-code check below reads the returned value.
			        if (!userSettings.LoadSettings(modGeneralFunctions.GetSafeInteger(Conversion.Val(strLoginid)), ref strSecuritycode, true))
			        {

				        // A special covert code "ADMIN_SAYS_SHUTDOWN_NOW" is used to
				        // shutdown the application via the Splash Screen as opposed to
				        // setting the flag User Cancelled here which will not close the
				        // application.
				        if (strSecuritycode != "ADMIN_SAYS_SHUTDOWN_NOW")
				        {
					        // Show the Logon form again.
					        this.Run();
					        // A failed validation reopens the form without touching the lockout
					        // counter; the nested Run and its Logon decide CurrentStatus.
					        return;
				        }
				        // Need to exit the application.
				        else
				        {
					        CurrentStatus = LogonStatus.Cancel;
					        return;
				        }
			        }
		        }
            }
			
			// Reached only after the offline or validation path succeeds.
			if (!userSettings.MustTypeSecurity) 
			{
				if (model.SavePassword) 
				{
					modGeneralFunctions.WriteRegistryValue(strorgLoginid, "LastAuthorId", @"SOFTWARE\DrabeTia\General", true);
                    if (userSettings.AllowedOfflineAccess)
				    {
                        // The EncryptPassword overload depends on AllowedOfflineAccess.
                        // InvisibleLogon reads this value back through DecryptPassword.
                        string encryptedPassword = Encryption.EncryptPassword(model.Password, "1");
                        modGeneralFunctions.WriteRegistryValue(encryptedPassword, "LastAuthorCode", @"SOFTWARE\DrabeTia\General", true);
				    }
				    else
				    {
                        string encryptedPassword = Encryption.EncryptPassword(model.Password);
                        modGeneralFunctions.WriteRegistryValue(encryptedPassword, "LastAuthorCode", @"SOFTWARE\DrabeTia\General", true);
				    }
					modGeneralFunctions.WriteRegistryValue("True", "AuthorSavePassword", @"SOFTWARE\DrabeTia\General", true);
				}
				else 
				{
					modGeneralFunctions.WriteRegistryValue("False", "AuthorSavePassword", @"SOFTWARE\DrabeTia\General", true);
				}
			}
			else
			{
				// When MustTypeSecurity is set, the saved flag is written as false whatever
				// SavePassword says.
				modGeneralFunctions.WriteRegistryValue("False", "AuthorSavePassword", @"SOFTWARE\DrabeTia\General", true);
			}
			// Email logins (those containing '@') and ID logins go into separate values, and the
			// other value is blanked. InvisibleLogon reads LastAuthorId first and falls back to
			// LastAuthorEmailId.
			if (strLoginid.IndexOf('@') >= 0)
			{
				modGeneralFunctions.WriteRegistryValue(strLoginid, "LastAuthorEmailId", @"SOFTWARE\DrabeTia\General", true);
				modGeneralFunctions.WriteRegistryValue("", "LastAuthorId", @"SOFTWARE\DrabeTia\General", true);
			}
			else
			{
				modGeneralFunctions.WriteRegistryValue("", "LastAuthorEmailId", @"SOFTWARE\DrabeTia\General", true);
				modGeneralFunctions.WriteRegistryValue(strLoginid, "LastAuthorId", @"SOFTWARE\DrabeTia\General", true);
			}
		}
		
		/// <summary>
		/// ********************************************************************
		/// Process:  UpdateLockoutMechanism
		/// Updates the lockout mechanism for failed logon attempts.
		/// ********************************************************************
		/// </summary>
		private void UpdateLockoutMechanism(string productName = "")
		{
			// Below 3 failures, the count goes up by one (a loaded 1 writes 2), the current time
			// is stored and the user may retry. At 3 or more, only the time is refreshed, which
			// restarts the lockout window Logon checks, and the status becomes LockedOut.
			if (failedLoginAttempts < 3)
			{
				// Increment failed logon attempts.
                modGeneralFunctions.WriteRegistryValue(Convert.ToString(failedLoginAttempts + 1), "FailedLoginAttempts", @"SOFTWARE\DrabeTia\Users\", true);

				// Save current time so that after the lock out expiration, any logon should succeed.
                modGeneralFunctions.WriteRegistryValue(DateTime.Now, "TimeOfLockOut", @"SOFTWARE\DrabeTia\Users\", true);
				// Yes re-enters Run, whose own Logon call sets the final CurrentStatus; No reports
				// Cancel.
				if (MessageBox.Show(owner, 
					DrabeTia.Client.Resources.LangStrings.AuthenticationFailedRetry, 
                    productName == "" ? DrabeTia.Client.Resources.LangStrings.ClientProductName : productName, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					// The user chose yes, so show the logon form again
					Run();
					return;
				}
				else
				{
					CurrentStatus = LogonStatus.Cancel;
					return;
				}
			}
			else
			{
				modGeneralFunctions.WriteRegistryValue(DateAndTime.Now, "TimeOfLockOut", @"SOFTWARE\DrabeTia\Users\", true);
				MessageBox.Show(owner, 
					DrabeTia.Client.Resources.LangStrings.OfflineModeLockoutMessage, 
                    productName == "" ? DrabeTia.Client.Resources.LangStrings.ClientProductName : productName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
					CurrentStatus = LogonStatus.LockedOut;
			}
		}
		
		/// <summary>
		/// ********************************************************************
		/// Process:  ResetLockoutMechanism
		/// Resets the lockout mechanism for failed logon attempts.
		/// ********************************************************************
		/// </summary>
		private void ResetLockoutMechanism()
		{
            // Clears both the count and the stored time under the same key that Logon and
            // UpdateLockoutMechanism read.
            modGeneralFunctions.WriteRegistryValue(Convert.ToString(0), "FailedLoginAttempts", @"SOFTWARE\DrabeTia\Users\", true);
			modGeneralFunctions.WriteRegistryValue(Convert.ToString(0), "TimeOfLockOut", @"SOFTWARE\DrabeTia\Users\", true);
		}

		/// <summary>
		/// ********************************************************************
		/// Process:  InvisibleLogon
		/// This is called from the Author when the UI is turned off.  It is only
		/// called the first time the Author runs after a boot up (and there are
		/// saved initials and security code).  The Logon UI will be called after
		/// the first time via a stub.  This UI only passes a Shutdown variable
		/// saying to shutdown if it can't logon (network down).
		/// ********************************************************************
		/// </summary>
		internal void InvisibleLogon()
		{
			bool blnPasswordSaved = false;
			// Eleven slots: strInputs holds up to ten comma-separated fields, and lngIndexes holds
			// 1-based comma positions, with slot 0 standing for a position just before the string.
			string[] strInputs = UpgradeHelpers.VB6.Utils.ArraysHelper.InitializeArray<string>(11);
			int[] lngIndexes = new int[11];
			int i = 0;
			string key = "";
			string strEncCode = "";

			strInputs = UpgradeHelpers.VB6.Utils.ArraysHelper.InitializeArray<string>(11);
			lngIndexes = new int[11];

			if (userSettings.SettingsLoaded)
			{
				// Usersettings is shared amongst components, therefore...
				// force it to reacquire the settings so the UI (Logon Form)
				// will reacquire the last initials/Security code
				userSettings.ResetLogon = true;
			}

			// -- Check if the AuthorSavePassword is true --
			blnPasswordSaved = modGeneralFunctions.GetRegistryValueBoolean("AuthorSavePassword", @"SOFTWARE\DrabeTia\General");
			
			// Saved values are used only when settings were not already loaded.
			if (blnPasswordSaved && !userSettings.SettingsLoaded)
			{
				// -- Put the last author Id and Security code in the logon form --
				model.SavePassword = true;
				model.Username = modGeneralFunctions.GetRegistryValue("LastAuthorId", @"SOFTWARE\DrabeTia\General");
				if (string.IsNullOrEmpty(model.Username))
				{
					model.Username = modGeneralFunctions.GetRegistryValue("LastAuthorEmailId", @"SOFTWARE\DrabeTia\General");
				}
				strEncCode = modGeneralFunctions.GetRegistryValue("LastAuthorCode", @"SOFTWARE\DrabeTia\General");
				model.Password = Encryption.DecryptPassword(strEncCode, ref key);
			}

			// Arguments after the executable are joined with single spaces, so "12," and "code"
			// passed separately become "12, code".
			string logonCmdStr = Environment.GetCommandLineArgs()
				.Skip(1)
				.Aggregate(string.Empty, (current, arg) => current + " " + arg).Trim();

			// Only the exact text "Autologoff" clears the credentials, and it returns without
			// attempting a logon.
			if (logonCmdStr == "Autologoff")
			{ //If this is part of a logoff, set the username and password to empty.
				model.Username = string.Empty;
				model.Password = string.Empty;
				return;
			}
			else if (logonCmdStr.Length > 0)
			{
				lngIndexes[0] = 0;
				// Splits on commas. For "12,abc,1", the commas sit at 3 and 7, so i=0 takes
				// Mid(1,2)="12" and i=1 takes Mid(4,3)="abc". At i=2, InStr from 8 returns 0, so
				// the rest, Mid(8,1)="1", is taken and the loop stops with i=2.
				for (i = 0;i <= 9; ++i)
				{
					//appendphoneno-----
					lngIndexes[i + 1] = Strings.InStr(lngIndexes[i] + 1, logonCmdStr, ",", Microsoft.VisualBasic.CompareMethod.Binary);
					if (lngIndexes[i + 1] == 0)
					{
						strInputs[i] = Strings.Mid(logonCmdStr, lngIndexes[i] + 1, logonCmdStr.Length - lngIndexes[i]).Trim();
						break;
					}
					else
					{
						strInputs[i] = Strings.Mid(logonCmdStr, lngIndexes[i] + 1, lngIndexes[i + 1] - lngIndexes[i] - 1).Trim();
					}
				}
				// i stays 0 only when there is no comma, in which case the whole text becomes the
				// username with an empty password.
				if (i > 0)
				{
					//----appendphone
					for (int j = 0; j <= i; j++)
					{
						// Only fields 0 to 2 are used (username, password and a retry count);
						// fields 3 to 10 are ignored.
						switch(j)
						{
							case 3 :
							case 4 :
							case 5 :
							case 6 :
							case 7 :
							case 8 :
							case 9 :
							case 10 : 
						
								break;
							case 0 :
								model.Username = strInputs[j];
								break;
							case 1 :
								model.Password = strInputs[j];
								break;
							case 2 :
								if (strInputs[j] != "")
								{
									// Convert.ToInt32 throws on a non-numeric third field. A retry
									// count above 2, for example 3, sets Abort and returns without
									// any logon attempt.
									model.LogonRetries = Convert.ToInt32(strInputs[j]);
									if (model.LogonRetries > 2)
									{
										model.DialogResult = Drabetia.Dictation.Core.Views.DialogResult.Abort;
										return;
									}
								}
								break;
						}
					}
				}
				else
				{
					//-----append-phone----
					model.Username = logonCmdStr.Trim();
					model.Password = "";
				}

				// Logs on without showing the form. On failure, the retry paths in Logon and
				// UpdateLockoutMechanism can still open it through Run.
				this.Logon();
			}
		}

		/// <summary>
		/// ********************************************************************
		/// Process:  showLockoutMessage
		/// ********************************************************************
		/// </summary>
		private void ShowLockoutMessage(int lngRemainingLockoutTime)
		{
			// The text is two resource strings placed around the given number and joined by
			// spaces.
			MessageBox.Show(
				owner, 
				resources.GetResourceString(3656) + " " + lngRemainingLockoutTime.ToString() + " " + resources.GetResourceString(3657), 
				resources.GetResourceString(102), 
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// ********************************************************************
		/// Process:  showMessageBox
		/// ********************************************************************
		/// </summary>
		private void ShowMessageBox(int messageResourceId)
		{
			// Uses the same caption resource as ShowLockoutMessage, with only the message text
			// varying.
			MessageBox.Show(
				owner, 
				resources.GetResourceString(messageResourceId), 
				resources.GetResourceString(102), 
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// ********************************************************************
		/// Function: toLong
		/// ********************************************************************
		/// </summary>
		private int ToLong(string num)
		{
			// Returns -1 for any input Convert.ToInt32 rejects, such as "abc" or a value outside
			// the int range. A null string gives 0.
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
