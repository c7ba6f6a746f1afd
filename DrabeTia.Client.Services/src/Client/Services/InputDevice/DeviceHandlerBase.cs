using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Drabetia.Client.Services.InputDevice;

namespace DrabeTia.Client.InputDevice.Handler
{
    /// <summary>
    /// Base of the device handler add-ins. Initialize creates the standard buttons through the
    /// host's factory, starts the driver, then takes each device the handler enumerates. The
    /// handler maps its SDK's events to OnButtonDown, OnButtonUp and OnButtonPressed; a device
    /// reports only the events its buttons were set up for, and a button still down after
    /// ButtonHeldDelay milliseconds is reported held.
    /// </summary>
    public abstract class DeviceHandlerBase : IControllerHandler, IDisposable
    {
        /// <summary>
        /// The events of a button that goes down and comes up, with no hold or press reported.
        /// </summary>
        protected const DeviceButtonEvent ONDOWNANDONUP = DeviceButtonEvent.ButtonDown | DeviceButtonEvent.ButtonUp;

        private readonly List<PhysicalDevice> devices = new List<PhysicalDevice>();
        private readonly List<IDeviceButton> buttons = new List<IDeviceButton>();
        private readonly HashSet<Timer> heldTimers = new HashSet<Timer>();
        private IDeviceButtonFactoryService buttonFactory;

        protected IDeviceButton BUTTON_PLAY;
        protected IDeviceButton BUTTON_FASTFORWARD;
        protected IDeviceButton BUTTON_REWIND;
        protected IDeviceButton BUTTON_STOP;
        protected IDeviceButton BUTTON_RECORD;
        protected IDeviceButton BUTTON_LEFT;
        protected IDeviceButton BUTTON_RIGHT;
        protected IDeviceButton BUTTON_MIDDLE;
        protected IDeviceButton BUTTON_F1;
        protected IDeviceButton BUTTON_F2;
        protected IDeviceButton BUTTON_F3;
        protected IDeviceButton BUTTON_F4;
        protected IDeviceButton BUTTON_F5;
        protected IDeviceButton BUTTON_INSTR;
        protected IDeviceButton BUTTON_B1;
        protected IDeviceButton BUTTON_B2;
        protected IDeviceButton BUTTON_B3;
        protected IDeviceButton BUTTON_B4;
        protected IDeviceButton BUTTON_INDEX;
        protected IDeviceButton BUTTON_INSERT;
        protected IDeviceButton BUTTON_INDEXINFO;
        protected IDeviceButton BUTTON_BOF;
        protected IDeviceButton BUTTON_EOF;
        protected IDeviceButton BUTTON_NEW;
        protected IDeviceButton BUTTON_ERASE;
        protected IDeviceButton BUTTON_MENU;

        protected DeviceHandlerBase()
        {
            ButtonHeldDelay = 500;
        }

        #region Events

        public event EventHandler<DeviceButtonEventArgs> ButtonDown;

        public event EventHandler<DeviceButtonEventArgs> ButtonHeld;

        public event EventHandler<DeviceButtonEventArgs> ButtonUp;

        public event EventHandler<DeviceButtonEventArgs> ButtonPressed;

        public event EventHandler<DeviceConnectionEventArgs> DeviceConnected;

        public event EventHandler<DeviceConnectionEventArgs> DeviceDisconnected;

        public event EventHandler<DeviceButtonEventArgs> DeviceButtonInitialized;

        #endregion

        #region Properties

        /// <summary>
        /// Every button set up on any of the devices.
        /// </summary>
        public IList<IDeviceButton> Buttons
        {
            get { lock (devices) { return buttons.ToList(); } }
        }

        /// <summary>
        /// The devices taken so far, in the order they came.
        /// </summary>
        public IList<PhysicalDevice> Devices
        {
            get { lock (devices) { return devices.ToList(); } }
        }

        IList<IPhysicalDevice> IControllerHandler.Devices
        {
            get { return Devices.Cast<IPhysicalDevice>().ToList(); }
        }

        public int ButtonHeldDelay { get; set; }

        /// <summary>
        /// The devices the SDK reports at start.
        /// </summary>
        protected abstract IEnumerable<PhysicalDevice> DeviceEnumeration { get; }

        #endregion

        #region Methods

        public void Initialize(IDeviceButtonFactoryService buttonQueryService)
        {
            buttonFactory = buttonQueryService;

            BUTTON_PLAY = buttonFactory.CreateDeviceButton("Play");
            BUTTON_FASTFORWARD = buttonFactory.CreateDeviceButton("FastForward");
            BUTTON_REWIND = buttonFactory.CreateDeviceButton("Rewind");
            BUTTON_STOP = buttonFactory.CreateDeviceButton("Stop");
            BUTTON_RECORD = buttonFactory.CreateDeviceButton("Record");
            BUTTON_LEFT = buttonFactory.CreateDeviceButton("Left");
            BUTTON_RIGHT = buttonFactory.CreateDeviceButton("Right");
            BUTTON_MIDDLE = buttonFactory.CreateDeviceButton("Middle");
            BUTTON_F1 = buttonFactory.CreateDeviceButton("F1");
            BUTTON_F2 = buttonFactory.CreateDeviceButton("F2");
            BUTTON_F3 = buttonFactory.CreateDeviceButton("F3");
            BUTTON_F4 = buttonFactory.CreateDeviceButton("F4");
            BUTTON_F5 = buttonFactory.CreateDeviceButton("F5");
            BUTTON_INSTR = buttonFactory.CreateDeviceButton("Instr");
            BUTTON_B1 = buttonFactory.CreateDeviceButton("B1");
            BUTTON_B2 = buttonFactory.CreateDeviceButton("B2");
            BUTTON_B3 = buttonFactory.CreateDeviceButton("B3");
            BUTTON_B4 = buttonFactory.CreateDeviceButton("B4");
            BUTTON_INDEX = buttonFactory.CreateDeviceButton("Index");
            BUTTON_INSERT = buttonFactory.CreateDeviceButton("Insert");
            BUTTON_INDEXINFO = buttonFactory.CreateDeviceButton("IndexInfo");
            BUTTON_BOF = buttonFactory.CreateDeviceButton("BOF");
            BUTTON_EOF = buttonFactory.CreateDeviceButton("EOF");
            BUTTON_NEW = buttonFactory.CreateDeviceButton("New");
            BUTTON_ERASE = buttonFactory.CreateDeviceButton("Erase");
            BUTTON_MENU = buttonFactory.CreateDeviceButton("Menu");

            OnInitializeDriver();

            foreach (PhysicalDevice device in DeviceEnumeration.ToList())
            {
                OnDeviceConnected(new ControllerDeviceConnectionEventArgs(device));
            }
        }

        /// <summary>
        /// Sets up again the devices of that model.
        /// </summary>
        public void InitializeDevice(Guid deviceHandle)
        {
            foreach (PhysicalDevice device in Devices.Where(d => d.ModelId == deviceHandle))
            {
                OnInitializeDevice(device);
            }
        }

        public void Dispose()
        {
            lock (heldTimers)
            {
                foreach (Timer timer in heldTimers)
                {
                    timer.Dispose();
                }
                heldTimers.Clear();
            }
            OnDispose();
        }

        /// <summary>
        /// Starts the SDK: creates its objects and hooks its events.
        /// </summary>
        protected virtual void OnInitializeDriver()
        {
        }

        /// <summary>
        /// Sets up the buttons of a device just taken.
        /// </summary>
        protected abstract void OnInitializeDevice(PhysicalDevice device);

        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// The model id a SupportsController attribute of this handler gives the model name,
        /// Guid.Empty for a model it does not name.
        /// </summary>
        protected Guid FindModelId(string modelName)
        {
            SupportsControllerAttribute supported = GetType()
                .GetCustomAttributes(typeof(SupportsControllerAttribute), true)
                .Cast<SupportsControllerAttribute>()
                .FirstOrDefault(a => string.Equals(a.ModelName, modelName, StringComparison.OrdinalIgnoreCase));
            return supported == null ? Guid.Empty : supported.ModelId;
        }

        /// <summary>
        /// The device of that SDK id, or null. Ids of different numeric types match by value.
        /// </summary>
        protected IPhysicalDevice FindDeviceById(object deviceId)
        {
            string id = Convert.ToString(deviceId);
            return Devices.FirstOrDefault(d => Equals(d.DeviceId, deviceId) || Convert.ToString(d.DeviceId) == id);
        }

        protected IPhysicalDevice FindDeviceById<T>(T deviceId)
        {
            return FindDeviceById((object)deviceId);
        }

        /// <summary>
        /// Sets a button up on the device with the events it reports.
        /// </summary>
        protected void InitializeDeviceButton(PhysicalDevice device, IDeviceButton button, DeviceButtonEvent events)
        {
            device.InitializeButton(button, events);
            lock (devices)
            {
                if (!buttons.Contains(button))
                {
                    buttons.Add(button);
                }
            }
            Raise(DeviceButtonInitialized, new ControllerButtonEventArgs(device, button, events, false));
        }

        /// <summary>
        /// Takes a device (one already taken is left as it is), sets it up and reports it.
        /// </summary>
        protected virtual void OnDeviceConnected(ControllerDeviceConnectionEventArgs args)
        {
            PhysicalDevice device = args.PhysicalDevice;
            if (device == null || FindDeviceById(device.DeviceId) != null)
            {
                return;
            }
            lock (devices)
            {
                devices.Add(device);
            }
            OnInitializeDevice(device);
            Raise(DeviceConnected, args);
        }

        /// <summary>
        /// Drops the device of that id and reports it gone.
        /// </summary>
        protected virtual void OnDeviceDisconnected(ControllerDeviceConnectionEventArgs args)
        {
            lock (devices)
            {
                devices.RemoveAll(d => d == args.PhysicalDevice || Convert.ToString(d.DeviceId) == Convert.ToString(args.PhysicalDevice.DeviceId));
            }
            Raise(DeviceDisconnected, args);
        }

        /// <summary>
        /// The button went down; a hold timer starts when the button reports holds.
        /// </summary>
        protected void OnButtonDown(PhysicalDevice device, IDeviceButton button)
        {
            if (device == null || button == null || !Reports(device, button, DeviceButtonEvent.ButtonDown))
            {
                return;
            }
            button = device.FindButton(button);
            int press = device.Press(button);
            if (Reports(device, button, DeviceButtonEvent.ButtonHeld))
            {
                StartHeldTimer(device, button, press);
            }
            Raise(ButtonDown, new ControllerButtonEventArgs(device, button, DeviceButtonEvent.ButtonDown, false));
        }

        protected void OnButtonUp(PhysicalDevice device, IDeviceButton button)
        {
            if (device == null || button == null || !Reports(device, button, DeviceButtonEvent.ButtonUp))
            {
                return;
            }
            button = device.FindButton(button);
            bool wasHeld = device.Release(button);
            Raise(ButtonUp, new ControllerButtonEventArgs(device, button, DeviceButtonEvent.ButtonUp, wasHeld));
        }

        /// <summary>
        /// A whole press: the handlers call it after the button came up.
        /// </summary>
        protected void OnButtonPressed(PhysicalDevice device, IDeviceButton button)
        {
            if (device == null || button == null || !Reports(device, button, DeviceButtonEvent.ButtonPressed))
            {
                return;
            }
            Raise(ButtonPressed, new ControllerButtonEventArgs(device, device.FindButton(button), DeviceButtonEvent.ButtonPressed, false));
        }

        private static bool Reports(PhysicalDevice device, IDeviceButton button, DeviceButtonEvent buttonEvent)
        {
            return (device.QueryCapabilities(button) & buttonEvent) == buttonEvent;
        }

        private void StartHeldTimer(PhysicalDevice device, IDeviceButton button, int press)
        {
            Timer timer = null;
            timer = new Timer(state =>
            {
                lock (heldTimers)
                {
                    heldTimers.Remove(timer);
                }
                timer.Dispose();
                if (device.Hold(button, press))
                {
                    Raise(ButtonHeld, new ControllerButtonEventArgs(device, button, DeviceButtonEvent.ButtonHeld, true));
                }
            });
            lock (heldTimers)
            {
                heldTimers.Add(timer);
            }
            timer.Change(ButtonHeldDelay, Timeout.Infinite);
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion

        #region Hardware

        // A handler whose devices have no lights, barcode scanner or settings leaves these as they
        // are: they do nothing.

        public virtual void HardwareLightsOn(IPhysicalDevice device, int state)
        {
        }

        public virtual void HardwareLightsOffAll(IPhysicalDevice device)
        {
        }

        public virtual void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert)
        {
        }

        public virtual void HardwareRecordInsert(IPhysicalDevice device, bool recording, bool recordStandby, bool recordInsert)
        {
        }

        public virtual void HardwareBarcodeScanning(IPhysicalDevice device, bool turnOn)
        {
        }

        /// <summary>
        /// Handlers whose devices scan barcodes the older way answer through HardwareGrundigBarcodeScan.
        /// </summary>
        public virtual string HardwareDoBarcodeScan()
        {
            return HardwareGrundigBarcodeScan();
        }

        public virtual string HardwareGrundigBarcodeScan()
        {
            return "";
        }

        public virtual void HardwareIsAuthor()
        {
        }

        public virtual void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int microphoneSetting)
        {
        }

        #endregion
    }
}
