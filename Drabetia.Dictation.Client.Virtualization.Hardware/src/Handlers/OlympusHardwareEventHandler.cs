/*
 * Translates events from the one device listed in its constructor into standard button presses.
 * The emulated window message number identifies the button, and wParam carries whether it went on
 * or off. Both are mapped to shared StandardButtons and DeviceButtonEvent values, and the base
 * class then decides whether to fire anything.
 */
#region Using Directives

using Drabetia.Client.Services.InputDevice;
using DrabeTia.Libraries.Diagnostics;

#endregion

namespace DrabeTia.Client.Virtualization.Hardware.Server.Handlers
{
    public class OlympusHardwareEventHandler : HardwareEventHandlerBase
    {
        internal enum Button : uint
        {
            Rewind = 1544,
            Play = 1545,
            FastForward = 1546,
            DeviceChange = 1551
        }

        internal enum ButtonState
        {
            On = 1,
            Off = 2
        }

        #region Constructors

        public OlympusHardwareEventHandler()
            : base(new[] {HardwareDevice.OlympusRS28})
        {
        }

        #endregion

        #region Methods

        public override void ProcessMessage(HardwareEventMessage message)
        {
            base.ProcessMessage(message);
            // The WindowMessage value is reinterpreted as a device-specific button code; codes
            // outside this enum reach the default case of ConvertButton and are logged.
            Button button = (Button)message.HardwareEvent.WindowMessage;
            ButtonState state = (ButtonState)(int)message.HardwareEvent.wParam;
            HandleButton(ConvertButton(button), ConvertEvent(state));
        }

        private DeviceButtonEvent ConvertEvent(ButtonState state)
        {
            switch (state)
            {
                case ButtonState.On:
                    return DeviceButtonEvent.ButtonDown;
                case ButtonState.Off:
                    return DeviceButtonEvent.ButtonUp;
                default:
                    LogUnhandledButtonEvent((int) state);
                    // default(DeviceButtonEvent) is 0, which HandleButton treats as nothing to
                    // fire.
                    return default(DeviceButtonEvent);
            }
        }

        private IDeviceButton ConvertButton(Button button)
        {
            switch (button)
            {
                case Button.Rewind:
                    return StandardButtons.Rewind;
                case Button.Play:
                    return StandardButtons.Play;
                case Button.FastForward:
                    return StandardButtons.FastForward;
                case Button.DeviceChange:
                    // DeviceChange is recognised but yields null, so HandleButton returns without
                    // firing, and nothing is logged as unhandled.
                    return null;
                default:
                    LogUnhandledButton((int) button);
                    return null;
            }
        }

        #endregion
    }
}
