using System;
using System.Collections;
using System.Collections.Generic;

namespace Drabetia.Client.Services.InputDevice
{
    /// <summary>
    /// Representation of an input device button state.
    /// </summary>
    [Flags]
    public enum DeviceButtonEvent
    {
        /// <summary>
        /// Flag values are powers of two, 1, 2, 4 and 8, so QueryCapabilities can return several at
        /// once, such as Down and Up as 3.
        /// </summary>
        ButtonDown = 1,

        ButtonUp = ButtonDown << 1,

        ButtonHeld = ButtonDown << 2,

        ButtonPressed = ButtonDown << 3,

        /// <summary>
        /// Every event kind; the three names come from successive versions of the handlers.
        /// </summary>
        All = ButtonDown | ButtonUp | ButtonHeld | ButtonPressed,

        AllButtonEvents = All,

        PressReleaseHold = All
    }
    
    /// <summary>
    /// Interface for encapsulating hardware device management, buttons and polling.
    /// </summary>
    public interface IControllerHandler
    {
        #region Events

        /// <summary>
        /// Raised per button event; a device reports only the events that QueryCapabilities returns
        /// for that button.
        /// </summary>
        event EventHandler<DeviceButtonEventArgs> ButtonDown;

        event EventHandler<DeviceButtonEventArgs> ButtonHeld;

        event EventHandler<DeviceButtonEventArgs> ButtonUp;

        event EventHandler<DeviceButtonEventArgs> ButtonPressed;

        event EventHandler<DeviceConnectionEventArgs> DeviceConnected;

        event EventHandler<DeviceConnectionEventArgs> DeviceDisconnected;

        /// <summary>
        /// Raised as each button is set up during Initialize.
        /// </summary>
        event EventHandler<DeviceButtonEventArgs> DeviceButtonInitialized; 
        #endregion

        #region Properties

        /// <summary>
        /// Gets a list of buttons implemented by the transport controller.
        /// </summary>
        IList<IDeviceButton> Buttons { get; }

        /// <summary>
        /// Gets a list of input command providers.  These are not output devices.
        /// </summary>
        IList<IPhysicalDevice> Devices { get; }

        /// <summary>
        /// Gets or sets the time to delay pressing a button.
        /// </summary>
        int ButtonHeldDelay { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize input devices given with a button factory service instance.
        /// </summary>
        /// <param name="buttonQueryService">An implementation of IButtonQueryService</param>
        void Initialize(IDeviceButtonFactoryService buttonQueryService);

        /// <summary>
        /// Dispose the object.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Initialize a device handle.  To be noted, GuIDs are returned from a hardware device management db for hardware device creation.
        /// </summary>
        /// <param name="deviceHandle"></param>
        void InitializeDevice(Guid deviceHandle);

        /// <summary>
        /// Turn on lights for device.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="LED"></param>
        void HardwareLightsOn(IPhysicalDevice device, int LED);

        /// <summary>
        /// Turn all lights off for a device.
        /// </summary>
        /// <param name="device"></param>
        void HardwareLightsOffAll(IPhysicalDevice device);

        /// <summary>
        /// Turn lights off.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="recordStandby"></param>
        /// <param name="recordInsert"></param>
        void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert);

        /// <summary>
        /// Set the Record (Insert) light to a record state.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="recording"></param>
        /// <param name="recordStandby"></param>
        /// <param name="recordInsert"></param>
        void HardwareRecordInsert(IPhysicalDevice device, bool recording, bool recordStandby, bool recordInsert);

        /// <summary>
        /// Turn on or off the bar code scanning.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="turnOn"></param>
        void HardwareBarcodeScanning(IPhysicalDevice device, bool turnOn);

        /// <summary>
        /// Do the device barcode scan.
        /// </summary>
        /// <returns></returns>
        string HardwareDoBarcodeScan();

        /// <summary>
        /// Is the device an author device?
        /// </summary>
        void HardwareIsAuthor();

        /// <summary>
        /// Set the device settings for the hardware using the options specified.
        /// </summary>
        /// <param name="toggleButtons"></param>
        /// <param name="beepSound"></param>
        /// <param name="buttonClick"></param>
        /// <param name="microphoneSetting"></param>
        void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int microphoneSetting);

        #endregion
    }
}
