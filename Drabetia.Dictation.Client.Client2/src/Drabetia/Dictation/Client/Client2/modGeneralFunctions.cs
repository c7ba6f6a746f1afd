using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// Shared helpers of the client: the user's registry values (under HKEY_CURRENT_USER unless
	/// the name says local machine), safe conversions of recordset and registry values, and the
	/// server address lookup.
	/// </summary>
	public static class modGeneralFunctions
	{
		/// <summary>
		/// Ticks of the 30-second inactivity timers; every key press resets it to 0.
		/// </summary>
		public static int glb_lngTimerLoops = 0;

		#region Registry

		public static string GetRegistryValue(string valueName, string keyName)
		{
			return GetRegistryValue(valueName, keyName, string.Empty);
		}

		/// <summary>
		/// The value as text, or defaultValue when the key or the value is missing.
		/// </summary>
		public static string GetRegistryValue(string valueName, string keyName, string defaultValue)
		{
			return ReadValue(Registry.CurrentUser, valueName, keyName, defaultValue);
		}

		public static int GetRegistryValueInt(string valueName, string keyName)
		{
			return GetSafeInteger(GetRegistryValue(valueName, keyName));
		}

		public static bool GetRegistryValueBoolean(string valueName, string keyName)
		{
			return GetSafeBoolean(GetRegistryValue(valueName, keyName));
		}

		public static string GetLocalMachineRegistryValue(string valueName, string keyName)
		{
			return ReadValue(Registry.LocalMachine, valueName, keyName, string.Empty);
		}

		/// <summary>
		/// Stores the value as text (dates in the current culture, as DateTime.TryParse reads them
		/// back), creating the key when it is missing. objLong is kept for the callers that pass it.
		/// </summary>
		public static void WriteRegistryValue(object value, string valueName, string keyName, bool objLong = false)
		{
			WriteValue(Registry.CurrentUser, value, valueName, keyName);
		}

		public static void WriteLocalMachineRegistryValue(object value, string valueName, string keyName, bool objLong = false)
		{
			try
			{
				WriteValue(Registry.LocalMachine, value, valueName, keyName);
			}
			catch (Exception e)
			{
				// Writing the machine hive needs administrator rights; the value is then not kept.
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Could not write " + keyName + "\\" + valueName + ": " + e.Message);
			}
		}

		private static string ReadValue(RegistryKey hive, string valueName, string keyName, string defaultValue)
		{
			using (RegistryKey key = hive.OpenSubKey(keyName.TrimEnd('\\')))
			{
				object value = key == null ? null : key.GetValue(valueName);
				return value == null ? defaultValue : Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}

		private static void WriteValue(RegistryKey hive, object value, string valueName, string keyName)
		{
			using (RegistryKey key = hive.CreateSubKey(keyName.TrimEnd('\\')))
			{
				key.SetValue(valueName, Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty);
			}
		}

		/// <summary>
		/// Finds the user of the given type (UserType value) whose stored e-mail address matches the
		/// logon name; 0 when there is none.
		/// </summary>
		public static int GetUserId(string userType, string logonName, string securityCode)
		{
			using (RegistryKey users = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DrabeTia\Users"))
			{
				if (users == null)
				{
					return 0;
				}
				foreach (string subKey in users.GetSubKeyNames())
				{
					string keyName = @"SOFTWARE\DrabeTia\Users\" + subKey;
					if (GetRegistryValue("UserType", keyName) == userType
						&& string.Equals(GetRegistryValue("Email", keyName), logonName, StringComparison.OrdinalIgnoreCase))
					{
						return GetSafeInteger(subKey);
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// The machine's folders, server addresses and internet login from the General key (the
		/// user's hive first, then the machine's); false when no server address is set.
		/// </summary>
		public static bool GetGenericRegistryDetails(ref string workingDirectory, ref string userWorkingDirectory, ref string drabeTiaUrl, ref string uploadUrl, ref string internetUserName, ref string internetPassword, int clientType)
		{
			const string general = @"SOFTWARE\DrabeTia\General";
			workingDirectory = GeneralValue("WorkingDirectory");
			userWorkingDirectory = ExpandEnvironmentStringsHelperMethod(GeneralValue("UserWorkingDirectory"));
			GetDrabeTiaURL(out drabeTiaUrl, general);
			uploadUrl = GeneralValue("UploadURL");
			if (uploadUrl == "" && drabeTiaUrl != "")
			{
				uploadUrl = drabeTiaUrl.TrimEnd('/') + "/FileUpload";
			}
			internetUserName = GetRegistryValue("InternetUserName", general).Trim();
			internetPassword = GetRegistryValue("InternetPassword", general).Trim();
			if (internetPassword != "")
			{
				string flag = string.Empty;
				internetPassword = Drabetia.Dictation.Cryptography.Encryption.DecryptPassword(internetPassword, ref flag);
			}
			return drabeTiaUrl != "";
		}

		/// <summary>
		/// The server address for the user: the user's key, then the General key of the user's hive,
		/// then of the machine's. Returns whether a file supplied it, which this client never does.
		/// </summary>
		public static bool GetDrabeTiaURL(out string drabeTiaUrl, string userKeyName)
		{
			drabeTiaUrl = GetRegistryValue("DrabeTiaURL", userKeyName).Trim();
			if (drabeTiaUrl == "")
			{
				drabeTiaUrl = GeneralValue("DrabeTiaURL").Trim();
			}
			return false;
		}

		private static string GeneralValue(string valueName)
		{
			const string general = @"SOFTWARE\DrabeTia\General";
			string value = GetRegistryValue(valueName, general);
			return value != "" ? value : GetLocalMachineRegistryValue(valueName, general);
		}

		#endregion

		#region Safe conversions

		public static string GetSafeString(object value)
		{
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The value as an int (text is read as a number, as VB's Val does); 0 when it is not one.
		/// </summary>
		public static int GetSafeInteger(object value)
		{
			try
			{
				if (value == null || value is DBNull)
				{
					return 0;
				}
				if (value is string)
				{
					return Convert.ToInt32(Conversion.Val((string)value));
				}
				return Convert.ToInt32(value, CultureInfo.CurrentCulture);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// True for a true flag, "True" or a non-zero number ("1", "-1"); false otherwise.
		/// </summary>
		public static bool GetSafeBoolean(object value)
		{
			if (value == null || value is DBNull)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool)value;
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			bool flag;
			if (bool.TryParse(text, out flag))
			{
				return flag;
			}
			return Conversion.Val(text) != 0;
		}

		/// <summary>
		/// The value as a date; VB's zero date (30/12/1899) when it is not one.
		/// </summary>
		public static DateTime GetSafeDate(object value)
		{
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			DateTime date;
			if (DateTime.TryParse(GetSafeString(value), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
			{
				return date;
			}
			return DateTime.FromOADate(0);
		}

		#endregion

		public static void MakeDirs(string path)
		{
			Directory.CreateDirectory(path);
		}

		public static string ExpandEnvironmentStringsHelperMethod(string value)
		{
			return Environment.ExpandEnvironmentVariables(value);
		}

		/// <summary>
		/// Gives each control whose Tag holds a resource number the text of that resource, in the
		/// language loaded last.
		/// </summary>
		public static void LoadLanguageStrings(ref Form form)
		{
			LoadLanguageStrings(form, new DrabeTia.Client.Resources.wsclsResource());
		}

		private static void LoadLanguageStrings(Control control, DrabeTia.Client.Resources.wsclsResource resource)
		{
			int resourceId;
			if (control.Tag != null && int.TryParse(control.Tag.ToString(), out resourceId))
			{
				string text = resource.GetResourceString(resourceId);
				if (text != "")
				{
					control.Text = text;
				}
			}
			foreach (Control child in control.Controls)
			{
				LoadLanguageStrings(child, resource);
			}
		}

		/// <summary>
		/// Tells the user that the server refused a request, with its error number.
		/// </summary>
		public static void ShowWsInetError(IWin32Window owner, int errorCode, DrabeTia.Client.Resources.wsclsResource resource)
		{
			Drabetia.Dictation.Client.Core.Windows.Forms.Helpers.MessageBox.Show(owner, resource.GetResourceString(145) + " " + errorCode, resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
