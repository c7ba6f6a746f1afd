/*
 * Looks up strings from the project's resource manager, either by name or by a numeric id,
 * optionally fills in format parameters, and turns the literal text \r\n into real line breaks.
 * LoadLanguage sets the culture used by the static resource class, so lookups made after it return
 * strings for that language.
 */
using System.Globalization;
using Drabetia.Dictation.Core.Services.Virtualization;

namespace DrabeTia.Client.Resources
{
    public class wsclsResource
	{
		#region Properties

		// To return a string resource.
		internal string GetString(int resourceIdentifier)
		{
			// Numeric ids become names by prefix, so 42 looks up "str42".
			return Properties.Resources.ResourceManager.GetString("str" + resourceIdentifier);
		}
		internal string GetString(string resourceIdentifier)
		{
			return Properties.Resources.ResourceManager.GetString(resourceIdentifier);
		}

		// Return a string resource without any parameters.
		public string GetResourceString(string resourceIdentifier)
		{
			return Properties.Resources.ResourceManager.GetString(resourceIdentifier);
		}


		public string GetResourceString(string resourceIdentifier, params object[] parameters)
		{
			var resourceString = GetString(resourceIdentifier);
			// A missing string or no parameters returns the raw resource, so in that case the
			// escaped line breaks are not converted.
			if (string.IsNullOrEmpty(resourceString) || parameters == null || parameters.Length == 0) return resourceString;

			// string.Format throws a FormatException if a placeholder index is beyond the supplied
			// parameters.
			string fullString = string.Format(resourceString, parameters);
            // This replacement runs after formatting, so a parameter value containing the literal
            // \r\n text is converted too.
            fullString = fullString.Replace("\\r\\n", "\r\n");
			return fullString;
		}
		
		// Return a string resource with any parameters.
		public string GetResourceString(int resourceIdentifier,
										params object[] parameters)
		{
			var resourceString = GetString(resourceIdentifier);
			if (string.IsNullOrEmpty(resourceString) || parameters == null || parameters.Length == 0) return resourceString;
			string fullString = string.Format(resourceString, parameters);
			fullString = fullString.Replace("\\r\\n", "\r\n");
			return fullString;
		}
		

		// Return a string resource without any parameters.
		public string GetResourceString(int resourceIdentifier)
		{
			string fullString = GetString(resourceIdentifier);
            // Unlike the overloads that take parameters, a missing id gives an empty string rather
            // than null.
            if (string.IsNullOrEmpty(fullString)) return string.Empty;

            string tt = fullString.ToString();
			fullString = tt.Replace("\\r\\n", "\r\n");
			return fullString;
		}

		#endregion

		/// <summary>
		/// Always returns true, because failures fall back first to the helper and then to English.
		/// </summary>
		public bool LoadLanguage(string strLanguage)
		{
			try
			{
				Logger.Debug("wsclsResource.LoadLanguage strLanguage=" + strLanguage);
				// An unknown culture name throws here, which sends control to the helper.
				Properties.Resources.Culture = CultureInfo.GetCultureInfo(strLanguage);
				Logger.Debug("wsclsResource.LoadLanguage CultureInfo lang=" + Properties.Resources.Culture.TwoLetterISOLanguageName);
			}
			catch
			{
				try
				{
					Logger.Debug("wsclsResource.LoadLanguage failed so try CultureInfoHelper");
					Properties.Resources.Culture = Drabetia.Dictation.Core.Globalization.CultureInfoHelper.GetCultureInfo(strLanguage);
					Logger.Debug("wsclsResource.LoadLanguage CultureInfoHelper lang=" + Properties.Resources.Culture.TwoLetterISOLanguageName);

				}
				catch
				{
					Logger.Debug("wsclsResource.LoadLanguage all failed so default to English");
					// If this lookup also throws, the exception leaves the method.
					Properties.Resources.Culture = Drabetia.Dictation.Core.Globalization.CultureInfoHelper.GetCultureInfo("English");
					Logger.Debug("wsclsResource.LoadLanguage default lang=" + Properties.Resources.Culture.TwoLetterISOLanguageName);

				}
			}
            return true;
		}
	}
}
