/*
 * Holds one shared IDeviceButton per standard button name, built once in the static constructor
 * and keyed by that name, so each property returns the same instance on every call. Handlers
 * return these instances to HandleButton, where they are passed to PhysicalDevice.IsDepressed and
 * the fire methods.
 */
using System.Collections.Generic;
using Drabetia.Client.Services.InputDevice;
using DrabeTia.Client.Windows.InputDevice;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    public static class StandardButtons
    {
        private const string PlayButton = "Play";
        private const string FastForwardButton = "FastForward";
        private const string RewindButton = "Rewind";
        private const string RecordButton = "Record";
        private const string StopButton = "Stop";

        /// <summary>
        /// Not modified after the static constructor; a lookup for a name not added there would
        /// throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, IDeviceButton> buttons;

        static StandardButtons()
        {
            // Each DeviceButton is named with the same string as its key.
            buttons = new Dictionary<string, IDeviceButton>
                      {
                          {PlayButton, new DeviceButton(PlayButton)},
                          {FastForwardButton, new DeviceButton(FastForwardButton)},
                          {RewindButton, new DeviceButton(RewindButton)},
                          {RecordButton, new DeviceButton(RecordButton)},
                          {StopButton, new DeviceButton(StopButton)}
                      };
        }

        public static IDeviceButton FastForward
        {
            get { return buttons[FastForwardButton]; }
        }

        public static IDeviceButton Play
        {
            get { return buttons[PlayButton]; }
        }

        public static IDeviceButton Rewind
        {
            get { return buttons[RewindButton]; }
        }

        public static IDeviceButton Record
        {
            get { return buttons[RecordButton]; }
        }

        public static IDeviceButton Stop
        {
            get { return buttons[StopButton]; }
        }
    }
}
