/*
 * Watches WMI for disk drives being added or removed and raises USBDriveChanged with the details
 * of each change. StartDetect creates a ManagementEventWatcher on first use and starts it.
 * StopDetect stops it, and Dispose stops and releases it, after which StartDetect and StopDetect
 * both return false. On a USB disk arrival the handler maps the disk to its drive letters through
 * partition associations, retrying until letters appear or a timeout passes. Removals are reported
 * for every disk, whatever its interface type, with empty media type and letters.
 * GetUSBDriveLetters gives a one-off list of letters for the USB disks present now.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using DrabeTia.Libraries.Diagnostics;

namespace ImportToMobileWebServiceAddIn
{
    internal class USBDriveMountDetect : IDisposable
    {
        #region Constants

        /// <summary>
        /// Compared with the InterfaceType of a newly created disk; only arrivals that match raise
        /// USBDriveChanged.
        /// </summary>
        private const string UsbInterfaceTypeName = "USB";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Created once on the first StartDetect, reused across later stop and start cycles, and
        /// set to null on dispose.
        /// </summary>
        private ManagementEventWatcher eventWatcher;
        /// <summary>
        /// Set by Dispose(bool) whether or not disposing is true; StartDetect, StopDetect and the
        /// event handler each check it first.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// True from a successful Start until the next successful StopDetect; Started exposes it.
        /// </summary>
        private bool started;

        #endregion Fields

        public bool Started => started;

        #region Methods

        /// <summary>
        /// Returns whether watching is active: true at once if already started, false after
        /// dispose. If Start throws, the error is logged and the current started value is returned,
        /// but the watcher stays created and subscribed, so a retry reuses it.
        /// </summary>
        public bool StartDetect()
        {
            try
            {
                if (isDisposed)
                    return false;

                if (started)
                    return true;

                // Creating and subscribing only once keeps a single handler attached, so one
                // change raises the event once even after several stop and start cycles.
                if (eventWatcher == null)
                {
                    // WITHIN 1 asks WMI to poll at a one-second interval. __InstanceOperationEvent
                    // covers creation, deletion and modification events.
                    var q = new WqlEventQuery("SELECT * FROM __InstanceOperationEvent WITHIN 1 WHERE TargetInstance ISA 'Win32_DiskDrive'");

                    eventWatcher = new ManagementEventWatcher(q);
                    eventWatcher.EventArrived += eventWatcher_EventArrived;
                }

                eventWatcher.Start();
                started = true;
                return started;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.StartDetect", ex);
                return started;
            }
        }

        /// <summary>
        /// Returns true even if detection was never started, and false after dispose or when Stop
        /// throws; in the throwing case started keeps its old value.
        /// </summary>
        public bool StopDetect()
        {
            try
            {
                if (isDisposed)
                    return false;

                if (eventWatcher != null)
                    eventWatcher.Stop();

                started = false;

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.StopDetect", ex);
                return false;
            }
        }

        #endregion Methods

        #region Events

        public event USBDriveChangedEventHandler USBDriveChanged;

        #endregion Events

        #region Private Methods

        /// <summary>
        /// Releases the watcher only when disposing is true. Exceptions are logged and swallowed,
        /// and one thrown before the last step leaves isDisposed false.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && eventWatcher != null)
                {
                    // Must run before isDisposed is set, because StopDetect returns without
                    // stopping the watcher once isDisposed is true.
                    if (started)
                        StopDetect();

                    // The handler is detached before disposing, so a late event cannot reach
                    // eventWatcher_EventArrived.
                    eventWatcher.EventArrived -= eventWatcher_EventArrived;
                    eventWatcher.Dispose();
                    eventWatcher = null;
                }
                isDisposed = true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.Dispose", ex);
            }
        }

        #endregion Private Methods

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable

        #region Event Handlers

        /// <summary>
        /// Reads the event class name and its TargetInstance, the affected Win32_DiskDrive, and
        /// reports only creation and deletion events. Any exception is logged and then rethrown.
        /// </summary>
        private void eventWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                if (isDisposed)
                    return;

                var instance = e.NewEvent;
                var instanceClassName = instance.ClassPath.ClassName;

                var queryObj = instance["TargetInstance"] as ManagementBaseObject;

                // Modification events match neither case and are ignored.
                switch (instanceClassName)
                {
                    case "__InstanceCreationEvent":
                        if (queryObj["InterfaceType"].Equals(UsbInterfaceTypeName))
                        {
                            // MediaType goes through GetSafeString, so a null or DBNull value
                            // becomes empty; the other properties use ToString directly. The drive
                            // letter lookup can block this handler for up to the detection
                            // timeout.
                            var args = new USBDriveChangedEventArgs(
                                GetSafeString(queryObj["MediaType"]), queryObj["PNPDeviceID"].ToString(), queryObj["Caption"].ToString(), queryObj["Model"].ToString(),
                                queryObj["InterfaceType"].ToString(), GetDriveLetterFromDisk(queryObj["Name"].ToString()), true);
                            OnUSBDriveChanged(args);
                        }
                        break;

                    case "__InstanceDeletionEvent":
                        {
                            // No drive letter lookup is made here: media type and drive letters
                            // are empty and IsArrival is false.
                            var args = new USBDriveChangedEventArgs(
                                string.Empty, queryObj["PNPDeviceID"].ToString(), queryObj["Caption"].ToString(), queryObj["Model"].ToString(),
                                queryObj["InterfaceType"].ToString(), string.Empty, false);
                            OnUSBDriveChanged(args);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.eventWatcher_EventArrived", ex);
                throw;
            }
        }

        /// <summary>
        /// Raises USBDriveChanged only when at least one handler is attached; it is virtual, so a
        /// subclass can intercept each change.
        /// </summary>
        protected virtual void OnUSBDriveChanged(USBDriveChangedEventArgs e)
        {
            if (USBDriveChanged != null)
                USBDriveChanged(this, e);
        }

        #endregion Event Handlers

        #region Nested Types

        /// <summary>
        /// Immutable snapshot of one disk change. DriveLetters is a comma-separated list such as
        /// "E:,F:", empty on removal or when no letters were found.
        /// </summary>
        public class USBDriveChangedEventArgs : EventArgs
        {
            #region Fields

            private readonly string caption;
            private readonly string driveLetters;
            private readonly string interfaceType;
            private readonly bool isArrival;
            private readonly string mediaType;
            private readonly string model;
            private readonly string pnpDeviceID;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Stores each argument as given, with no validation.
            /// </summary>
            public USBDriveChangedEventArgs(string MediaType, string PnpDeviceID, string Caption,
                string Model, string InterfaceType, string DriveLetters, bool IsArrival)
            {
                this.mediaType = MediaType;
                this.pnpDeviceID = PnpDeviceID;
                this.caption = Caption;
                this.model = Model;
                this.interfaceType = InterfaceType;
                this.driveLetters = DriveLetters;
                this.isArrival = IsArrival;
            }

            #endregion Constructors

            #region Properties

            public string MediaType => mediaType;

            public string PnpDeviceID => pnpDeviceID;

            public string Caption => caption;

            public string Model => model;

            public string InterfaceType => interfaceType;

            public string DriveLetters => driveLetters;

            public bool IsArrival => isArrival;

            #endregion Properties
        }

        public delegate void USBDriveChangedEventHandler(object sender, USBDriveChangedEventArgs e);

        #endregion Nested Types

        #region Static Methods

        /// <summary>
        /// Turns null or DBNull into an empty string and otherwise uses ToString; an exception from
        /// ToString also yields an empty string.
        /// </summary>
        private static string GetSafeString(object src)
        {
            try
            {
                if (src == null || src == DBNull.Value)
                    return string.Empty;
                return src.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion Static Methods

        #region Utility

        /// <summary>
        /// Walks from the disk to its partitions through Win32_DiskDriveToDiskPartition, then to
        /// logical disks through Win32_LogicalDiskToPartition, collecting each logical disk Name.
        /// It returns on the first non-empty result, and returns empty on timeout or error.
        /// </summary>
        private string GetDriveLetterFromDisk(string DiskName)
        {
            try
            {
                // Each attempt sleeps 500 ms when nothing is found, so twice the timeout in
                // attempts lasts about that many seconds: a setting of 10 gives 20 attempts, about
                // 10 s.
                for (var i = 0; i < global::Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.DeviceDetectionTimeoutSecs * 2; i++)
                {
                    var queryText = $"ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{DiskName}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition";
                    var query = new ObjectQuery(queryText);
                    var managementObjectSearcher = new ManagementObjectSearcher(query);
                    var diskDriveList = new List<string>();
                    foreach (ManagementObject disk in managementObjectSearcher.Get())
                    {
                        queryText = $"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{disk["DeviceID"]}'}} WHERE AssocClass = Win32_LogicalDiskToPartition";
                        query = new ObjectQuery(queryText);
                        managementObjectSearcher = new ManagementObjectSearcher(query);
                        foreach (ManagementObject part in managementObjectSearcher.Get())
                        {
                            diskDriveList.Add(part["Name"].ToString());
                        }
                    }
                    // Two partitions named E: and F: give "E:,F:"; no partitions give an empty
                    // string and another attempt.
                    var driveLetter = string.Join(",", diskDriveList.ToArray());
                    if (driveLetter.Length > 0)
                        return driveLetter;

                    Thread.Sleep(500);
                }

                return string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in ImportToMobileWebServiceAddIn.GetDriveLetterFromDisk", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the same disk-to-partition-to-logical-disk walk for every disk whose InterfaceType
        /// is USB, with no retry and no exception handling, so WMI errors reach the caller. It
        /// returns an empty string when no USB letters exist.
        /// </summary>
        public string GetUSBDriveLetters()
        {
            var allUsbDriveList = new List<string>();
            var query = new ManagementObjectSearcher("select * from Win32_DiskDrive where InterfaceType='USB'");
            foreach (ManagementObject mo in query.Get())
            {
                var queryText = $"ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{mo["DeviceID"]}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition";
                var q = new ManagementObjectSearcher(queryText);

                foreach (ManagementObject a in q.Get())
                {
                    queryText = $"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{a["DeviceID"]}'}} WHERE AssocClass = Win32_LogicalDiskToPartition";
                    ManagementObjectSearcher w = new ManagementObjectSearcher(queryText);

                    foreach (ManagementObject b in w.Get())
                    {
                        allUsbDriveList.Add(b["Name"].ToString());
                    }
                }
            }

            return string.Join(",", allUsbDriveList.ToArray());
        }

        #endregion Utility
    }
}
