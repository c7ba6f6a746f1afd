/*
 * Event argument that pairs the pressed DeviceButton with its ButtonPressType. Both values come
 * from the only constructor and are read-only, so the Single initializer is always replaced.
 */
using System;
using  Drabetia.Hardware.Olympus.DeviceData.Enums;
namespace Drabetia.Hardware.Olympus.Device
{
    public class ButtonEventArgs : System.EventArgs
    {
        DeviceButton _buttonPressedPressed;
        ButtonPressType _buttonPressType = ButtonPressType.Single;

        public ButtonEventArgs(DeviceButton deviceButtonPressed, ButtonPressType pressType)
        {
            _buttonPressedPressed = deviceButtonPressed;
            _buttonPressType = pressType;
        }

        public DeviceButton ButtonPressed
        {
            get
            {
                return _buttonPressedPressed;
            }
        }
        public ButtonPressType ButtonPressType
        {
            get
            {
                return _buttonPressType;
            }
        }
    }
}
