/*
 * A host add-in that turns USB drive mounts into import sessions. The host calls Initialize, which
 * stores lookup tables and credentials, registers skins, upgrades settings and builds a hidden
 * FormImport. The host then calls Start to listen for drive changes. When a supported device
 * arrives with drive letters, the form is told about the drives and shown. Removals are forwarded
 * in the same way. Start and Stop, along with the form's opening, closing and device events, are
 * relayed to the host as ImporterEvent. After Dispose, the public methods return without acting.
 */
using DevExpress.UserSkins;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DrabeTia.Client.Importer.Addin;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Client.Services;
using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.JobImport;

namespace ImportToMobileWebServiceAddIn
{
    [AddIn("Import to Mobile Web Service", typeof(IImporter), Version = "1.0.0.0", Description = "Gets files for import and uses the Mobile Web Service to Import them", Publisher = "DrabeTia")]
    public class ImportToMobileWebService : IImporter
    {
        /// <summary>
        /// Raised with a null sender; the args carry an ImporterEventType value cast to int.
        /// </summary>
        public event EventHandler<ImporterEventArgs> ImporterEvent;

        private DataTable _authors;
        private DataTable _departments;
        private DataTable _depttypes;
        private FormImport _formImport;
        private bool _isAuthorImport;
        private string _userid;
        private string _password;
        private DataTable _fullAuthorList;

        private bool _isDisposed;
        private bool _isInitialized;
        private DataTable _jobtypes;
        private const string DefaultSkinName = "Blue";
        private DataTable _typists;
        private int _authorId = -1;
        private USBDriveMountDetect _usbHandler;
        private string _skinName = DefaultSkinName;
        private string _uri = string.Empty;

        /// <summary>
        /// Each form handler maps its event to the matching ImporterEventType and relays it; the
        /// null check skips the raise when the host has not subscribed.
        /// </summary>
        private void formImport_DiscoveredDeviceRemovedEvent(object sender, EventArgs e)
        {
            var newEvent = new importerEventArgs((int)ImporterEventType.DeviceRemoved);
            if (ImporterEvent != null)
            {
                ImporterEvent(null, newEvent);
            }
        }

        private void formImport_AddinOpeningEvent(object sender, EventArgs e)
        {
            var newEvent = new importerEventArgs((int)ImporterEventType.Opening);
            if (ImporterEvent != null)
            {
                ImporterEvent(null, newEvent);
            }
        }


        private void formImport_AddinClosingEvent(object sender, EventArgs e)
        {
            var newEvent = new importerEventArgs((int)ImporterEventType.Closing);
            if (ImporterEvent != null)
            {
                ImporterEvent(null, newEvent);
            }
        }

        private void formImport_DeviceDiscoveredEvent(object sender, EventArgs e)
        {
            var newEvent = new importerEventArgs((int)ImporterEventType.DeviceDetected);
            if (ImporterEvent != null)
            {
                ImporterEvent(null, newEvent);
            }
        }

        public string Name { get { return "Import to Mobile Web Service"; } }
        public bool IsDisposed { get { return _isDisposed; } }
        /// <summary>
        /// Counts as configured once a non-empty URI has been assigned.
        /// </summary>
        public bool IsConfigured { get { return _uri.Length > 0; } }

        public string URI
        {
            get { return _uri; }
            set { _uri = value; }
        }

        public string SkinName
        {
            set { SetSkinName(value); }
            get { return _skinName; }
        }

        /// <summary>
        /// Only reports whether the add-in is still usable; no settings are changed here.
        /// </summary>
        public bool Configure()
        {
            return !_isDisposed;
        }

        /// <summary>
        /// Builds the form on first use, then queues ShowForm on the form's thread with
        /// BeginInvoke, so this returns without waiting for the form to appear.
        /// </summary>
        public void ShowDialog()
        {
            if (_isDisposed)
                return;

            CreateImportForm();

            if (_formImport == null)
                throw new Exception("Failed to create Importer form");

            _formImport.BeginInvoke(new Action(_formImport.ShowForm));
        }

        private void OnDriveRemoved(string sourceDeviceName)
        {
            // Called from the detector's event handler and marshalled to the form's thread without
            // blocking.
            _formImport.BeginInvoke(new Action<string>(_formImport.DeviceRemoved), sourceDeviceName);
        }

        private void OnDriveAdded(string sourceDeviceName, params string[] drives)
        {
            // Both calls are queued in this order, so the form receives the drive list before it
            // is shown.
            _formImport.BeginInvoke(new Action<string[], string>(_formImport.DeviceDiscovered), drives, sourceDeviceName);
            _formImport.BeginInvoke(new Action(_formImport.ShowForm));
        }

        /// <summary>
        /// Creates and hooks the detector only once. A detector that is already started counts as
        /// success, so a repeated Start raises ImporterStartListening again without restarting
        /// detection.
        /// </summary>
        public bool Start()
        {
            if (_isDisposed)
                return false;
            if (_usbHandler == null)
            {
                _usbHandler = new USBDriveMountDetect();
                _usbHandler.USBDriveChanged += usbHandler_USBDriveChanged;
            }

            if (_usbHandler.Started || _usbHandler.StartDetect())
            {
                var newEvent = new importerEventArgs((int)ImporterEventType.ImporterStartListening);
                if (ImporterEvent != null)
                {
                    ImporterEvent(null, newEvent);
                }
                return true;
            }
            return false;
        }

        public bool Stop()
        {
            if (_isDisposed)
                return false;
            // If no detector was ever created, Stop still succeeds and reports that listening has
            // stopped.
            if (_usbHandler == null || _usbHandler.StopDetect())
            {
                var newEvent = new importerEventArgs((int)ImporterEventType.ImporterStopListening);
                if (ImporterEvent != null)
                {
                    ImporterEvent(null, newEvent);
                }

                return true;
            }
            return false;
        }

        public void Initialize(DataTable authors, DataTable departments, DataTable jobTypes, DataTable deptTypes, DataTable typists, bool isAuthorImport, int authorId, string formSkinName)
        {
            Initialize(authors, departments, jobTypes, deptTypes, typists, isAuthorImport, authorId, formSkinName, "", "");
        }

        public void Initialize(DataTable authors, DataTable departments, DataTable jobTypes, DataTable deptTypes, DataTable typists, bool isAuthorImport, int authorId, string formSkinName, DataTable fullAuthorList)
        {
            Initialize(authors, departments, jobTypes, deptTypes, typists, isAuthorImport, authorId, formSkinName, "", "", fullAuthorList);
        }

        public void Initialize(DataTable authors, DataTable departments, DataTable jobTypes, DataTable deptTypes, DataTable typists, bool isAuthorImport, int authorId, string formSkinName, string userId, string password)
        {
            Initialize(authors, departments, jobTypes, deptTypes, typists, isAuthorImport, authorId, formSkinName, userId, password, null);
        }

        /// <summary>
        /// The other overloads all end here, supplying empty credentials, a null full author list,
        /// or both.
        /// </summary>
        public void Initialize(DataTable authors, DataTable departments, DataTable jobTypes, DataTable deptTypes, DataTable typists, bool isAuthorImport, int authorId, string formSkinName, string userId, string password, DataTable fullAuthorList)
        {
            if (_isDisposed)
                return;

            _authors = authors;
            _departments = departments;
            _jobtypes = jobTypes;
            _typists = typists;
            _depttypes = deptTypes;
            _skinName = formSkinName;
            _isAuthorImport = isAuthorImport;
            _authorId = authorId;
            _userid = userId;
            _fullAuthorList = fullAuthorList;
            _password = password;

            // Registers the DevExpress Office and Bonus skin sets before the form is created.
            OfficeSkins.Register();
            BonusSkins.Register();

            // ApplicationSettingsBase.Upgrade carries saved user settings forward into the current
            // settings store.
            Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.Upgrade();

            // Only the first call builds and initializes the form. A later Initialize updates
            // these fields, but the existing form keeps the values it was first given.
            CreateImportForm();
            // USB events are ignored until this flag is set.
            _isInitialized = true;
        }

        private void SetSkinName(string value)
        {
            if (_isDisposed)
                return;
            // Stored so a form created later picks it up, and pushed at once to a form that
            // already exists.
            _skinName = value;
            if (_formImport != null)
                _formImport.SkinName = value;
        }

        private void usbHandler_USBDriveChanged(object sender, USBDriveMountDetect.USBDriveChangedEventArgs e)
        {
            if (_isDisposed)
                return;
            // An arrival needs a supported device and a non-empty drive-letter list; a removal
            // needs only a supported device.
            if (_isInitialized && e.IsArrival && isDeviceOfInterest(e.PnpDeviceID))
            {
                if (string.IsNullOrEmpty(e.DriveLetters))
                    return;
                // DriveLetters is split on commas with empty pieces dropped; for example, "X,,Y"
                // gives the two entries X and Y.
                OnDriveAdded(e.Caption, e.DriveLetters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            } else if (_isInitialized && !e.IsArrival && isDeviceOfInterest(e.PnpDeviceID))
            {
                OnDriveRemoved(e.Caption);
            }
        }

        /// <summary>
        /// Receives the PnP device id. It does a case-insensitive substring match against each
        /// comma-separated entry of the USBSupportedDevices setting, so an entry "abc" matches any
        /// id containing "ABC". Entries are not trimmed, and an empty entry matches every id.
        /// </summary>
        private static bool isDeviceOfInterest(string driveName)
        {
            var devices = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.USBSupportedDevices.Split(',');
            return devices.Any(s => driveName.ToUpper().Contains(s.ToUpper()));
        }

        /// <summary>
        /// Returns early if the form already exists. Otherwise it builds the form and wires four of
        /// its events. Reading Handle forces the window handle to be created, which BeginInvoke
        /// needs before the form has ever been shown.
        /// </summary>
        private void CreateImportForm()
        {
            if (_formImport != null) return;
            _formImport = new FormImport(this);
            _formImport.AddinClosingEvent += formImport_AddinClosingEvent;
            _formImport.AddinOpeningEvent += formImport_AddinOpeningEvent;
            _formImport.DiscoveredDeviceRemovedEvent += formImport_DiscoveredDeviceRemovedEvent;
            _formImport.DeviceDiscoveredEvent += formImport_DeviceDiscoveredEvent;
            var h = _formImport.Handle;

            if (_fullAuthorList == null)
            {
                _formImport.Initialize(_authors, _departments, _jobtypes, _depttypes, _typists, _isAuthorImport, _authorId, _skinName, _userid, _password, null);
            }
            else
            {
                _formImport.Initialize(_authors, _departments, _jobtypes, _depttypes, _typists, _isAuthorImport, _authorId, _skinName, _userid, _password, _fullAuthorList);
            }
        }

        /// <summary>
        /// Only the managed path does any work. The detector is stopped before it is unhooked and
        /// disposed, and the form is closed before it is disposed. If any step throws, the error is
        /// logged and _isDisposed stays false.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            try
            {
                if (!disposing)
                    return; //only release managed resources

                if (_usbHandler != null)
                {
                    _usbHandler.StopDetect();
                    _usbHandler.USBDriveChanged -= usbHandler_USBDriveChanged;
                    _usbHandler.Dispose();
                    _usbHandler = null;
                }

                if (_formImport != null)
                {
                    _formImport.Tag = true;
                    _formImport.AddinClosingEvent -= formImport_AddinClosingEvent;
                    _formImport.AddinOpeningEvent -= formImport_AddinOpeningEvent;
                    _formImport.DiscoveredDeviceRemovedEvent -= formImport_DiscoveredDeviceRemovedEvent;
                    _formImport.Close();
                    _formImport.Dispose();
                }
                _isDisposed = true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.Dispose", e);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set difference with duplicates removed; for example, drives {C,D,E} and changed {C,E}
        /// give {D}.
        /// </summary>
        public static IEnumerable<string> GetRemovedDrives(IList<string> drives, IList<string> changed)
        {
            return drives.Except(changed);
        }

        /// <summary>
        /// Returns the entries of changed that are absent from drives, keeping changed's order and
        /// duplicates; for example, drives {C,D} and changed {C,E,E} give {E,E}. The deferred
        /// Intersect is re-enumerated for each element tested.
        /// </summary>
        public static IEnumerable<string> GetAddedDrives(IList<string> drives, IList<string> changed)
        {
            var intersect = drives.Intersect(changed);
            return changed.Where(s => !intersect.Contains(s));
        }
    }
}
