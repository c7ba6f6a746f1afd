/*
 * Add-in device controller that presents a single mock PhysicalDevice whose button events arrive
 * over a virtual channel rather than from local hardware. OnInitializeDriver creates the device,
 * discovers handler classes, opens the channel with HardwareEventSerializer and sets up the file
 * transfer service; OnInitializeDevice then initializes the channel and registers buttons. Each
 * received HardwareEventMessage is routed by device to the matching IHardwareEventHandler, which
 * receives this object through Initialize and calls FireButtonDown, FireButtonUp and
 * FireButtonPressed to raise the base class's button events. Without a virtualization provider the
 * channel stays null and the channel-dependent steps are skipped.
 */
#region Import Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.InputDevice.Handler;
using Drabetia.Client.Services.Composition;
using DrabeTia.Client.TerminalServices.Hardware.Server;
using DrabeTia.Client.Virtualization.Hardware.Server.FileTransfer;
using Drabetia.Client.Services.InputDevice;
using static DrabeTia.Client.Shared.Config;
using DrabeTia.Client.Shared.Extensions;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Drabetia.Dictation.Core.Services.Virtualization;
using DrabeTia.Libraries.Diagnostics;
using Logger = DrabeTia.Libraries.Diagnostics.Logger;

#endregion

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    [AddIn("Virtual Channels", typeof(IControllerHandler),
        Publisher = "DrabeTia Inc. Ltd.",
        Version = "1.0.0.0",
        Description =
            "Server-side device handler for handling hardware events through virtual channels from Citrix or Terminal Services")]
    [SupportsController("Server-Side Virtual Channel Device Handler", AddInGuid)]
    public class VirtualChannelDeviceHandler : DeviceHandlerBase, IFiresButtonEvents
    {
        #region Constants

        private const string AddInGuid = "{7B85D4A6-A529-46ff-8851-83014A763983}";
        private const string AddInName = "Server-Side Virtual Channel Device Handler";
        private const string DeviceVirtualChannelName = "WSDEVIC";
        private const string DefaultFileImportDirectory = "Upload";

        #endregion

        #region Fields

        /// <summary>
        /// Null when OnInitializeDriver found no provider; OnInitializeDevice and OnDispose check
        /// for that.
        /// </summary>
        internal IVirtualChannel Channel;
        private PhysicalDevice device;
        /// <summary>
        /// Built once by InitializeSupportedDevices and left null without a provider;
        /// FindHandlerForDevice throws if it is null or empty.
        /// </summary>
        private IList<IHardwareEventHandler> handlers;
        private IVirtualChannelFileTransferService fileTransferService;

        #endregion

        #region Properties

        protected override IEnumerable<PhysicalDevice> DeviceEnumeration
        {
            // Always yields exactly one item, which is null until OnInitializeDriver has created
            // the mock device.
            get { yield return device; }
        }

        #endregion

        #region Methods

        private void ChannelOnObjectReceived(object sender, VirtualChannelObjectReceivedEventArgs args)
        {
            // A null Value, such as the serializer's result for input under 24 bytes, fails this
            // test and is logged.
            if (!(args.Value is HardwareEventMessage))
            {
                Logger.Warning("Unknown object received (expecting HardwareEventMessage): {0}", args.Value);
                return;
            }

            HardwareEventMessage message = (HardwareEventMessage) args.Value;
            // Messages with any other header type are dropped without logging.
            if (message.Header.MessageType != MessageType.HardwareEvent)
            {
                return;
            }

            Logger.Debug("Message received: {0}", message);

            IHardwareEventHandler handler = FindHandlerForDevice(message.HardwareEvent.Device);
            if (handler == null)
            {
                Logger.Warning("A hardware message was received for an unsupported device: {0}",
                    message.HardwareEvent.Device);
                return;
            }
            // Initialize runs before every message so that the handler's DeviceHandler is this
            // controller. Exceptions from ProcessMessage are not caught here.
            handler.Initialize(this);
            handler.ProcessMessage(message);
        }

        private IHardwareEventHandler FindHandlerForDevice(HardwareDevice hardwareDevice)
        {
            if (handlers == null)
            {
                throw new VirtualChannelException("The collection of device handlers is null!");
            }
            if (handlers.Count == 0)
            {
                throw new VirtualChannelException("The collection of device handlers is initialized, but it's empty!");
            }
            // SingleOrDefault returns null when no handler lists the device and throws
            // InvalidOperationException when two or more do. A handler whose SupportedDevices is
            // null makes Any throw ArgumentNullException.
            return handlers.SingleOrDefault(handler =>
                handler.SupportedDevices.Any(supportedDevice => supportedDevice.Equals(hardwareDevice)));
        }

        protected override void OnInitializeDriver()
        {
            Logger.Info("Initializing {0}", AddInName);

            Logger.Info("Creating mock device");
            // Created before the provider check so that DeviceEnumeration has a device even when
            // the channel is disabled.
            device = new PhysicalDevice(1, new Guid(AddInGuid), AddInName);

            IVirtualChannelServerProvider provider = VirtualChannelServerProviderManager.Instance.GetDefault();
            if (provider == null)
            {
                Logger.Info("Application is not running under any supported virtualization; disabling this device handler.");
                return;
            }

            Logger.Info("Initializing supported devices");
            // Handlers are built before the channel subscribes, since ChannelOnObjectReceived
            // throws when the list is null.
            handlers = InitializeSupportedDevices();

            Logger.Info("Initializing virtual channel");
            Channel = new VirtualChannelServer(DeviceVirtualChannelName, new HardwareEventSerializer(), provider);
            Channel.ObjectReceived += ChannelOnObjectReceived;

            // Called after Channel is assigned because the file transfer service is built on that
            // channel.
            fileTransferService = InitializeFileTransferService();
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "DrabeTia.Client.Virtualization.Hardware.Server.FileTransfer.VirtualChannelFileTransferService")]
        internal IVirtualChannelFileTransferService InitializeFileTransferService()
        {
            Logger.Info("Initializing the virtual channel file transfer service");

            // Lookup order is the HKCU value, then the HKLM value, then
            // Paths.UserWorkingDirectory; a missing key or a non-string value moves on to the next
            // source.
            string importDirectory = null;

            Logger.Info("Getting UserWorkingDirectory from HKCU...");
            RegistryKey basekey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DrabeTia\\General");
            if (basekey != null)
            {
                importDirectory = basekey.GetValue("UserWorkingDirectory") as string;
            }

            Logger.Info("No UserWorkingDirectory in HKCU. Trying HKLM...");
            // Equivalent to importDirectory being null, since a null key leaves it null.
            if (basekey == null || importDirectory == null)
            {
                basekey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DrabeTia\\General");
                if (basekey != null)
                {
                    importDirectory = basekey.GetValue("UserWorkingDirectory") as string;
                }
            }

            if (importDirectory == null)
            {
                Logger.Info("Not in HKLM either. Using default.");
                importDirectory = Paths.UserWorkingDirectory;
            }

            // For example, a working directory of D:\Work gives D:\Work\Upload.
            importDirectory = Path.Combine(importDirectory, DefaultFileImportDirectory);
            Logger.Info("File transfers over virtual channel will be written to: {0}", importDirectory);

            FileTransferSerializer serializer = new FileTransferSerializer(importDirectory);
            VirtualChannelFileTransferService service = new VirtualChannelFileTransferService(Channel, serializer);
            // The service is initialized before it is returned.
            service.Initialize();

            return service;
        }

        internal IList<IHardwareEventHandler> InitializeSupportedDevices()
        {
            Type interfaceType = typeof (IHardwareEventHandler);
            // Every non-abstract, non-interface class in this assembly for which Implements
            // returns true for IHardwareEventHandler is created through its parameterless
            // constructor, so a new handler class here is picked up without registration. A class
            // without such a constructor makes CreateInstance throw MissingMethodException.
            return GetType().Assembly.GetTypes()
                .Where(
                    type =>
                        type.Implements(interfaceType) && type.IsInterface == false
                        && type.IsAbstract == false)
                .Select(type => (IHardwareEventHandler) Activator.CreateInstance(type)).ToList();
        }

        protected override void OnInitializeDevice(PhysicalDevice physicalDevice)
        {
            // No channel means no provider was found, so buttons are not registered either.
            if (Channel == null)
            {
                return;
            }

            Logger.Debug("Initializing {0} virtual channel ({1})", AddInName, DeviceVirtualChannelName);
            try
            {
                // On failure the error is logged and the button registration below is skipped.
                Channel.Initialize();
            }
            catch (Exception e)
            {
                Logger.Warning(e.ToString());
                return;
            }

            Logger.Debug("Initializing {0} button support", AddInName);

            // Registers the five standard buttons for all button events on the device field, not
            // on the physicalDevice argument.
            InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.AllButtonEvents);
            InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.AllButtonEvents);
            InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.AllButtonEvents);
            InitializeDeviceButton(device, BUTTON_STOP, DeviceButtonEvent.AllButtonEvents);
            InitializeDeviceButton(device, BUTTON_RECORD, DeviceButtonEvent.AllButtonEvents);
        }

        protected override void OnDispose()
        {
            Logger.Info("Disposing {0}", AddInName);

            if (Channel != null)
            {
                Channel.Dispose();
            }
        }

        /// <summary>
        /// These bridge methods for IFiresButtonEvents are what handlers call to raise the base
        /// class's protected button events for the given device.
        /// </summary>
        public void FireButtonDown(PhysicalDevice physicalDevice, IDeviceButton button)
        {
            Logger.Debug("FireButtonDown");
            OnButtonDown(physicalDevice, button);
        }

        public void FireButtonUp(PhysicalDevice physicalDevice, IDeviceButton button)
        {
            OnButtonUp(physicalDevice, button);
        }

        public void FireButtonPressed(PhysicalDevice physicalDevice, IDeviceButton button)
        {
            OnButtonPressed(physicalDevice, button);
        }

        #endregion

        #region Device Specific

        /// <summary>
        /// Lighting, recording, barcode and settings requests have no effect on this virtual
        /// device, and HardwareDoBarcodeScan returns an empty string.
        /// </summary>
        public override void HardwareLightsOn(IPhysicalDevice device, int state)
        {
        }

        public override void HardwareLightsOffAll(IPhysicalDevice device)
        {
        }

        public override void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert)
        {
        }

        public override void HardwareRecordInsert(IPhysicalDevice device, bool recording, bool recordStandby,
            bool recordInsert)
        {
        }

        public override void HardwareBarcodeScanning(IPhysicalDevice device, bool turnOn)
        {
        }

        public override string HardwareDoBarcodeScan()
        {
            return String.Empty;
        }

        public override void HardwareIsAuthor()
        {
        }

        public override void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick,
            int microphoneSetting)
        {
        }

        #endregion
    }
}
