// Stand-in for the Grundig microphone controls HIDMic (HIDMICCTRLLib) and USBMic (USBMICCTRLLib),
// COM objects, one device each. The device named in GRUNDIG_HIDMIC (its product string, e.g.
// "Digta Soundbox 830") or GRUNDIG_USBMIC (its device name, e.g. "Digta SonicMic 3") is attached;
// GRUNDIG_BARCODE is what its barcode scanner reads, when it has one. GrundigStandIn.Hid/Usb
// raise MicStat with a button code on every control of that kind, as the device does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrundigMic
{
    public delegate void MicStatEventHandler(int MicStat, string description);

    /// <summary>
    /// The scanner of a microphone (the control's IScanBarcode).
    /// </summary>
    public class BarcodeScanner
    {
        public int BarcodeConnected
        {
            get { return string.IsNullOrEmpty(Environment.GetEnvironmentVariable(GrundigStandIn.BarcodeVariable)) ? 0 : 1; }
        }

        public string ScanBarcode()
        {
            return Environment.GetEnvironmentVariable(GrundigStandIn.BarcodeVariable) ?? "";
        }
    }

    /// <summary>
    /// What the two controls share: the one device the setting names.
    /// </summary>
    public abstract class MicControl
    {
        private readonly string variable;

        protected MicControl(string variable)
        {
            this.variable = variable;
            IScanBarcode = new BarcodeScanner();
            GrundigStandIn.Created(this);
        }

        public event MicStatEventHandler MicStat;

        public int IsConnected
        {
            get { return Name.Length > 0 ? 1 : 0; }
        }

        public BarcodeScanner IScanBarcode { get; private set; }

        protected string Name
        {
            get { return (Environment.GetEnvironmentVariable(variable) ?? "").Trim(); }
        }

        internal bool IsUsb
        {
            get { return variable == GrundigStandIn.UsbVariable; }
        }

        internal void RaiseMicStat(int code)
        {
            var handler = MicStat;
            if (handler != null && IsConnected != 0)
            {
                handler(code, "MicStat " + code);
            }
        }
    }

    public static class GrundigStandIn
    {
        public const string HidVariable = "GRUNDIG_HIDMIC";
        public const string UsbVariable = "GRUNDIG_USBMIC";
        public const string BarcodeVariable = "GRUNDIG_BARCODE";

        private static readonly List<WeakReference> controls = new List<WeakReference>();

        /// <summary>
        /// A button code (MicStat) from the HID device.
        /// </summary>
        public static void Hid(int micStat)
        {
            Raise(false, micStat);
        }

        /// <summary>
        /// A button code (MicStat) from the USB device.
        /// </summary>
        public static void Usb(int micStat)
        {
            Raise(true, micStat);
        }

        internal static void Created(MicControl control)
        {
            lock (controls)
            {
                controls.Add(new WeakReference(control));
            }
        }

        private static void Raise(bool usb, int micStat)
        {
            List<MicControl> live;
            lock (controls)
            {
                controls.RemoveAll(c => !c.IsAlive);
                live = controls.Select(c => c.Target as MicControl).Where(c => c != null && c.IsUsb == usb).ToList();
            }
            foreach (MicControl control in live)
            {
                control.RaiseMicStat(micStat);
            }
        }
    }
}

namespace HIDMICCTRLLib
{
    public class HIDMic : GrundigMic.MicControl
    {
        public HIDMic()
            : base(GrundigMic.GrundigStandIn.HidVariable)
        {
        }

        public string ProductString
        {
            get { return Name; }
        }

        public int ProductID
        {
            get { return IsConnected != 0 ? 0x0100 : 0; }
        }
    }
}

namespace USBMICCTRLLib
{
    public class USBMic : GrundigMic.MicControl
    {
        public USBMic()
            : base(GrundigMic.GrundigStandIn.UsbVariable)
        {
        }

        public string DeviceName
        {
            get { return Name; }
        }

        public string DeviceSerialNumber
        {
            get { return IsConnected != 0 ? "USB-" + Name.GetHashCode().ToString("X8") : ""; }
        }
    }
}
