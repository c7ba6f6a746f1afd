/*
 * Discovers add-ins with MEF. Initialize scans the configured folders and all their subfolders for
 * matching DLLs and adds one assembly catalog per DLL to a single aggregate catalog. The
 * composition container is built over that aggregate, so it serves exports from every assembly
 * added later. FindAddIns returns lazy exports of a contract along with their metadata, and
 * ActivateSingletonAddIn picks one of them by name. Initialize must run before FindAddIns if the
 * folder assemblies are to appear among the exports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using DrabeTia.Client.Shared.Extensions;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Client.Services.Composition;

namespace DrabeTia.Client.Shared.AddIns
{
    public class AddInsManager
    {
        /// <summary>
        /// Uses the folder holding the running process's main executable as the only add-in folder.
        /// </summary>
        public AddInsManager()
            : this(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName))
        {

        }

        public AddInsManager(string addInsPath)
        {
            this.AddInsUpdateWarnings = new Dictionary<DirectoryInfo, IEnumerable<string>>();
            // Starts with just the given path; more folders can be added to this list before
            // Initialize runs.
            this.AddInsFolderPaths = new List<string>() { addInsPath };
            this.Catalog = new AggregateCatalog();
            // The container watches the aggregate catalog, so catalogs added to it later become
            // available as exports without rebuilding the container.
            this.Container = new CompositionContainer(this.Catalog);
        }

        protected CompositionContainer Container { get; set; }

        protected AggregateCatalog Catalog { get; set; }

        public IList<string> AddInsFolderPaths { get; set; }

        public IEnumerable<Lazy<TAddInInterface, IAddInMetaData>> FindAddIns<TAddInInterface>()
            where TAddInInterface : class
        {
            // Nothing is instantiated here; an add-in is created only when its Value is read.
            IEnumerable<Lazy<TAddInInterface, IAddInMetaData>> addIns = Container.GetExports<TAddInInterface, IAddInMetaData>();
            return addIns;
        }

        private static Lazy<TAddInContract, IAddInMetaData> FindAddInToken<TAddInContract>(IEnumerable<Lazy<TAddInContract, IAddInMetaData>> addIns, string name)
        {
            // Matches the metadata Name without regard to case and takes the first match. Returns
            // null when there is no match.
            return addIns.FirstOrDefault(token => token.Metadata.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public void Initialize()
        {
            // Folders that don't exist are skipped silently. The result holds every subfolder at
            // any depth plus the roots themselves, and Distinct drops exact repeats where roots
            // overlap.
            IEnumerable<string> directories = this
                .AddInsFolderPaths
                .Where(Directory.Exists)
                .SelectMany(directory =>
                {
                    return Directory.GetDirectories(directory, "*", SearchOption.AllDirectories);
                })
                .Concat(this.AddInsFolderPaths.Where(Directory.Exists))
                .Distinct();

            foreach (string directory in directories)
            {
                try
                {
                    // GetFiles looks only directly inside each folder, since the recursion was
                    // already done when building the folder list; satellite resource assemblies
                    // are filtered out below.
                    foreach (string file in Directory.GetFiles(directory, "Drabetia.Dictation.*.dll"))
                    {
                        if (!file.EndsWith(".resources.dll"))
                        {
                            {
                                try
                                {
                                    // Only ReflectionTypeLoadException is swallowed, which skips
                                    // that DLL. Any other load failure propagates out of
                                    // Initialize.
                                    Assembly assembly = Assembly.LoadFrom(file);
                                    AssemblyCatalog assemblyCatalog = new AssemblyCatalog(assembly);
                                    this.Catalog.Catalogs.Add(assemblyCatalog);
                               }
                                catch (ReflectionTypeLoadException)
                                {
                                }
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException)
                {
                }
            }
        }

        /// <summary>
        /// Created empty in the constructor; its private setter lets callers change only the
        /// contents.
        /// </summary>
        public IDictionary<DirectoryInfo, IEnumerable<string>> AddInsUpdateWarnings { get; private set; }

        /// <summary>
        /// Choice order is the preferred name, then the default name, then the first export. For
        /// example, if preferred "A" is absent and default "B" exists, B is used. With no exports
        /// at all the result is null.
        /// </summary>
        public static TAddInContract ActivateSingletonAddIn<TAddInContract>(IEnumerable<Lazy<TAddInContract, IAddInMetaData>> addIns, string preferredAddInName, string defaultAddInName)
            where TAddInContract : class
        {
            Type addInType = typeof(TAddInContract);

            Logger.Debug("AddInsManager.ActivateSingletonAddIn looking for {0} AddIn using preferredAddInName of '{1}' and default AddIn of '{2}'", addInType, preferredAddInName, defaultAddInName);

            Lazy<TAddInContract, IAddInMetaData> result = null;
            if (!preferredAddInName.IsNullOrEmpty())
            {
                result = FindAddInToken(addIns, preferredAddInName);
            }
            if (result == null && !defaultAddInName.IsNullOrEmpty())
            {
                result = FindAddInToken(addIns, defaultAddInName);
            }
            if (result == null)
            {
                result = addIns.FirstOrDefault();
            }
            if (result == null)
            {
                Logger.Debug("AddInsManager.ActivateSingletonAddIn couldn't find {0} AddIn.", addInType);
                return default(TAddInContract);
            }

            Logger.Debug("AddInsManager.ActivateSingletonAddIn using discovered {0} AddIn named {1}", addInType, result.Metadata.Name);

            // Reading Value creates the add-in on first access; later reads of the same Lazy
            // return that same instance.
            return result.Value;
        }
    }
}
