using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// Class used to obtain information about an installed product.
    /// </summary>
    public class InstalledProduct
    {
        #region DLLImports

        /// <summary>
        /// DLLImport for retrieving related products.
        /// </summary>
        /// <param name="lpUpgradeCode">Upgrade code of product.</param>
        /// <param name="dwReserved">Reserved, must be zero.</param>
        /// <param name="iProductIndex">Index of the product.</param>
        /// <param name="lpProductBuf">String buffer for product code.</param>
        /// <returns>
        /// If iProductIndex is within bounds, returns zero.  Non-zero error
        /// codes include:
        ///     ERROR_INVALID_PARAMETER - lpszUpgradeCode was NULL, or
        ///         ++iProductIndex exceeded dwIndexCount provided
        ///     ERROR_OUTOFMEMORY – Out of memory.
        ///     ERROR_BAD_CONFIGURATION – Bad upgrade code configuration data.
        ///     ERROR_NO_MORE_ITEMS – iProductIndex exceeded available products.
        /// </returns>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt32 MsiEnumRelatedProducts(string lpUpgradeCode,
            UInt32 dwReserved, UInt32 lProductIndex, StringBuilder lpProductBuf);

        #endregion

        /// <summary>
        /// This is the 64-bit view on a 64-bit process, so products that only register under the
        /// 32-bit redirected view are missed.
        /// </summary>
        private static readonly string UinstallRegistryKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        private static readonly string DisplayVersionRegistryKeyValueName = "DisplayVersion";
        private static readonly string PublisherRegistryKeyValueName = "Publisher";
        private static readonly string DisplayNameRegistryKeyValueName = "DisplayName";

        #region Properties

        /// <summary>
        /// Gets or sets the registry key where uninstallation information can be found.
        /// </summary>
        public string UninstallRegistryKey { get; set; }

        /// <summary>
        /// Gets or sets the upgrade code of the installed product.
        /// </summary>
        public string UpgradeCode { get; set; }

        /// <summary>
        /// Gets or sets the product code of the installed product.
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the installed product.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the package version of the installed product.
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets the company that publishes this product.
        /// </summary>
        public string Company { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the latest version of a product that is installed on the system.
        /// </summary>
        /// <param name="upgradeCode">Identifier that is shared among versions of a product.</param>
        public static InstalledProduct GetLatestInstalledProduct(string upgradeCode)
        {
            //This is for use on XP where WMI does not contain data about products!
            InstalledProduct result = null;
            //Use a string list to keep track of versions, and we will use the InstalledProduct.ProductVersion string as a key for
            //an innstalled product helper class. Once we've got the latest version number, we can match it against the key and
            //return the InstalledProduct class.
            List<string> productVersions = new List<string>();
            // Keyed by version string, so a later related product with the same DisplayVersion
            // replaces the earlier entry.
            Dictionary<string, InstalledProduct> products = new Dictionary<string, InstalledProduct>();
            // Throws FormatException if upgradeCode is not a GUID; the API below needs it in
            // braced "B" form.
            Guid guid = new Guid(upgradeCode);
            string productCode = string.Empty;
            // 39 characters hold a braced GUID (38) plus the terminator, which
            // MsiEnumRelatedProducts requires.
            StringBuilder product = new StringBuilder(39);

            UInt32 productIndex = 0;
            // The index is incremented after each call and enumeration stops at the first non-zero
            // return, normally ERROR_NO_MORE_ITEMS.
            while (MsiEnumRelatedProducts(guid.ToString("B"), 0, productIndex++, product) == 0)
            {
                string productCodeString = product.ToString();
                //Get the uninstall key for this particular version
                string uninstallKey = string.Format("{0}\\{1}", UinstallRegistryKeyPath, productCodeString);

                // Products with no uninstall key, or no DisplayVersion, are skipped and never
                // picked as the latest.
                RegistryKey uninstallRegKey = Registry.LocalMachine.OpenSubKey(uninstallKey);

                if (uninstallRegKey != null)
                {
                    object o = uninstallRegKey.GetValue(DisplayVersionRegistryKeyValueName);

                    if (o != null)
                    {
                        string version = o.ToString();
                        //Add the version to key list, so we can find the latest value in the collection
                        productVersions.Add(o.ToString());

                        //Get some extra information, which may be null
                        InstalledProduct info = new InstalledProduct();
                        info.UpgradeCode = guid.ToString("D");
                        info.ProductCode = product.ToString();
                        info.ProductVersion = version;
                        info.UninstallRegistryKey = uninstallKey;

                        o = uninstallRegKey.GetValue(PublisherRegistryKeyValueName);
                        if (o != null) info.Company = o.ToString();

                        o = uninstallRegKey.GetValue(DisplayNameRegistryKeyValueName);
                        if (o != null) info.ProductName = o.ToString();

                        products[version] = info;
                    }
                }
            }

            if (productVersions.Count > 0)
            {
                string[] keys = productVersions.ToArray();
                // A logical compare puts "10.0.1" after "9.5.0", which a plain ordinal sort would
                // not.
                StringLogicalComparer stringComparer = new StringLogicalComparer();
                //Sort the keys...ascending
                Array.Sort(keys, stringComparer);
                //Get the last item in the array
                if (keys.Length > 0)
                {
                    string key = keys[keys.Length - 1];
                    //Retrieve the InstalledProduct class against the version key
                    products.TryGetValue(key, out result);
                }
            }

            // Null if no related product with a readable version was found.
            return result;
        }

        #endregion
    }
}
