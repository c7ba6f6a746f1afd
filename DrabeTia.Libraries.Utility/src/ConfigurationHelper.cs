using System;
using System.Configuration;
using System.Text.RegularExpressions;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// The Configuration class is used to manage system configuration settings. Settings are sought
    /// in the application configuration file (e.g. DAD.exe.config).
    /// </summary>
    public class ConfigurationHelper
    {
        #region Constructor ////////////////////////////////////////////////////////////

        /// <summary>
        /// Private constructor so this class can't be instantiated.
        /// </summary>
        private ConfigurationHelper() { }

        #endregion

        #region Public methods /////////////////////////////////////////////////////////

        /// <summary>
        /// This method replaces all environment variables within the passed in configuration path
        /// with their actual values. I.e. it expands variables like %ProgramFiles% with their actual
        /// values on the executing machine and returns the result.
        /// </summary>
        /// <param name="path">The path to expand.</param>
        /// <returns>The expanded path as an absolute path.</returns>
        public static string ExpandPathVariables(string path)
        {
            // Environment variables are expanded first, so any %Name% left over that matches no
            // variable can still be tried as a special folder name.
            string returnValue = Environment.ExpandEnvironmentVariables(path);

            returnValue = ConfigurationHelper.ExpandSpecialFolders(returnValue);

            return returnValue;
        }

        /// <summary>
        /// This method replaces all .net Environment.SpecialFolders within the passed in configuration path
        /// with their actual values. I.e. it expands variables like %ApplicationData% with their actual
        /// values on the executing machine and returns the result.
        /// </summary>
        /// <param name="path">The path to expand.</param>
        /// <returns>The expanded path as an absolute path.</returns>
        public static string ExpandSpecialFolders(string path)
        {
            // Only purely alphabetic tokens are matched, so a token such as %Program Files% or one
            // holding digits is left as it is.
            Regex re = new Regex("%([a-zA-Z]+)%");

            MatchCollection matches = re.Matches(path);

            foreach (Match match in matches)
            {
                string replacement = string.Empty;

                // Enum.Parse throws ArgumentException for a name that is not a SpecialFolder; such
                // a token stays in the path unchanged.
                try
                {
                    // The parse ignores case, so %applicationdata% and %ApplicationData% both
                    // resolve to the same folder.
                    Environment.SpecialFolder specialFolder =
                        (Environment.SpecialFolder)Enum.Parse(typeof (Environment.SpecialFolder),
                                                              match.Groups[1].Value, true);

                    replacement = Environment.GetFolderPath(specialFolder);

                    // Replace swaps every occurrence of the token, so a repeated match later in
                    // the loop finds nothing left to change.
                    path = path.Replace(match.Value, replacement);
                }
                catch (ArgumentException)
                {
                    replacement = match.Value;
                }
            }

            return path;
        }

        /// <summary>
        /// Attempts to retrieve the specified config setting, where the value is a string. 
        /// This method will always return a value; if the applicationSetting parameter (see below)
        /// is null, or cannot be found, then the defaultValue parameter is returned.
        /// </summary>
        /// <param name="settingName">The name of the configuration setting that is being retrieved</param>
        /// <param name="defaultValue">The default value to be returned if the setting cannot be found,
        /// or cannot be retrieved.</param>
        /// <returns>The value of the config setting, if it can be found or retrieved; otherwise it will
        /// return defaultValue passed in.</returns>
        public static string GetConfig(string settingName, string defaultValue)
        {
            // A setting that is present comes back trimmed; a missing one yields the default
            // untrimmed.
            return Converter.ToString(GetConfigHelper(settingName), defaultValue);
        }

        /// <summary>
        /// Attempts to retrieve the specified config setting of a numeric type. 
        /// This method will always return a value; if the applicationSetting parameter (see below)
        /// is null, or cannot be found, then the defaultValue parameter is returned.
        /// </summary>
        /// <param name="settingName">The name of the configuration setting that is being retrieved</param>
        /// <param name="defaultValue">The default value to be returned if the setting cannot be found,
        /// or cannot be retrieved.</param>
        /// <returns>The value of the config setting, if it can be found or retrieved; otherwise it will
        /// return defaultValue passed in.</returns>
        public static double GetConfig(string settingName, double defaultValue)
        {
            // The value is parsed with the culture captured by Converter, so a decimal separator
            // that does not match that culture falls back to the default.
            return Converter.ToDouble(GetConfigHelper(settingName), defaultValue);
        }

        #endregion

        #region private methods ////////////////////////////////////////////////////////

        /// <summary>
        /// This is a helper method which attempts to retrieve a specific config setting from the values
        /// stored in the application's configuration file (e.g. DAD.exe.config). 
        /// </summary>
        /// <param name="settingName">The name of the configuration setting that is being retrieved.</param>
        /// <returns>The config setting, if it can be successfully retrieved; otherwise it will return null.</returns>
        private static object GetConfigHelper(string settingName)
        {
            // Null means either no config file, an empty appSettings section, or no entry with
            // this name; callers cannot tell these apart.
            object configSetting = null;

            //If the configuration file doesn't exist, and the application was started from the command line, 
            //an error will be raised here. It doesn't affect the rest of the application though, 
            //and can therefore be ignored. 
            if (ConfigurationManager.AppSettings != null && ConfigurationManager.AppSettings.Count > 0)
            {
                //If the AppSettings is null, then no configuration file exists that the Configuration manager can read. The setting will therefore be
                //returned as null.
                //If AppSettings isn't null, but the setting is missing then null will also be returned.
                if (ConfigurationManager.AppSettings[settingName] != null)
                {
                    // The value is read a second time rather than reused from the check above;
                    // both reads return the same string.
                    configSetting = ConfigurationManager.AppSettings[settingName];
                }
            }

            return configSetting;
        }

        #endregion
    }
}
