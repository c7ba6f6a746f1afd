/*
 * Reads one value from the Property table of an installer database file. The method checks its
 * arguments first, then opens the database, runs a parameterised select and takes the first value
 * returned. Any failure while opening or querying is logged at debug level and swallowed, so
 * callers get null both for a missing property and for an unreadable file.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// Class used to query system installer (MSI).
    /// </summary>
    public static class MsiQuery
    {
        /// <summary>
        /// Get MSI property table value based on the property name.
        /// </summary>
        /// <param name="msiPath">Full path of the MSI file.</param>
        /// <param name="property">Name of the MSI property.</param>
        /// <returns>Value of the property, or null if property is not found.</returns>
        public static string GetMsiPropertyTableValue(string msiPath, string property)
        {
            if (msiPath == null)
            {
                throw new ArgumentNullException("msiPath");
            }

            if (!File.Exists(msiPath))
            {
                throw new FileNotFoundException("Please provide a valid MSI path.", msiPath);
            }

            // Null is tested before emptiness, so null gives ArgumentNullException and "" gives
            // ArgumentException.
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            if (string.IsNullOrEmpty(property))
            {
                throw new ArgumentException("The 'property' parameter is required.", "property");
            }

            Logger.Debug("msiPath = {0}, property = {1}", msiPath, property);

            string result = null;

            Database service = null;
            try
            {
                service = new Database(msiPath);
               
                string selectStatmeent =
                    "select Property.Value from Property where Property.Property = ?";

                Logger.Debug("MSI select statement: {0}", selectStatmeent);

                // The ? placeholder is bound to the property name from the Record, so the name is
                // never spliced into the query text.
                var records = service.ExecuteQuery(selectStatmeent, new Record(property));
                if (records != null && records.Count > 0)
                {
                    // Only the first returned value is used; if no row matches, result stays null.
                    object value = records[0].ToString();

                    result = value.ToString();

                    Logger.Debug("Property: {0}, Value: {1}", property, result);
                }
            }
            catch(Exception ex)
            {
                Logger.Debug(string.Format("Failed to get property: {0} of the MSI: {1}", property, msiPath), ex);
            }
            finally
            {
                if (service != null)
                {
                    // The database is closed here whether the query succeeded or threw.
                    service.Close();
                }
            }

            return result;
        }
    }
}
