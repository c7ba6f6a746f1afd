namespace DrabeTia.Client.Windows.InputDevice {
    using System;

    /// <summary>
    /// A message DeviceManager passes on to the client's log.
    /// </summary>
    public class LogEventArgs : EventArgs {
        public enum LogLevel {
            Debug,
            Info,
            Warning,
            Error,
            Fatal
        }

        public LogEventArgs(string message, LogLevel level) {
            Message = message;
            Level = level;
        }

        public string Message { get; private set; }

        public LogLevel Level { get; private set; }
    }
}
