/*
 * Translates events from the one device listed in its constructor, where wParam alone encodes both
 * which button changed and in which direction. ProcessMessage lets the base class validate the
 * device. It then derives the StandardButtons entry and the down or up event from that single code
 * and passes both to HandleButton.
 */
#region Using Directives

using Drabetia.Client.Services.InputDevice;
using DrabeTia.Libraries.Diagnostics;
using DeviceButtonEvent=Drabetia.Client.Services.InputDevice.DeviceButtonEvent;

#endregion

namespace DrabeTia.Client.Virtualization.Hardware.Server.Handlers
{
    public class OlympusRS23RS24HardwareEventHandler : HardwareEventHandlerBase
    {
        #region Constructors

        public OlympusRS23RS24HardwareEventHandler()
            : base(new[] {HardwareDevice.OlympusRS23RS24})
        {
        }

        #endregion

        #region Methods

        public override void ProcessMessage(HardwareEventMessage message)
        {
            base.ProcessMessage(message);
            // WindowMessage is not read here; only wParam decides the event. For example, 0x8004
            // becomes Rewind with ButtonUp.
            ButtonEvent buttonEvent = (ButtonEvent)message.HardwareEvent.wParam;
            HandleButton(ConvertButton(buttonEvent), ConvertEvent(buttonEvent));
        }

        private DeviceButtonEvent ConvertEvent(ButtonEvent state)
        {
            switch (state)
            {
                case ButtonEvent.PlayOn:
                case ButtonEvent.RewindOn:
                case ButtonEvent.FastForwardOn:
                    return DeviceButtonEvent.ButtonDown;
                case ButtonEvent.PlayOff:
                case ButtonEvent.RewindOff:
                case ButtonEvent.FastForwardOff:
                    return DeviceButtonEvent.ButtonUp;
                // An unknown code, say 0x10, is logged here and also by ConvertButton. The null
                // button and the 0 event then make HandleButton fire nothing.
                default:
                    LogUnhandledButtonEvent((int) state);
                    return default(DeviceButtonEvent);
            }
        }

        private IDeviceButton ConvertButton(ButtonEvent button)
        {
            switch (button)
            {
                case ButtonEvent.FastForwardOn:
                case ButtonEvent.FastForwardOff:
                    return StandardButtons.FastForward;
                case ButtonEvent.RewindOn:
                case ButtonEvent.RewindOff:
                    return StandardButtons.Rewind;
                case ButtonEvent.PlayOn:
                case ButtonEvent.PlayOff:
                    return StandardButtons.Play;
                default:
                    LogUnhandledButton((int) button);
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Each Off code is its On code plus 0x8000. A new code must be listed in both
        /// ConvertButton and ConvertEvent before it can fire.
        /// </summary>
        internal enum ButtonEvent : uint
        {
            PlayOn = 0x02,
            RewindOn = 0x04,
            FastForwardOn = 0x08,
            PlayOff = 0x8002,
            RewindOff = 0x8004,
            FastForwardOff = 0x8008
        }
    }
}
