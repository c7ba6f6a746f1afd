/*
 * Describes one WASAPI endpoint by its device ID and builds render and capture objects for it on
 * demand. The endpoint is looked up again through the enumerator on every access, and each render
 * or capture access returns a new object. Equality and hashing use only the device ID, so two
 * instances for the same endpoint compare equal.
 */
using System;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace Core.Audio.Hardware
{
    public class WasapiHardwareAudioDevice : IHardwareAudioDevice
    {
        private readonly string _deviceId;
        private readonly MMDeviceEnumerator _deviceEnumerator;

        /// <summary>
        /// Looked up by ID on each access rather than cached, so every render or capture object is
        /// built from a fresh lookup.
        /// </summary>
        private MMDevice Device
        {
            get
            {
                return _deviceEnumerator.GetDevice(DeviceId);
            }
        }

        internal WasapiOut Render
        {
            get
            {
                // Shared mode with event-driven synchronisation and 100 ms latency; the caller
                // owns and disposes the returned object.
                var render = new WasapiOut(Device, AudioClientShareMode.Shared, true, 100);
                return render;
            }
        }

        internal WasapiCapture Capture
        {
            get
            {
                var capture = new WasapiCapture(Device);

                return capture;
            }
        }

        public string DeviceName { get; private set; }

        public string DeviceDescription { get; private set; }

        public string DeviceId
        {
            get
            {
                return _deviceId;
            }
        }

        public bool SupportsMixerLevelChange
        {
            get
            {
                throw new NotImplementedException();
            }

            private set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Always reports 100 and ignores writes; no volume is read from or written to the
        /// endpoint.
        /// </summary>
        public double MixerLevel
        {
            get
            {
                return 100;
            }

            set
            {
            }
        }

        public bool SupportsMute { get; private set; }

        public bool Mute
        {
            get;

            set;
        }

        internal WasapiHardwareAudioDevice(MMDevice mmDevice)
        {
            _deviceId = mmDevice.ID;
            _deviceEnumerator = new MMDeviceEnumerator();
            // DeviceName combines both friendly names as "name (device name)"; DeviceDescription
            // is not set here.
            DeviceName = string.Format("{0} ({1})", mmDevice.FriendlyName, mmDevice.DeviceFriendlyName);
        }

        public override string ToString()
        {
            return DeviceName;
        }

        public override int GetHashCode()
        {
            return _deviceId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is WasapiHardwareAudioDevice)
            {
                WasapiHardwareAudioDevice device = obj as WasapiHardwareAudioDevice;
                return _deviceId.Equals(device.DeviceId);
            }

            return false;
        }

        public string DeviceFullName
        {
            get
            { throw new NotImplementedException(); }
        }

        public event EventHandler MixerLevelChanged;

        private void OnMixerLevelChanged()
        {
            EventHandler handler = this.MixerLevelChanged;
            if (handler != null)
            {
                handler.Invoke(this, new EventArgs());
            }
        }
    }
}
