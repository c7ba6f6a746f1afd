using System;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Provides access to specific functionality relating to audio equipment.
    /// </summary>
    public partial class AudioDevice : IDisposable
    {
        /// <summary>
        /// The manager of the device.
        /// </summary>
        private olydvmgr.IOLDMAudioControl2 audioControlInterface;

        /// <summary>
        /// The audio type the device supports.
        /// </summary>
        private DeviceTypeKind deviceType;

        /// <summary>
        /// A null interface is accepted here; every operation then returns an error code instead of
        /// throwing.
        /// </summary>
        public AudioDevice(olydvmgr.IOLDMAudioControl2 audioInterface, DeviceTypeKind type)
        {
            this.audioControlInterface = audioInterface;
            this.deviceType = type;
        }

        /// <summary>
        /// Retrieves all audio setting of device.
        /// </summary>
        /// <param name="audioInfo">Audio infomation.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode GetAudioSetting(out HardwareAudioSetting audioInfo)
        {
            // Leaves the out value null when there is no interface, so callers must check the
            // result before reading it.
            audioInfo = null;
            if (this.audioControlInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // Each getter writes its own field directly through the out argument.
            audioInfo = new HardwareAudioSetting();
            // The single & evaluates all three getters even after one fails, so every field gets
            // filled or left at UnSupport. The error is returned only when all three fail; if any
            // one succeeds the result is Success, and the fields that failed still read UnSupport.
            if ((this.GetMicSense(out audioInfo.micSense) != ResultCode.Success) &
                (this.GetLEDControlMode(out audioInfo.ledMode) != ResultCode.Success) &
                (this.GetLEDSwitchCondition(out audioInfo.ledSwitch) != ResultCode.Success))
            {
                return ResultCode.ErrorGetAnyData;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Set all datas of Audio setting for Device and Driver.
        /// </summary>
        /// <param name="audioInfo">Hardware audio Infomation.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetAudioSetting(HardwareAudioSetting audioInfo)
        {
            if (audioInfo == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            if (this.audioControlInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // Set to true by any failing setter. Each later setting is still attempted, so one
            // failure does not stop the rest from being applied.
            bool ret = false;
            // Set Mic sense
            if (audioInfo.micSense != AudioRecSense.UnSupport)
            {
                if (this.SetMicSense(audioInfo.micSense) != ResultCode.Success)
                {
                    ret = true;
                }
            }
            // Set LED-Control mode.
            if (audioInfo.ledMode != LEDControlMode.UnSupport)
            {
                if (this.SetLEDControlMode(audioInfo.ledMode) != ResultCode.Success)
                {
                    ret = true;
                }
            }
            // Set LED-Switch condition.
            if (audioInfo.ledSwitch != LEDSwitchCondition.UnSupport)
            {
                if (this.SetLEDSwitchCondition(audioInfo.ledSwitch) != ResultCode.Success)
                {
                    ret = true;
                }
            }
            // A single ErrorSetAnyData covers any number of failed setters. The caller cannot tell
            // which setting was rejected.
            if (ret)
            {
                return ResultCode.ErrorSetAnyData;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Retrieves the MicSense of the Audio-Subsystem.
        /// </summary>
        /// <param name="micSense"> the MicSense of the Audio-Subsystem.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode GetMicSense(out AudioRecSense micSense)
        {
            // Falls back to UnSupport, so on any failure the value matches the "skip" marker that
            // SetAudioSetting uses.
            micSense = AudioRecSense.UnSupport;
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                // The device value is cast straight to the enum without a range check, so an
                // unknown number becomes an unnamed enum value.
                micSense = (AudioRecSense)this.audioControlInterface.MicSense;
            }
            catch (Exception)
            {
                // Any exception from the device interface becomes a generic Error here, while the
                // LED methods report ErrorNoSupport instead.
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Sets the MicSense of the Audio-Subsystem.
        /// </summary>
        /// <param name="micSense"> the MicSense of the Audio-Subsystem.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetMicSense(AudioRecSense micSense)
        {
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                // The enum's numeric value is passed to the device as is.
                this.audioControlInterface.MicSense = ((uint)micSense);
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Retrieves the LED-Control mode of the Audio-Subsystem
        /// </summary>
        /// <param name="ledMode">the LED-Control mode of the Audio-Subsystem</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode GetLEDControlMode(out LEDControlMode ledMode)
        {
            ledMode = LEDControlMode.UnSupport;
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                ledMode = (LEDControlMode)this.audioControlInterface.LEDCtrlMode;
            }
            catch (Exception)
            {
                // An exception here is reported as the device not supporting LED control, not as a
                // general failure.
                return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Sets the LED-Control mode of the Audio-Subsystem
        /// </summary>
        /// <param name="ledMode">the LED-Control mode of the Audio-Subsystem</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetLEDControlMode(LEDControlMode ledMode)
        {
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                this.audioControlInterface.LEDCtrlMode = ((uint)ledMode);
            }
            catch (Exception)
            {
                return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Retrieves the LED-Switch condition of the Audio-Subsystem
        /// </summary>
        /// <param name="ledSwitch">the LED-Switch condition</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode GetLEDSwitchCondition(out LEDSwitchCondition ledSwitch)
        {
            ledSwitch = LEDSwitchCondition.UnSupport;
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                ledSwitch = (LEDSwitchCondition)this.audioControlInterface.LEDSwitch;
            }
            catch (Exception)
            {
                return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Sets the LED-Switch condition of the Audio-Subsystem
        /// </summary>
        /// <param name="ledSwitch">the LED-Switch condition</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetLEDSwitchCondition(LEDSwitchCondition ledSwitch)
        {
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoData;
                }
                this.audioControlInterface.LEDSwitch = ((uint)ledSwitch);
            }
            catch (Exception)
            {
                // Unlike the other LED methods, an exception here is reported as a device manager
                // API error.
                return ResultCode.ErrorDeviceManagerAPI;
            }
            return ResultCode.Success;

        }

        /// <summary>
        /// Controls the LED that is displayed when the DR is inserted.
        /// </summary>
        /// <param name="status">the setting value of state.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetDrInsertLED(DrLEDSwitchStatus status)
        {
            try
            {
                if (this.audioControlInterface == null)
                {
                    // This method alone reports a missing interface as ErrorNoInterface; every
                    // other member returns ErrorNoData.
                    return ResultCode.ErrorNoInterface;
                }
                this.audioControlInterface.DrInsertLED = ((uint)status);
            }
            catch (Exception)
            {
                return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Success;

        }

        /// <summary>
        /// Releases the COM object once and clears the field, so a second Dispose does nothing and
        /// later calls return the no-interface error codes.
        /// </summary>
        public void Dispose()
        {
            if (this.audioControlInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.audioControlInterface);
                this.audioControlInterface = null;
            }
        }
    }
}
