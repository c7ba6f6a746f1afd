/*
 * DeviceManager finds controller handler add-ins through AddInManager, subscribes to their
 * connection and button events, and re-raises each event to its own subscribers, moving the call
 * onto the subscriber's thread when that subscriber needs it. Hardware commands (lights, record
 * insert, barcode, device settings) go to every loaded handler that currently reports at least one
 * device, and most of them target only that handler's first device. The manager also owns the
 * shared list of DeviceButtons that handlers obtain through CreateDeviceButton. Construct it,
 * assign AddInManager, then call Initialize; Dispose disposes every loaded handler.
 */
namespace DrabeTia.Client.Windows.InputDevice {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Security;
    using System.Security.Permissions;
    using System.Linq;
    using Resources;
    using System.Reflection;
    using DrabeTia.Libraries.Diagnostics;
    using Drabetia.Client.Services.Composition;
    using Drabetia.Client.Services.InputDevice;
    using DrabeTia.Client.Shared.AddIns;

    [ToolboxBitmap(typeof(ResFinder), "DrabeTia.Client.Windows.InputDevice.SpeechMike2.png")]
    public class DeviceManager : Component, IDeviceButtonFactoryService {
        /// <summary>
        /// Created empty in the constructor and filled only by InitializeHandlers, so before
        /// Initialize every Hardware* method loops over nothing and Devices yields nothing.
        /// </summary>
        List<IControllerHandler> addIns;

        /// <summary>
        /// Set only after InitializeHandlers returns, so if discovery throws the flag stays false
        /// and a later Initialize call runs discovery again.
        /// </summary>
        bool isInitialized = false;

        /// <summary>
        /// No device is passed here, unlike the other commands, so each handler that has at least
        /// one device chooses its own target.
        /// </summary>
        public void HardwareIsAuthor() {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareIsAuthor();
                }
            }
        }

        /// <summary>
        /// The LED value is passed through unchanged to each handler's first device; its meaning is
        /// defined by the handler.
        /// </summary>
        public void HardwareLightsOn(int LED) {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareLightsOn(controllerHandler.Devices[0], LED);
                }
            }
        }

        public void HardwareLightsOffAll() {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareLightsOffAll(controllerHandler.Devices[0]);
                }
            }
        }

        /// <summary>
        /// Same pattern as the other commands: handlers with an empty Devices list are skipped, so
        /// no Devices[0] lookup is made on an empty list.
        /// </summary>
        public void HardwareLightsOff(bool recordStandby, bool recordInsert) {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareLightsOff(controllerHandler.Devices[0], recordStandby, recordInsert);
                }
            }
        }

        public void HardwareRecordInsert(bool recording, bool recordStandby, bool recordInsert) {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareRecordInsert(controllerHandler.Devices[0], recording, recordStandby, recordInsert);
                }
            }
        }

        public void HardwareBarcodeScanning(bool turnOn) {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareBarcodeScanning(controllerHandler.Devices[0], turnOn);
                }
            }
        }

        /// <summary>
        /// Handlers are asked in list order, and the first non-empty result wins without querying
        /// the rest. Example: A has no devices (skipped), B returns "" (ignored), C returns "123",
        /// so "123" is returned and D is never asked. If no handler gives a value, the result is an
        /// empty string, not null.
        /// </summary>
        public string HardwareDoBarcodeScan() {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    string barcode = controllerHandler.HardwareDoBarcodeScan();
                    if (!string.IsNullOrEmpty(barcode)) {
                        return barcode;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Sent to the handler as a whole rather than to one device, but still only to handlers
        /// that report a device.
        /// </summary>
        public void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int micSetting) {
            foreach (IControllerHandler controllerHandler in addIns) {
                if (controllerHandler.Devices.Count > 0) {
                    controllerHandler.HardwareSetDeviceSettings(toggleButtons, beepSound, buttonClick, micSetting);
                }
            }
        }

        #region events

        public event EventHandler<LogEventArgs> LogMessage;
        /// <summary>
        /// The sender argument is ignored; SyncInvoke always raises the event with this manager as
        /// sender.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnLogMessage(object sender, LogEventArgs e) {
            SyncInvoke(LogMessage, e);
        }

        public event EventHandler<DeviceButtonEventArgs> ButtonHeld;
        public event EventHandler<DeviceButtonEventArgs> ButtonDown;
        public event EventHandler<DeviceButtonEventArgs> ButtonUp;
        public event EventHandler<DeviceButtonEventArgs> ButtonPressed;

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnButtonDown(object sender, DeviceButtonEventArgs e) {
            // A button that arrives as a remoting transparent proxy is not one of the local
            // DeviceButton instances in the buttons list. The exception goes back into the handler
            // that raised the event, and ButtonDown is not raised for it. The same check guards
            // the other three button events.
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(e.Button)) {
                throw new InvalidOperationException("IDeviceButton was not recognised by the host. Please use IDeviceButtonFactoryService.CreateDeviceButton to obtain Device Buttons.");
            }
            SyncInvoke(ButtonDown, e);
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnButtonHeld(object sender, DeviceButtonEventArgs e) {
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(e.Button)) {
                throw new InvalidOperationException("IDeviceButton was not recognised by the host. Please use IDeviceButtonFactoryService.CreateDeviceButton to obtain Device Buttons.");
            }
            SyncInvoke(ButtonHeld, e);
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnButtonUp(object sender, DeviceButtonEventArgs e) {
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(e.Button)) {
                throw new InvalidOperationException("IDeviceButton was not recognised by the host. Please use IDeviceButtonFactoryService.CreateDeviceButton to obtain Device Buttons.");
            }
            SyncInvoke(ButtonUp, e);
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnButtonPressed(object sender, DeviceButtonEventArgs e) {
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(e.Button)) {
                throw new InvalidOperationException("IDeviceButton was not recognised by the host. Please use IDeviceButtonFactoryService.CreateDeviceButton to obtain Device Buttons.");
            }
            SyncInvoke(ButtonPressed, e);
        }

        public event EventHandler<DeviceConnectionEventArgs> DeviceConnected;
        public event EventHandler<DeviceConnectionEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceButtonEventArgs> DeviceButtonInitialized;
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnDeviceConnected(object sender, DeviceConnectionEventArgs e) {
            SyncInvoke(DeviceConnected, e);
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnDeviceDisconnected(object sender, DeviceConnectionEventArgs e) {
            SyncInvoke(DeviceDisconnected, e);
        }
        protected virtual void OnDeviceButtonInitialized(object sender, DeviceButtonEventArgs e) {
            SyncInvoke(DeviceButtonInitialized, e);
        }

        public event EventHandler<DeviceHandlerLifecycleEventArgs> DeviceHandlerLoaded;
        public event EventHandler<DeviceHandlerLifecycleEventArgs> DeviceHandlerUnloaded;
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnDeviceHandlerLoaded(IControllerHandler deviceHandler) {
        }
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnDeviceHandlerUnloaded(IControllerHandler deviceHandler) {
            Logger.Debug("DeviceManager OnDeviceHandlerUnloaded");
        }

        public event EventHandler<DeviceButtonCreatedEventArgs> DeviceButtonCreated;
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnDeviceButtonCreated(object sender, DeviceButtonCreatedEventArgs args) {
            SyncInvoke(DeviceButtonCreated, args);
        }
        #endregion

        /// <summary>
        /// The designer edits this list with the standard CollectionEditor, and Content
        /// serialization makes it write out the buttons themselves rather than a new list. The
        /// getter returns the live list, so changes made by callers affect later CreateDeviceButton
        /// lookups.
        /// </summary>
        [Description("The Buttons provided to plugins.."), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public List<DeviceButton> Buttons {
            get { return buttons; }
        }

        /// <summary>
        /// Holds at most one button per name as long as buttons are added only through
        /// CreateDeviceButton, which searches here before creating.
        /// </summary>
        List<DeviceButton> buttons = new List<DeviceButton>();

        /// <summary>
        /// A null container is allowed; the component is then simply not sited in a container.
        /// </summary>
        public DeviceManager(IContainer container) {
            if (container!=null)
                container.Add(this);

            //Create our list of plugins
            addIns = new List<IControllerHandler>();
        }

        /// <summary>
        /// Names are matched with ordinal ==, so "Record" and "record" would be two different
        /// buttons. A repeated name returns the existing instance and raises no
        /// DeviceButtonCreated. A new name such as "Record" needs the resource
        /// "ButtonRecordDisplayName", or an ArgumentException is thrown and nothing is added.
        /// </summary>
        public Drabetia.Client.Services.InputDevice.IDeviceButton CreateDeviceButton(string name) {
            //See if we already have created it
            DeviceButton button = buttons.Find(delegate(DeviceButton btn) { return btn.Name == name; });
            if (button == null) {
                // Look for a resource. For AKM elements - buttons are named as follows :
                // Resource "ButtonXXXDisplayName" - for instance "ButtonStepBackDisplayName" containing the display name for the given button. 
                string displayName = LangStrings.ResourceManager.GetString("Button" + name + "DisplayName");
                if (displayName == null) {
                    throw new ArgumentException("You must specify a DisplayName for new buttons");
                }
                button = new DeviceButton(name, displayName);
                buttons.Add(button);
                OnDeviceButtonCreated(this, new DeviceButtonCreatedEventArgs(button));
            }
            return button;
        }

        /// <summary>
        /// The displayName argument is not passed on; the display name still comes from the
        /// resource lookup, so a name without a resource throws here too.
        /// </summary>
        public Drabetia.Client.Services.InputDevice.IDeviceButton CreateDeviceButton(string name, string displayName) {
            return CreateDeviceButton(name);
        }

        /// <summary>
        /// Repeated calls after a successful first call return at once, so handlers are not
        /// discovered, subscribed or initialized twice. AddInManager is expected to be assigned
        /// before this call.
        /// </summary>
        public void Initialize() {
            if (isInitialized) {
                return;
            }

            InitializeHandlers();
            isInitialized = true;
        }

        private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args) {
        }

        private void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            Logger.Debug("DeviceManager AppDomain_UnhandledException");
        }

        /// <summary>
        /// The order matters: every handler's events are wired and ButtonHeldDelay is set before
        /// any handler's Initialize runs, so a device connection or button initialization reported
        /// during Initialize already reaches this manager's subscribers.
        /// </summary>
        private void InitializeHandlers() {
            Logger.Debug("InitializeHandlers start");
            // These subscriptions are added on each run of InitializeHandlers; one handler only
            // logs and the other does nothing.
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

            Logger.Debug("InitializeHandlers AddInManager.FindAddIns");
            var foundAddInTokens = AddInManager.FindAddIns<IControllerHandler>();
            // An empty result only logs a warning; the method carries on with an empty add-in
            // list.
            if (!foundAddInTokens.Any()) {
                OnLogMessage(this, new LogEventArgs("Failed to find any hardware addins", LogEventArgs.LogLevel.Warning));
            }

            Logger.Debug("InitializeHandlers Activate each AddInToken");
            foreach (var addInToken in foundAddInTokens) {
                try {
                    // Reading Value is wrapped, so a token whose value throws is logged and left
                    // out of addIns instead of stopping the rest.
                    addIns.Add(addInToken.Value);
                } catch (Exception ex) {
                    OnLogMessage(this, new LogEventArgs(string.Format("Error loading hardware addin: {0}", ex.Message), LogEventArgs.LogLevel.Error));
                }
            }

            Logger.Debug("InitializeHandlers attach event listeners");

            //Attach to events
            foreach (IControllerHandler controllerHandler in addIns) {
                controllerHandler.DeviceConnected += new EventHandler<DeviceConnectionEventArgs>(OnDeviceConnected);
                controllerHandler.DeviceDisconnected += new EventHandler<DeviceConnectionEventArgs>(OnDeviceDisconnected);
                controllerHandler.DeviceButtonInitialized += new EventHandler<DeviceButtonEventArgs>(OnDeviceButtonInitialized);
                controllerHandler.ButtonDown += new EventHandler<DeviceButtonEventArgs>(OnButtonDown);
                controllerHandler.ButtonHeld += new EventHandler<DeviceButtonEventArgs>(OnButtonHeld);
                controllerHandler.ButtonUp += new EventHandler<DeviceButtonEventArgs>(OnButtonUp);
                controllerHandler.ButtonPressed += new EventHandler<DeviceButtonEventArgs>(OnButtonPressed);
                // Set to the same fixed 500 on every handler;
                // DeviceManagerSettings.ButtonHeldDelay has the same default value.
                controllerHandler.ButtonHeldDelay = 500;
                OnDeviceHandlerLoaded(controllerHandler);
            }

            // initialize
            Logger.Debug("InitializeHandlers Initialize Addins");
            // A handler that fails (a missing SDK dll, a driver error) is logged and skipped, so
            // the remaining handlers still initialize.
            foreach (IControllerHandler controllerHandler in addIns) {
                try {
                    // might throw DllNotFound exception (dll is missing)
                    controllerHandler.Initialize(this);
                } catch (Exception ex) {
                    OnLogMessage(this, new LogEventArgs(string.Format("Error loading hardware addin: {0}", ex.Message), LogEventArgs.LogLevel.Error));
                }
            }

            Logger.Debug("InitializeHandlers finish");
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void SyncInvoke<EventArgsType>(EventHandler<EventArgsType> eventHandler, EventArgsType e) where EventArgsType : EventArgs {
            if (eventHandler != null) {
                foreach (EventHandler<EventArgsType> invocation in eventHandler.GetInvocationList()) {
                    ISynchronizeInvoke syncInvoker = invocation.Target as ISynchronizeInvoke;
                    if (syncInvoker != null && syncInvoker.InvokeRequired) {
                        try {
                            syncInvoker.Invoke(invocation, new object[] { this, e });
                        } catch (System.Reflection.TargetInvocationException ex) {
                            if (ex.InnerException != null) {
                                throw;
                            }
                        } catch (ObjectDisposedException) {
                            continue;
                        }
                    } else {
                        try {
                            invocation(this, e);
                        } catch (System.Reflection.TargetInvocationException ex) {
                            if (ex.InnerException != null) {
                                throw ex;
                            }
                        } catch (ObjectDisposedException) {
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The base component is disposed first, then each handler is disposed and the unload hook
        /// is called. The handlers stay in addIns and keep their event subscriptions.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            foreach (IControllerHandler controller in addIns) {
                controller.Dispose();
                OnDeviceHandlerUnloaded(controller);
            }
        }

        /// <summary>
        /// A lazy iterator, so each enumeration reads the handlers' current device lists. Adding to
        /// addIns while it is being enumerated makes the List enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<IPhysicalDevice> Devices {
            get {
                foreach (var addIn in addIns) {
                    foreach (var device in addIn.Devices) {
                        yield return device;
                    }
                }
            }
        }

        /// <summary>
        /// Read only by InitializeHandlers, so it has to be assigned before the first Initialize
        /// call.
        /// </summary>
        public AddInsManager AddInManager { get; set; }
    }
}
