/*
 * Stores and looks up document templates keyed by facility, author, department and job type.
 * Manage works over lists of these keys, and the template path can be set directly or configured
 * with a skin.
 */
using System;
using System.Collections.Generic;

namespace DrabeTia.Client.TemplateManager
{
    public interface ITemplateManager
    {
        string Name { get; }
        bool IsConfigured { get; }

        void Dispose();
        bool AddTemplate(String Filename, string Facility, string Author,
            string Department, string Jobtype);
        bool RemoveTemplate(string Facility, string Author, string Department, string Jobtype);
        /// <summary>
        /// Lookup takes the same four keys that AddTemplate and RemoveTemplate use.
        /// </summary>
        string GetTemplate(string Facility, string Author, string Department, string Jobtype);
        void Manage(string Facility, IList<string> Authors, IList<string> Departments,
            IList<string> Jobtypes, string SkinName);
        bool SetTemplatePath(string TemplatePath);
        bool ConfigureTemplatePath(string SkinName);
    }
}
