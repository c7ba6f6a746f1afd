namespace DrabeTia.Client.Windows.InputDevice {
    using System;

    /// <summary>
    /// A button DeviceManager created for a handler.
    /// </summary>
    public class DeviceButtonCreatedEventArgs : EventArgs {
        public DeviceButtonCreatedEventArgs(DeviceButton button) {
            Button = button;
        }

        public DeviceButton Button { get; private set; }
    }
}
