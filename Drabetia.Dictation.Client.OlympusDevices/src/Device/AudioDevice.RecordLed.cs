using System;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    public partial class AudioDevice
    {
        /// <summary>
        /// Controls the record LED of a DR: lit, blinking or off, in the given colour.
        /// </summary>
        /// <param name="color">the colour of the LED.</param>
        /// <param name="status">the setting value of state.</param>
        /// <returns>Result of the operation.</returns>
        public ResultCode SetDrRecLED(DrLEDColor color, DrLEDSwitchStatus status)
        {
            try
            {
                if (this.audioControlInterface == null)
                {
                    return ResultCode.ErrorNoInterface;
                }
                this.audioControlInterface.SetDrRecLED((uint)color, (uint)status);
            }
            catch (Exception)
            {
                return ResultCode.ErrorNoSupport;
            }
            return ResultCode.Success;
        }
    }
}
