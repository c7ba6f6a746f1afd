using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.JobImport;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Importer.Manager
{
    /// <summary>
    /// Hosts the job importer add-in the typist uses (found among the installed add-ins): gives it
    /// the lookup tables and the typist's server logon, and starts it.
    /// </summary>
    public class ImporterManager : IDisposable
    {
        private readonly AddInsManager addInsManager;
        private Lazy<IImporter, IAddInMetaData> selected;

        public ImporterManager(AddInsManager addInsManager)
        {
            this.addInsManager = addInsManager;
        }

        /// <summary>The importer add-ins installed.</summary>
        public IEnumerable<Lazy<IImporter, IAddInMetaData>> AddIns
        {
            get { return addInsManager.FindAddIns<IImporter>(); }
        }

        public bool IsInitialized { get; private set; }

        public string SkinName { get; set; }

        public string DrabeTiaUrl { get; set; }

        public int UserId { get; set; }

        public string UserPassword { get; set; }

        /// <summary>Chooses the importer by its add-in name; the first one when none is chosen.</summary>
        public void SelectAddIn(string name)
        {
            selected = AddIns.FirstOrDefault(addIn => addIn.Metadata.Name == name) ?? selected;
        }

        /// <summary>Hands the lookup tables (AUTHOR, DEPT, JOBTYPE, DEPTTYPE, TRANS) to the importer.</summary>
        public void Initialize(DataSet lookupData)
        {
            if (selected == null) selected = AddIns.FirstOrDefault();
            if (selected == null) return;
            var importer = selected.Value;
            // The importer talks to the mobile web service on the DrabeTia server's host.
            importer.URI = new Uri(new Uri(DrabeTiaUrl), "/mobilewebservice/wsiMobile.asmx").AbsoluteUri;
            importer.Initialize(lookupData.Tables["AUTHOR"], lookupData.Tables["DEPT"], lookupData.Tables["JOBTYPE"], lookupData.Tables["DEPTTYPE"],
                lookupData.Tables["TRANS"], false, 0, SkinName, UserId.ToString(), UserPassword);
            IsInitialized = true;
        }

        /// <summary>Shows the import form of the importer of that add-in name (Home > Import).</summary>
        public void ShowDialog(string name)
        {
            AddIns.First(addIn => addIn.Metadata.Name == name).Value.ShowDialog();
        }

        public void Start()
        {
            if (!IsInitialized) return;
            if (!selected.Value.Start())
            {
                Logger.Warning("The importer " + selected.Metadata.Name + " did not start.");
            }
        }

        public void Dispose()
        {
            if (selected == null || !selected.IsValueCreated) return;
            var importer = selected.Value;
            if (!importer.IsDisposed)
            {
                importer.Stop();
                importer.Dispose();
            }
            selected = null;
            IsInitialized = false;
        }
    }
}
