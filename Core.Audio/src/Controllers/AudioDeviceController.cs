using System;
using System.Collections.Generic;
using Core.Audio.Hardware;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// Provides the ability to configure the audio subsystem Audio Engine to choose different recording and listening devices.
    ///     It can be used to pause the system manager from automatically choosing and updating audio devices. This is useful
    ///     when interacting with Audio Track controller that may be quick to read and write streams. By disabling, the engine
    ///     from making too many changes to the device, streaming can be a little more predictable.
    /// </summary>
    public class AudioDeviceController : IAudioDeviceController, IDeviceController, IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Returns a copy of the audio device manager. By default, it will choose the current system hardware devices if available.
        /// </summary>
        /// <returns> An instance of the audio device controller with automatic configuration of audio hardware. </returns>
        public static AudioDeviceController DevicesManager()
        {
            // Each call creates a new instance. Every member forwards to the static
            // AudioDevicesManager, so all instances read and change the same device state.
            return new AudioDeviceController();
        }

        /// <summary>
        /// Internal constructor: outside the assembly, instances come only from DevicesManager.
        /// </summary>
        internal AudioDeviceController()
        {
        }

        #region Properties

        /// <summary>
        /// Obtains a collection of input hardware devices since the control was first initialized.
        /// </summary>
        public IList<IHardwareAudioDevice> InputDevices
        {
            get { return AudioDevicesManager.InputDevices; }
        }

        /// <summary>
        /// Obtains a collection of input hardware devices that are connected to the system now.
        /// </summary>
        public IList<IHardwareAudioDevice> CurrentInputDevices
        {
            get { return AudioDevicesManager.CurrentInputDevices; }
        }

        /// <summary>
        /// Obtains a collection of output hardware devices that are currently connected to the system.
        /// </summary>
        public IList<IHardwareAudioDevice> CurrentOutputDevices
        {
            get { return AudioDevicesManager.CurrrentOutputDevices; }
        }

        /// <summary>
        /// Obtains a collection of output hardware devices since the control was first initialized.
        /// </summary>
        public IList<IHardwareAudioDevice> OutputDevices
        {
            get { return AudioDevicesManager.OutputDevices; }
        }

        /// <summary>
        /// Gets or sets the default input hardware device.
        /// </summary>
        public IHardwareAudioDevice InputDevice
        {
            get { return AudioDevicesManager.InputDevice; }
            // Changes the selection for every instance and every controller that shares
            // AudioDevicesManager.
            set { AudioDevicesManager.InputDevice = value; }
        }

        /// <summary>
        /// Gets or sets the default output hardware device.
        /// </summary>
        public IHardwareAudioDevice OutputDevice
        {
            get { return AudioDevicesManager.OutputDevice; }
            // The same shared effect applies to the output device.
            set { AudioDevicesManager.OutputDevice = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the audio pipeline supports audio input streaming.
        /// </summary>
        public bool SystemSupportsInput
        {
            get { return AudioDevicesManager.SystemSupportsInput; }
        }

        /// <summary>
        /// Gets a value indicating whether the audio pipeline supports audio output streaming.
        /// </summary>
        public bool SystemSupportsOutput
        {
            get { return AudioDevicesManager.SystemSupportsOutput; }
        }

        #endregion

        #region Interface implementation

        /// <summary>
        /// Explicit implementation, so these are reachable only through IAudioDeviceController.
        /// </summary>
        IAudioHardwareIn IAudioDeviceController.GetAudioInInterface()
        {
            return AudioDevicesManager.GetAudioInInterface();
        }

        IAudioHardwareOut IAudioDeviceController.GetAudioOutInterface()
        {
            return AudioDevicesManager.GetAudioOutInterface();
        }

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the current active recording/input device has changed.
        /// </summary>
        public event SelectedHardwareDeviceChangedEventHandler InputDeviceChanged
        {
            // Handlers are stored on the static manager, not on this instance. A subscriber
            // therefore stays referenced until it is removed, even after this object is disposed
            // or collected.
            add { AudioDevicesManager.InputDeviceChanged += value; }
            remove { AudioDevicesManager.InputDeviceChanged -= value; }
        }

        /// <summary>
        ///   Event raised when the current active listening/output device has changed.
        /// </summary>
        public event SelectedHardwareDeviceChangedEventHandler OutputDeviceChanged
        {
            add { AudioDevicesManager.OutputDeviceChanged += value; }
            remove { AudioDevicesManager.OutputDeviceChanged -= value; }
        }

        /// <summary>
        /// Event raised when the input device collection has changed.
        /// </summary>
        public event EventHandler HardwareInputDeviceListChanged
        {
            add { AudioDevicesManager.HardwareInputDeviceListChanged += value; }
            remove { AudioDevicesManager.HardwareInputDeviceListChanged -= value; }
        }

        /// <summary>
        /// Event raised when the output device collection has changed.
        /// </summary>
        public event EventHandler HardwareOutputDeviceListChanged
        {
            add { AudioDevicesManager.HardwareOutputDeviceListChanged += value; }
            remove { AudioDevicesManager.HardwareOutputDeviceListChanged -= value; }
        }

        /// <summary>
        /// Event raised when the current audio device has been removed or disconnected.
        /// </summary>
        public event HardwareDeviceChangedEventHandler InputHardwareDeviceRemoved
        {
            add { AudioDevicesManager.InputHardwareDeviceRemoved += value; }
            remove { AudioDevicesManager.InputHardwareDeviceRemoved -= value; }
        }

        /// <summary>
        /// Event raised when a new audio device has been added or connected.
        /// </summary>
        public event HardwareDeviceChangedEventHandler InputHardwareDeviceAdded
        {
            add { AudioDevicesManager.InputHardwareDeviceAdded += value; }
            remove { AudioDevicesManager.InputHardwareDeviceAdded -= value; }
        }

        /// <summary>
        /// Event raised when a current audio output device has been removed or disconnected.
        /// </summary>
        public event HardwareDeviceChangedEventHandler OutputHardwareDeviceRemoved
        {
            add { AudioDevicesManager.OutputHardwareDeviceRemoved += value; }
            remove { AudioDevicesManager.OutputHardwareDeviceRemoved -= value; }
        }

        /// <summary>
        ///  Event raised when a new audio output device has been added or connected.
        /// </summary>
        public event HardwareDeviceChangedEventHandler OutputHardwareDeviceAdded
        {
            add { AudioDevicesManager.OutputHardwareDeviceAdded += value; }
            remove { AudioDevicesManager.OutputHardwareDeviceAdded -= value; }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds no resources of its own. Disposing only sets the flag and leaves any handlers
        /// added through this instance attached to the manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;
        }

        ~AudioDeviceController()
        {
            Dispose(false);
        }

        #endregion

    }
}
