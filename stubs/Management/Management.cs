// Stand-in for WMI (System.Management), which Mono does not implement, as the import add-in uses
// it: events of disk drives arriving and leaving, and the queries from a disk drive to its
// partitions and on to their logical disks. The machine's USB disk drives are the folders in
// which removable media are mounted: each folder of the folder named by the environment variable
// DRABETIA_USB_MEDIA (else /media/<user>) is one USB disk with one partition, whose logical disk
// is the folder itself. A disk's vendor is its folder's name (a recorder mounted as PHILIPS has
// the PnP device id USBSTOR\DISK&VEN_PHILIPS&PROD_RECORDER\1). Event queries are polled every
// second, as WMI polls a WITHIN 1 query.
namespace System.Management
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    /// <summary>
    /// Answers disk drive queries and watches drives arriving and leaving, using the folders under
    /// the media folder as USB disks: UsbDisks builds the drive objects, ManagementObjectSearcher
    /// matches the query text against two patterns, and ManagementEventWatcher polls on a timer and
    /// compares the folder set with the one from the last poll.
    /// </summary>
    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ObjectQuery
    {
        public ObjectQuery(string queryText)
        {
            QueryText = queryText;
        }

        public string QueryText { get; private set; }
    }

    public class WqlEventQuery : ObjectQuery
    {
        public WqlEventQuery(string queryText)
            : base(queryText)
        {
        }
    }

    public class ManagementPath
    {
        internal ManagementPath(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
    }

    /// <summary>A WMI object: its class and its properties by name.</summary>
    public class ManagementBaseObject
    {
        private readonly IDictionary<string, object> properties;

        internal ManagementBaseObject(string className, IDictionary<string, object> properties)
        {
            ClassPath = new ManagementPath(className);
            this.properties = properties;
        }

        public ManagementPath ClassPath { get; private set; }

        public object this[string propertyName]
        {
            // An unknown property name throws KeyNotFoundException from the dictionary here,
            // unlike System.Management, which throws ManagementException.
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className, IDictionary<string, object> properties)
            : base(className, properties)
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    /// <summary>
    /// Answers "select * from Win32_DiskDrive [where InterfaceType='USB']" and the ASSOCIATORS OF
    /// queries from a Win32_DiskDrive to its Win32_DiskPartition and from a partition to its
    /// Win32_LogicalDisk.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private static readonly Regex Associators = new Regex(@"ASSOCIATORS\s+OF\s+\{(\w+)\.DeviceID='([^']*)'\}\s+WHERE\s+AssocClass\s*=\s*(\w+)", RegexOptions.IgnoreCase);
        private readonly string query;

        public ManagementObjectSearcher(ObjectQuery query)
            : this(query.QueryText)
        {
        }

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var associators = Associators.Match(query);
            if (!associators.Success)
            {
                // Any where clause is ignored, so every folder comes back as a drive whatever the
                // condition, while WMI filters on it.
                if (Regex.IsMatch(query, @"^\s*select\s+\*\s+from\s+Win32_DiskDrive\b", RegexOptions.IgnoreCase))
                {
                    return new ManagementObjectCollection(UsbDisks.Folders().Select(UsbDisks.Disk));
                }
                throw new ManagementException("Not a query this machine answers: " + query);
            }
            var folder = UsbDisks.Folders().FirstOrDefault(f => Path.GetFileName(f) == associators.Groups[2].Value);
            var found = new List<ManagementObject>();
            if (folder != null)
            {
                var from = associators.Groups[1].Value;
                var association = associators.Groups[3].Value;
                if (from.Equals("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) && association.Equals("Win32_DiskDriveToDiskPartition", StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(new ManagementObject("Win32_DiskPartition", new Dictionary<string, object> { { "DeviceID", Path.GetFileName(folder) } }));
                }
                else if (from.Equals("Win32_DiskPartition", StringComparison.OrdinalIgnoreCase) && association.Equals("Win32_LogicalDiskToPartition", StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(new ManagementObject("Win32_LogicalDisk", new Dictionary<string, object> { { "Name", folder } }));
                }
            }
            return new ManagementObjectCollection(found);
        }
    }

    /// <summary>Raises EventArrived for each USB disk drive that arrives (__InstanceCreationEvent) or leaves (__InstanceDeletionEvent) while started.</summary>
    public class ManagementEventWatcher : IDisposable
    {
        private readonly object gate = new object();
        private Timer timer;
        private HashSet<string> present;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            // This constructor rejects a query that does not mention Win32_DiskDrive, whereas
            // System.Management checks the query only when Start is called.
            if (query.QueryText.IndexOf("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new ManagementException("Only disk drive events are watched: " + query.QueryText);
            }
        }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
            lock (gate)
            {
                if (timer != null)
                {
                    return;
                }
                present = new HashSet<string>(UsbDisks.Folders());
                // Polls every second, whatever WITHIN interval the query names.
                timer = new Timer(state => Poll(), null, 1000, 1000);
            }
        }

        public void Stop()
        {
            lock (gate)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Poll()
        {
            string[] arrived, left;
            lock (gate)
            {
                if (timer == null)
                {
                    return;
                }
                var now = new HashSet<string>(UsbDisks.Folders());
                arrived = now.Except(present).ToArray();
                left = present.Except(now).ToArray();
                present = now;
            }
            // Deletion and creation events are both raised whatever event class the query selects,
            // unlike WMI, which delivers only the class asked for.
            foreach (var folder in left)
            {
                Raise("__InstanceDeletionEvent", folder);
            }
            foreach (var folder in arrived)
            {
                Raise("__InstanceCreationEvent", folder);
            }
        }

        private void Raise(string eventClass, string folder)
        {
            var handler = EventArrived;
            if (handler != null)
            {
                handler(this, new EventArrivedEventArgs(new ManagementBaseObject(eventClass, new Dictionary<string, object> { { "TargetInstance", UsbDisks.Disk(folder) } })));
            }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message)
            : base(message)
        {
        }
    }

    internal static class UsbDisks
    {
        public static string[] Folders()
        {
            var media = Environment.GetEnvironmentVariable("DRABETIA_USB_MEDIA");
            if (string.IsNullOrEmpty(media))
            {
                media = Path.Combine("/media", Environment.UserName);
            }
            return Directory.Exists(media) ? Directory.GetDirectories(media) : new string[0];
        }

        public static ManagementObject Disk(string folder)
        {
            var name = Path.GetFileName(folder);
            return new ManagementObject("Win32_DiskDrive", new Dictionary<string, object>
            {
                { "DeviceID", name },
                { "Name", name },
                { "Caption", name },
                { "Model", name },
                { "InterfaceType", "USB" },
                { "MediaType", "Removable Media" },
                { "PNPDeviceID", @"USBSTOR\DISK&VEN_" + name.ToUpperInvariant() + @"&PROD_RECORDER\1" },
            });
        }
    }
}
