/*
 * Stores and looks up dictation templates as files in a folder tree under a configured storage
 * location, behind the ITemplateManager add-in contract. Each lookup, add or removal goes through
 * BuildTemplateFilename. It picks the folder Facility\Authors\<author>,
 * Facility\Jobtypes\<jobtype> or Facility\Departments\<department>, creating folders as it goes,
 * and builds a name such as Template_<department>_<jobtype>_<author>. That name is matched as a
 * prefix against files of any extension. The public methods check the shared isDisposed flag and
 * catch every exception, logging it and returning false or an empty string; the lower-case private
 * methods do the file work. The storage location lives in application settings and must name an
 * existing directory before any file operation succeeds.
 */
using DevExpress.UserSkins;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Drabetia.Client.Services.Composition;
using DrabeTia.Client.TemplateManager;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.TemplateManager.TemplateFolderAddIn.Properties;

namespace TemplateFolderAddIn
{
    /// <summary>
    /// Add-in metadata under which this class is offered as an ITemplateManager implementation
    /// named "Folder Storage".
    /// </summary>
    [AddIn("Folder Storage", typeof(ITemplateManager), 
        Version = "1.0.0.0", 
        Description = "Provides storage and retrieval of templates from a folder structure",
        Publisher = "DrabeTia")]
    public class TemplateFolderAddin : ITemplateManager
    {
        /// <summary>
        /// Set by Dispose; once true, AddTemplate, RemoveTemplate, GetTemplate, Manage,
        /// SetTemplatePath and ConfigureTemplatePath do nothing and return their failure value.
        /// </summary>
        private bool isDisposed;

        // Configuration constants.
        private const string AddInName = "Folder Storage";
        /// <summary>
        /// Prefix and delimiter of every template file name, so a template for department CARD with
        /// no job type or author is named "Template_CARD__" plus its extension.
        /// </summary>
        private const string TemplateFileNamePrefix = "Template";
        private const string TemplateFileNameDelimiter = "_";
        /// <summary>
        /// Second-level folder names under each facility folder; which one is used depends on which
        /// search fields are non-empty.
        /// </summary>
        private const string AuthorsFolderName = "Authors";
        private const string JobTypesFolderName = "Jobtypes";
        private const string DepartmentsFolderName = "Departments";
        /// <summary>
        /// Appended to a built file name to form a GetFiles search pattern, so any file whose name
        /// begins with the built name matches, whatever its extension.
        /// </summary>
        private const string FileFilterAll = "*";
        private const string FacilityName = "DrabeTia";

        /// <summary>
        /// Settings.Upgrade copies user settings saved by an earlier application version, so a
        /// previously chosen storage location is picked up when the current one is empty.
        /// </summary>
        public TemplateFolderAddin()
        {
            // If the stored location is empty, try to upgrade the settings from a previous version.
            if (String.IsNullOrEmpty(Settings.Default.StorageLocation))
            {
                Logger.Info("The StorageLocation for Template Folder in the Settings for TemplateFolderAddIn is empty. Attempting upgrade to load any value from previous versions.");
                Settings.Default.Upgrade();
            }
        }

        public string Name
        {
            get
            {
                return AddInName;
            }
        }

        /// <summary>
        /// True only when the stored location is non-empty and exists as a directory; a null
        /// setting throws on Length, which is caught and reported as false.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                try
                {
                    return (Settings.Default.StorageLocation.Length > 0 &&
                        Directory.Exists(Settings.Default.StorageLocation));
                }
                catch (Exception ex)
                {
                    Logger.Error("Exception in TemplateFolderAddIn.IsConfigured", ex);
                    return false;
                }

            }
        }

        /// <summary>
        /// Only sets the flag; there is no unmanaged resource here, and Name, IsConfigured and
        /// GetTemplatePath keep working afterwards.
        /// </summary>
        public void Dispose()
        {
            isDisposed = true;
        }

        /// <summary>
        /// Copies the file Filename into the template slot for the given fields; returns false when
        /// disposed, unconfigured, the source is missing, a template already occupies the slot, or
        /// any exception occurs, including a null field.
        /// </summary>
        public bool AddTemplate(string Filename, string Facility, string Author, string Department, string Jobtype)
        {
            try
            {
                return (!isDisposed && addTemplate(Filename, Facility, Author, Department, Jobtype));
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.AddTemplate", ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes every file matching the slot for the given fields; false when none exists or on
        /// any failure.
        /// </summary>
        public bool RemoveTemplate(string Facility, string Author, string Department, string Jobtype)
        {
            try
            {
                return (!isDisposed && removeTemplate(Facility, Author, Department, Jobtype));
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.RemoveTemplate", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the full path of the closest matching template, or an empty string when none is
        /// found, when disposed, or on any exception.
        /// </summary>
        public string GetTemplate(string Facility, string Author, string Department, string Jobtype)
        {
            try
            {
                return (!isDisposed) ? getTemplate(Facility, Author, Department, Jobtype) : string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.GetTemplate", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the template management dialog; exceptions are logged and swallowed, so callers
        /// get no result either way.
        /// </summary>
        public void Manage(string Facility, IList<string> Authors, IList<string> Departments, 
            IList<string> Jobtypes, string SkinName)
        {
            try
            {
                if (!isDisposed)
                {
                    // Register DevExpress bonus skins.
                    BonusSkins.Register();

                    manage(Facility, Authors, Departments, Jobtypes, SkinName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.Manage", ex);
            }

        }

        /// <summary>
        /// Points the storage location at TemplatePath, creating the directory first so that
        /// IsConfigured becomes true right away.
        /// </summary>
        public bool SetTemplatePath(string TemplatePath)
        {
            try
            {
                if (isDisposed)
                {
                    return false;
                }

                if (!Directory.Exists(TemplatePath))
                {
                    Directory.CreateDirectory(TemplatePath);
                }

                // Save persists the new location so later instances, and the constructor's empty
                // check, see it.
                Settings.Default.StorageLocation = TemplatePath;
                Settings.Default.Save();
                
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.SetTemplatePath", ex);
                return false;
            }
        }

        /// <summary>
        /// Lets the user pick the storage folder; returns false if the dialog is cancelled or the
        /// folder cannot be created or saved.
        /// </summary>
        public bool ConfigureTemplatePath(string SkinName)
        {
            try
            {
                if (isDisposed)
                {
                    return false;
                }
                // The dialog opens on the current storage location so the user can keep or change
                // it.
                FolderBrowserDialog fbDlg = new FolderBrowserDialog
                {
                    Description = "Select Template Folder",
                    SelectedPath = Settings.Default.StorageLocation
                };

                // Set the template folder location.
                return ((fbDlg.ShowDialog() == DialogResult.OK) && 
                    SetTemplatePath(fbDlg.SelectedPath));
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TemplateFolderAddIn.Manage", ex);
                return false;
            }

        }

        /// <summary>
        /// Returns the raw setting, without checking whether the folder exists.
        /// </summary>
        public string GetTemplatePath()
        {
            return Settings.Default.StorageLocation;
        }

        /// <summary>
        /// Adding never overwrites: any existing file with the same prefix in the target folder,
        /// under any extension, blocks the copy.
        /// </summary>
        private bool addTemplate(string Filename, string Facility, string Author, string Department, string Jobtype)
        {
            string path = string.Empty;
            string fileName = string.Empty;

            if (!BuildTemplateFilename(Facility, Author, Department, Jobtype, ref path, 
                ref fileName))
            {
                return false;
            }

            // If the input file does not exist, return failure.
            if (!File.Exists(Filename))
            {
                return false;
            }

            // Check for existing templates at the target location.
            string[] templateList = Directory.GetFiles(path, fileName + FileFilterAll, 
                SearchOption.TopDirectoryOnly);

            // Is a conflict? There can only be one template per search. We can not allow users to
            // overwrite existing templates via this function.
            if (templateList.GetLength(0) > 0)
            {
                return false;
            }

            // The stored template keeps the source extension, so "C:\in\letter.docx" for author
            // jdoe becomes Template___jdoe.docx in Authors\jdoe.
            fileName += Path.GetExtension(Filename);

            // File.Copy without the overwrite flag throws if the exact name exists; the outer
            // AddTemplate catch turns that into false.
            File.Copy(Filename, Path.Combine(path, fileName));

            return true;
        }
            
        /// <summary>
        /// Unlike getTemplate, removal uses only the exact slot and never falls back to broader
        /// matches.
        /// </summary>
        private bool removeTemplate(string Facility, string Author, string Department, string Jobtype)
        {
            string path = string.Empty;
            string fileName = string.Empty;

            if (!BuildTemplateFilename(Facility, Author, Department, Jobtype, ref path, 
                ref fileName))
            {
                return false;
            }


            // Check for existing templates at the target location.
            string[] templateList = Directory.GetFiles(path, fileName + FileFilterAll,
                SearchOption.TopDirectoryOnly);

            // A missing template counts as failure, so callers can tell whether anything was
            // removed.
            if (templateList.GetLength(0) == 0)
            {
                return false;
            }

            // Remove all instances.
            foreach (string file in templateList)
            {
                File.Delete(file);
            }

            return true;
        }

        /// <summary>
        /// Building the slot creates the target folders, so even a lookup that finds nothing can
        /// leave empty folders behind.
        /// </summary>
        private string getTemplate(string Facility, string Author, string Department, string Jobtype)
        {
            string path = string.Empty;
            string fileName = string.Empty;

            // Find matching template.
            if (!findMatchingTemplate(Facility, Author, Department, Jobtype, ref path, ref fileName))
            {
                return string.Empty;
            }

            // Return the fully qualified name.
            return Path.Combine(path, fileName);

        }

        // Return most closely matching template. The filter order is as follows...
        // 1. Authors
        // 2. JobTypes
        // 3. Departments
        private bool findMatchingTemplate(string Facility, string Author, string Department, 
            string Jobtype, ref string targetPath, ref string targetFileName)
        {

            // Pass one is the exact slot for all three fields as given. For Author jdoe,
            // Department CARD and Jobtype LETTER, the search is for Template_CARD_LETTER_jdoe* in
            // Authors\jdoe.
            if (!BuildTemplateFilename(Facility, Author, Department, Jobtype, ref targetPath, 
                ref targetFileName))
            {
                return false;
            }

            // Check for existing templates at the target location.
            string[] templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                SearchOption.TopDirectoryOnly);
            if (templateList.GetLength(0) > 0)
            {
                // Keeps the path exactly as GetFiles returned it, while later passes keep only the
                // file name; getTemplate's Path.Combine returns a rooted second argument
                // unchanged.
                targetFileName = templateList[0];
                return true;
            }


            // Next, drop the department: for the example, Template__LETTER_jdoe* in Authors\jdoe.
            // Each guard skips a combination whose remaining fields are all empty, which
            // BuildTemplateFilename would reject anyway.
            if ((Author.Length > 0) || (Jobtype.Length > 0))
            {

                if (BuildTemplateFilename(Facility, Author, string.Empty, Jobtype, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }

            }

            // Then drop the job type: Template_CARD__jdoe* in Authors\jdoe.
            if ((Author.Length > 0) || (Department.Length > 0))
            {

                if (BuildTemplateFilename(Facility, Author, Department, string.Empty, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }
            }

            // Then drop the author. With a job type present the folder becomes Jobtypes\LETTER,
            // not Departments, and the search is Template_CARD_LETTER_*.
            if ((Department.Length > 0) || (Jobtype.Length > 0))
            {

                if (BuildTemplateFilename(Facility, string.Empty, Department, Jobtype, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }
            }

            // Single-field fallbacks follow in the order author, job type, department:
            // Template___jdoe* in Authors\jdoe, then Template__LETTER_* in Jobtypes\LETTER, then
            // Template_CARD__* in Departments\CARD.
            if (Author.Length > 0)
            {
                if (BuildTemplateFilename(Facility, Author, string.Empty, string.Empty, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }

            }

            if (Jobtype.Length > 0)
            {

                if (BuildTemplateFilename(Facility, string.Empty, string.Empty, Jobtype, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }

            }

            if (Department.Length > 0)
            {

                if (BuildTemplateFilename(Facility, string.Empty, Department, string.Empty, ref targetPath, 
                    ref targetFileName))
                {
                    // Check for existing templates at the target location.
                    templateList = Directory.GetFiles(targetPath, targetFileName + FileFilterAll, 
                        SearchOption.TopDirectoryOnly);
                    if (templateList.GetLength(0) > 0)
                    {
                        targetFileName = Path.GetFileName(templateList[0]);
                        return true;
                    }
                }
            }

            // Every combination missed, or the add-in is not configured.
            return false;

        }

        /// <summary>
        /// If no valid storage folder is set, the user is asked for one first, and the dialog is
        /// not shown when they cancel.
        /// </summary>
        private void manage(string Facility, IList<string> Authors, IList<string> Departments, 
            IList<string> Jobtypes, string SkinName)
        {
            // IsConfigured is re-read here, so a folder deleted since it was chosen also triggers
            // the prompt.
            if (!IsConfigured)
            {
                if (!ConfigureTemplatePath(SkinName))
                {
                    return;
                }
            }

            // Create our UI control object.
            ManageTemplates form = new ManageTemplates
            {
                Facility = Facility,
                Authors = Authors,
                Departments = Departments,
                Jobtypes = Jobtypes,
                templatePath = Settings.Default.StorageLocation,
                addin = this
            };

            // The lists, storage location and this instance are assigned to the form before
            // LoadComboBoxData runs; the form is then shown modally, so Manage returns only after
            // it closes.
            form.LoadComboBoxData();
            form.SkinName = SkinName;
            form.ShowDialog();
        }

        /// <summary>
        /// Computes the folder and extension-less file name for one slot, creating folders on the
        /// way. Author, Department and Jobtype are passed by value, so the cleaning done here never
        /// changes the caller's strings.
        /// </summary>
        private bool BuildTemplateFilename(string Facility, string Author, string Department, 
            string Jobtype, ref string path, ref string fileName)
        {
            // Exit if we are not configured to accept templates.
            if (!IsConfigured)
            {
                return false;
            }

            // All search fields can not be empty.
            if ((Author.Length == 0) && (Department.Length == 0) && (Jobtype.Length == 0))
            {
                // At least one field must be non-empty. The check runs before cleaning, so a field
                // made only of invalid characters passes here and becomes empty afterwards.
                return false;
            }

            // Facility names the first folder under the storage location, so each facility has its
            // own Authors, Jobtypes and Departments folders.
            path = Path.Combine(Settings.Default.StorageLocation, Facility);

            // Check for an invalid search field entry.
            RemoveInvalidChars(ref Author, ref Department, ref Jobtype);

            // Build target search path:
            if ((Department.Length > 0) && (Jobtype.Length == 0) && (Author.Length == 0))
            {
                // Department template
                path = Path.Combine(path, DepartmentsFolderName);

                // Each level is created if missing; CreateDirectory would also build parents, but
                // creating level by level keeps each step explicit.
                CreatePath(path);

                path = Path.Combine(path, Department);

                CreatePath(path);
            }
            else
            {
                // A job type selects the Jobtypes folder only when no author is given; department
                // and job type together without an author still land here.
                if ((Jobtype.Length > 0) && (Author.Length == 0))
                {
                    // Jobtype template
                    path = Path.Combine(path, JobTypesFolderName);

                    CreatePath(path);

                    path = Path.Combine(path, Jobtype);

                    CreatePath(path);
                }
                else
                {
                    // Author template.
                    path = Path.Combine(path, AuthorsFolderName);

                    // Any slot with an author goes to the author's folder, whatever department or
                    // job type is also given.
                    CreatePath(path);

                    path = Path.Combine(path, Author);

                    CreatePath(path);
                }
            }

            // All three fields appear in the name in fixed order even when empty, so slots sharing
            // a folder stay distinct. For example, jdoe alone gives Template___jdoe and jdoe with
            // LETTER gives Template__LETTER_jdoe.
            fileName = TemplateFileNamePrefix + TemplateFileNameDelimiter +
                Department + TemplateFileNameDelimiter +
                Jobtype + TemplateFileNameDelimiter +
                Author;


            // path and fileName are returned through the ref parameters; callers append the "*"
            // filter or an extension.
            return true;
        }

        /// <summary>
        /// Creates the directory only when absent; an existing folder is left untouched.
        /// </summary>
        private static void CreatePath(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        // Remove invalid characters to prevent os errors.
        private static void RemoveInvalidChars(ref string Author, ref string Department, ref string Jobtype)
        {
            // The invalid set comes from the running platform, so it differs between Windows and
            // other systems.
            var invalidChars = Path.GetInvalidFileNameChars();

            // Each field is scanned once, and only a field that contains an invalid character is
            // rebuilt, by removing every occurrence of each invalid character; for example "a/b"
            // becomes "ab".
            if (Author.IndexOfAny(invalidChars) >= 0)
            {
                for (int i = 0; i < invalidChars.GetLength(0); i++) 
                { 
                    Author = Author.Replace(invalidChars[i].ToString(), string.Empty); 
                }
            }

            if (Department.IndexOfAny(invalidChars) >= 0)
            {
                for (int i = 0; i < invalidChars.GetLength(0); i++) 
                { 
                    Department = Department.Replace(invalidChars[i].ToString(), string.Empty);
                }
            }

            if (Jobtype.IndexOfAny(invalidChars) >= 0)
            {
                for (int i = 0; i < invalidChars.GetLength(0); i++) 
                { 
                    Jobtype = Jobtype.Replace(invalidChars[i].ToString(), string.Empty);
                }
            }
        }
    }
}
