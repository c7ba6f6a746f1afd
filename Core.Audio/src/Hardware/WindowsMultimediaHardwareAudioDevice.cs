/*
 * Wraps one WinMM input or output device number together with its mixer line. The constructor
 * splits the product name into a name, a description and an instance number. Volume and mute
 * controls are looked up on the first access to a mixer member and cached. When a control is
 * missing, the level reads as 100, mute reads as false and writes are ignored. Equality and
 * hashing both use the component type, device number and full name.
 */
using System;
using System.Text.RegularExpressions;
using Core.Audio.Logging;
using NAudio;
using NAudio.Mixer;


namespace Core.Audio.Hardware
{
    public class WindowsMultimediaHardwareAudioDevice : Core.Audio.Hardware.IHardwareAudioDevice
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Group 1 is an optional run of digits followed by "- ", and the rest of the text follows;
        /// for "2- USB Audio" group 1 is "2".
        /// </summary>
        private readonly Regex _deviceDetailsRegex = new Regex(@"^(?:([0-9]*)- )?(.*)");

        private readonly MixerLine _mixerLine;

        private UnsignedMixerControl _volumeControl;
        private BooleanMixerControl _muteControl;

        /// <summary>
        /// Set once InitializeMixerControls has run, so the controls are searched at most once even
        /// when none are found.
        /// </summary>
        bool mixerControlsInitialized = false;

        public int DeviceId { get; private set; }

        public string DeviceName { get; private set; }
        
        public string DeviceFullName { get; private set; }

        public int InstanceId { get; private set; }

        public string DeviceDescription { get; private set; }

        public MixerLineComponentType ComponentType
        {
            get { return _mixerLine.ComponentType; }
        }

        public bool SupportsMixerLevelChange
        {
            get
            {
                if (!mixerControlsInitialized)
                {
                    InitializeMixerControls();
                }

                return _volumeControl != null;
            }
        }


        public event EventHandler MixerLevelChanged;

        public double MixerLevel
        {
            get
            {
                // if we don't have an Volume control, act like the device is at 100%
                if (!SupportsMixerLevelChange)
                {
                    return 100;
                }

                return this._volumeControl.Percent;
            }

            set
            {
                if (!mixerControlsInitialized)
                {
                    InitializeMixerControls();
                }

                if (_volumeControl == null)
                {
                    return;
                }

                if (_volumeControl.Percent.Equals(value))
                {
                    return;
                }

                // Only raise the event if the value has changed.
                try
                {
                    // A driver failure is logged and returns before the event, so
                    // MixerLevelChanged fires only after a successful write.
                    this._volumeControl.Percent = value;
                }
                catch (MmException ex)
                {
                    Logger.Warning("An error occurred when attempting to change the MixerLevel: {0}", ex.Message);
                    return;
                }

                var handler = this.MixerLevelChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }


        public bool SupportsMute
        {
            get
            {
                if (!mixerControlsInitialized)
                {
                    InitializeMixerControls();
                }

                return _muteControl != null;
            }
        }

        public bool Mute 
        {
            get
            {
                // SupportsMute runs the control lookup first, so _muteControl is set before it is
                // read; without a mute control this is false.
                return this.SupportsMute && this._muteControl.Value;
            }
            set
            {
                if (!mixerControlsInitialized)
                {
                    InitializeMixerControls();
                }

                if (_muteControl == null)
                {
                    return;
                }

                // only set Mute if mute control is supported
                if (SupportsMute)
                {
                    this._muteControl.Value = value;
                }
            }
        }

        /// <summary>
        /// Both capability overloads pass only the product name through.
        /// </summary>
        internal WindowsMultimediaHardwareAudioDevice(MixerLine mixerLine, NAudio.Wave.WaveOutCapabilities capabilities, int deviceId) :
            this(mixerLine, capabilities.ProductName, deviceId)
        {
        }

        internal WindowsMultimediaHardwareAudioDevice(MixerLine mixerLine, NAudio.Wave.WaveInCapabilities capabilities, int deviceId) :
            this(mixerLine, capabilities.ProductName, deviceId)
        {
        }

        internal WindowsMultimediaHardwareAudioDevice(MixerLine mixerLine, string deviceName, int deviceId)
        {
            this.DeviceId = deviceId;
            this.DeviceFullName = deviceName;
            this._mixerLine = mixerLine;

            ExtractDeviceDetails(deviceName);
        }

        private void InitializeMixerControls()
        {
            // If the line has several volume or mute controls, the last matching one wins.
            foreach (MixerControl control in _mixerLine.Controls)
            {
                if (control.ControlType == MixerControlType.Volume && control is UnsignedMixerControl)
                {
                    this._volumeControl = control as UnsignedMixerControl;
                }
                else if (control.ControlType == MixerControlType.Mute && control is BooleanMixerControl)
                {
                    this._muteControl = control as BooleanMixerControl;
                }
            }

            mixerControlsInitialized = true;
        }

        /// <summary>
        /// Splits a name of the form "description (inner)" at its last balanced bracket pair.
        /// Example "Speakers (USB)": endIndex is 13, the walk back stops on '(' at 9, and count
        /// becomes 10. The inner text is then "USB" and the description is Substring(0, 8),
        /// "Speakers", dropping the bracket and the space before it.
        /// </summary>
        private void ExtractDeviceDetails(string fullName)
        {
            // If there is no trailing bracket, assume there is only a device name
            if (fullName.LastIndexOf(')') == -1)
            {
                this.DeviceDescription = string.Empty;
                this.DeviceName = fullName;

                return;
            }

            int balanceCount = 1;
            int endIndex = fullName.LastIndexOf(')');
            int count = endIndex;

            // Walks left, adding one per ')' and subtracting one per '(', so nested brackets as in
            // "Mic (Realtek (R) Audio)" resolve to the outer pair. Every closing bracket needs a
            // matching opening one to its left.
            while (balanceCount != 0)
            {
                count--;

                if (fullName[count] == ')')
                {
                    balanceCount++;
                }

                if (fullName[count] == '(')
                {
                    balanceCount--;
                }
            }

            count++;

            Match match = _deviceDetailsRegex.Match(fullName.Substring(count, endIndex - count));

            int instanceId = 0;
            if (match.Groups[1].Value.Length > 0)
            {
                // A prefix that does not parse, such as one too large for int, leaves instanceId
                // at 0, the same as a name with no prefix.
                int.TryParse(match.Groups[1].Value, out instanceId);
            }

            this.DeviceDescription = fullName.Substring(0, count - 2);
            this.InstanceId = instanceId;
            // Group 0 is the whole match, so DeviceName keeps any "2- " prefix.
            this.DeviceName = match.Groups[0].Value;
        }

        public override string ToString()
        {
            return DeviceFullName;
        }

        public override int GetHashCode()
        {
            // Built from the same three values Equals compares, so equal devices hash alike.
            return (ComponentType.ToString() + "|" + DeviceFullName + "|" + DeviceId.ToString()).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is WindowsMultimediaHardwareAudioDevice)
            {
                WindowsMultimediaHardwareAudioDevice mmDevice = obj as WindowsMultimediaHardwareAudioDevice;
                return (mmDevice.ComponentType == this.ComponentType) && (mmDevice.DeviceId == this.DeviceId) && (mmDevice.DeviceFullName == this.DeviceFullName);
            }

            return false;
        }
    }
}
