using Microsoft.Win32;
namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// This class is a helper class for reading the windows registry.
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// Enum barring root keys.
        /// </summary>
        public enum RootRegistryKey
        {
            ClassesRoot,
            CurrentConfig,
            CurrentUser,
            /// <summary>
            /// This maps to HKEY_PERFORMANCE_DATA, not HKEY_DYN_DATA.
            /// </summary>
            DynamicData,
            LocalMachine
        }

        /// <summary>
        /// Tries to set a registry string value.
        /// </summary>
        /// <param name="rootKey">Registry root key.</param>
        /// <param name="subkey">The subkey (section) to read the attribute from</param>
        /// <param name="attribute">The attribute to read the value of</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>True if the value was retrived, otherwise false.</returns>
        public static bool TrySetStringValue(RegistryHelper.RootRegistryKey rootKey, string subkey, string attribute, string value)
        {
            bool result = false;

            try
            {
                // Any exception, including lack of access, is reported only as false.
                RegistryHelper helper = new RegistryHelper(rootKey);
                helper.SetRegistryValue(subkey, attribute, value);
                result = true;
            }
            catch 
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Tries to get a registry string value.
        /// </summary>
        /// <param name="rootKey">Registry root key.</param>
        /// <param name="subkey">The subkey (section) to read the attribute from</param>
        /// <param name="attribute">The attribute to read the value of</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>True if the value was retrived, otherwise false.</returns>
        public static bool TryGetStringValue(RegistryHelper.RootRegistryKey rootKey, string subkey, string attribute, out string value)
        {
            value = null;
            bool result = false;

            try
            {
                RegistryHelper helper = new RegistryHelper(rootKey);
                value = helper.GetRegistryValue(subkey, attribute);
                // True is returned even when the subkey or value is missing; in that case value is
                // null.
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        private RegistryKey key;

        /// <summary>
        /// This is the constructor of the RegistryHelper class.
        /// </summary>
        /// <param name="key">The root key to read the registry from.</param>
        public RegistryHelper(RegistryHelper.RootRegistryKey key)
        {
            // The root is fixed at construction; every later read and write uses it.
            this.key = GetRegistryKey(key);
        }

        /// <summary>
        /// This method reads the value of a registry attribute within a subkey, given a pair of strings representing those two values.
        /// </summary>
        /// <param name="subkey">The subkey (section) to read the attribute from</param>
        /// <param name="attribute">The attribute to read the value of</param>
        /// <returns>The value of the attribute as a string</returns>
        public string GetRegistryValue(string subkey, string attribute)
        {
            string val = null;

            //opens a reference to the subkey section of the registry to access its values
            RegistryKey sk = this.key.OpenSubKey(subkey);

            // checks null in case the subkey doesn't exist
            if (sk != null)
            {
                // note that the Value method overloading would be simpler to use, but is 
                // not supported in the .net 2.0 compact framework - which doesn't support all methods in full framework!
                object objVal = sk.GetValue(attribute);

                // checks null in case the attribute (within the subkey) isn't there
                if (objVal != null)
                {
                    //convert the result to a string, so it can be returned from this method
                    val = objVal.ToString();

                    // The subkey is closed only when the value exists; otherwise the handle is
                    // left for the finalizer.
                    sk.Close();
                }
            }

            return val;
        }

        /// <summary>
        /// This method sets the value of a registry attribute within a subkey; if the attribute and subkey don't exist, they are created.
        /// </summary>
        /// <param name="subkey">The subkey to set the attribute in.</param>
        /// <param name="attribute">The attribute to set</param>
        /// <param name="attributeValue">The value of the attribute</param>
        public void SetRegistryValue(string subkey, string attribute, string attributeValue)
        {
            // this method will create a new subkey if it doesn't exist, and return it if it does.
            RegistryKey sk = this.key.CreateSubKey(subkey);

            //performs a null check, because if the subkey cannot be created, the createsubkey method returns null as per .net doc
            if (sk != null)
            {
                //by default, an empty string is used in case the value passed in to this method happens to be null
                object attributeVal = string.Empty;

                // if the incoming attribute value isn't null, trim it and use it
                if (attributeValue != null)
                {
                    // The value is stored trimmed, and null is stored as an empty string, so a
                    // read never gives back null for it.
                    attributeVal = attributeValue.Trim();
                }

                // add the value to the subkey. if the attribute doesn't currently exist it will be added; if the attribute
                // currently exists, it will be overwritten. 
                sk.SetValue(attribute, attributeVal);
                // CreateSubKey opens the key writable, so writes here need write access to the
                // root, for example admin rights under LocalMachine.
                sk.Close();
            }
        }

        /// <summary>
        /// This is a helper method to convert the incoming registry key, must be LocalMachine for the purposes of DAD,
        /// into a .Net equivalent.
        /// ClassesRoot	HKEY_CLASSES_ROOT
        /// CurrentConfig HKEY_CURRENT_CONFIG
        /// CurrentUser	HKEY_CURRENT_USER
        /// DynData	HKEY_DYN_DATA
        /// LocalMachine HKEY_LOCAL_MACHINE
        /// PerformanceData HKEY_PERFORMANCE_DATA
        /// Users HKEY_USERS
        /// </summary>
        /// <param name="key">The registry key- must be LocalMachine for the purposes of DAD</param>
        /// <returns>The registry key</returns>
        private RegistryKey GetRegistryKey(RegistryHelper.RootRegistryKey key)
        {
            RegistryKey regKey = Registry.LocalMachine;

            switch (key)
            {
                case RegistryHelper.RootRegistryKey.ClassesRoot:
                    regKey = Registry.ClassesRoot;
                    break;
                case RegistryHelper.RootRegistryKey.CurrentConfig:
                    regKey = Registry.CurrentConfig;
                    break;
                case RegistryHelper.RootRegistryKey.CurrentUser:
                    regKey = Registry.CurrentUser;
                    break;
                case RegistryHelper.RootRegistryKey.DynamicData:
                    regKey = Registry.PerformanceData;
                    break;
                //Local machine is also the default
                case RegistryHelper.RootRegistryKey.LocalMachine:
                // Values outside the enum fall through to LocalMachine.
                default:
                    regKey = Registry.LocalMachine;
                    break;
            }

            return regKey;
        }

    }
}
