/*
 * Chooses a vendor DSS SDK from a device id, then forwards header reads, playback, decryption,
 * wave conversion and device-id queries to it. Until an SDK is chosen, every member returns a
 * neutral value. DssSupported must run first: it disposes any earlier SDK, creates the new one and
 * hooks its NeedPassword event, which OnNeedPassword raises again with this object as sender.
 * Dispose unhooks and drops the SDK, so afterwards every member is back at its defaults.
 */
using System;
using DrabeTia.Client.Import.DSSFileSupport.Grundig;
using DrabeTia.Client.Import.DSSFileSupport.Olympus;
using DrabeTia.Client.Import.DSSFileSupport.Philips;

namespace DrabeTia.Client.Import.DSSFileSupport
{
    /// <summary>
    /// The DSS file support of the device the files come from: DssSupported picks the maker's SDK
    /// by the vendor in the device's id (VEN_OLYMPUS, VEN_PHILIPS, VEN_DIGTA); every other member
    /// goes to that SDK. Before a supported device is chosen, the header values are empty and the
    /// calls return false.
    /// </summary>
    public class DSSFileSupport : IDSSFileSupport
    {
        private IDssSdk sdk;

        public event NeedPasswordEventHandler NeedPassword;

        public bool DssSupported(string sourceDevice)
        {
            // Releasing the previous SDK first means a failed match below leaves sdk null, rather
            // than the SDK of an earlier device.
            Dispose();
            // Null counts as an empty id and so matches nothing. Upper-casing makes the vendor
            // match case-insensitive, e.g. "usb\ven_philips&prod_x" picks the Philips SDK. The
            // checks run in this order, so an id naming several vendors gets the first one.
            string device = (sourceDevice ?? string.Empty).ToUpperInvariant();
            if (device.Contains("VEN_OLYMPUS"))
            {
                sdk = new OlympusDSSSdk();
            }
            else if (device.Contains("VEN_PHILIPS"))
            {
                sdk = new PhilipsDSSSdk();
            }
            else if (device.Contains("VEN_DIGTA"))
            {
                sdk = new GrundigDSSSdk();
            }
            else
            {
                return false;
            }
            sdk.NeedPassword += OnNeedPassword;
            // The SDK stays set even when it reports no support, so later calls still go to it
            // until the next DssSupported or Dispose.
            return sdk.dssSupported;
        }

        public bool ReadHeader(string FilePath)
        {
            return sdk != null && sdk.ReadHeader(FilePath);
        }

        public string Author
        {
            get { return sdk == null ? string.Empty : sdk.Author; }
        }

        public string JobType
        {
            get { return sdk == null ? string.Empty : sdk.JobType; }
        }

        public string Typist
        {
            get { return sdk == null ? string.Empty : sdk.Typist; }
        }

        public string UserField
        {
            get { return sdk == null ? string.Empty : sdk.UserField; }
        }

        public string Notes
        {
            get { return sdk == null ? string.Empty : sdk.Notes; }
        }

        public int Priority
        {
            // Without an SDK the priority is 1 and the job number is 0.
            get { return sdk == null ? 1 : sdk.Priority; }
        }

        public int JobNumber
        {
            get { return sdk == null ? 0 : sdk.JobNumber; }
        }

        public bool Completed
        {
            get { return sdk != null && sdk.Completed; }
        }

        public bool IsEncrypted
        {
            get { return sdk != null && sdk.IsEncrypted; }
        }

        public bool StartPlay()
        {
            return sdk != null && sdk.StartPlay();
        }

        public bool StopPlay()
        {
            return sdk != null && sdk.StopPlay();
        }

        public bool GetDeviceId(ref string DeviceId)
        {
            string id;
            // On failure DeviceId keeps whatever value the caller passed in.
            if (sdk == null || !sdk.GetDeviceId(out id))
            {
                return false;
            }
            DeviceId = id;
            return true;
        }

        public bool Decrypt(ref string TargetPath)
        {
            return sdk != null && sdk.Decrypt(ref TargetPath);
        }

        public bool ConvertToWave(string TargetPath)
        {
            return sdk != null && sdk.ConvertToWave(TargetPath);
        }

        public void Dispose()
        {
            // A second call finds sdk null and does nothing.
            if (sdk != null)
            {
                // Unhooking before Dispose keeps a disposed SDK from calling back into this
                // object.
                sdk.NeedPassword -= OnNeedPassword;
                sdk.Dispose();
                sdk = null;
            }
        }

        private void OnNeedPassword(object sender, NeedPasswordEventArgs e)
        {
            if (NeedPassword != null)
            {
                // Handlers see this object as sender, not the SDK, and get the same event args
                // object the SDK raised.
                NeedPassword(this, e);
            }
        }
    }
}
