using Microsoft.Win32;

namespace Drabetia.Dictation.Core.Services.Registry
{
    /// <summary>
    /// Reads and writes values under a key path of one registry hive: the current user's (the
    /// default) or the machine's.
    /// </summary>
    public class RegistryService
    {
        private RegistryKey hive = Microsoft.Win32.Registry.CurrentUser;

        public void SetCurrentUser()
        {
            hive = Microsoft.Win32.Registry.CurrentUser;
        }

        public void SetLocalMachine()
        {
            hive = Microsoft.Win32.Registry.LocalMachine;
        }

        /// <summary>The value, or null when the key or the value is not there.</summary>
        public object GetRegistryValue(string valueName, string keyPath)
        {
            using (var key = hive.OpenSubKey(keyPath))
            {
                return key == null ? null : key.GetValue(valueName);
            }
        }

        /// <summary>Writes the value, creating the key; an existing value is kept unless overwrite.</summary>
        public void WriteRegistryValue(object value, string valueName, string keyPath, bool overwrite)
        {
            using (var key = hive.CreateSubKey(keyPath))
            {
                if (overwrite || key.GetValue(valueName) == null)
                {
                    key.SetValue(valueName, value);
                }
            }
        }
    }
}
