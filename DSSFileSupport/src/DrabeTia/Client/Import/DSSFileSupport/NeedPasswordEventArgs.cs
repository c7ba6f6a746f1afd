using System;

namespace DrabeTia.Client.Import.DSSFileSupport
{
    /// <summary>
    /// Asks the user interface for the password of an encrypted dictation file. The handler sets
    /// Password; an empty password ends the attempts.
    /// </summary>
    public class NeedPasswordEventArgs : EventArgs
    {
        public NeedPasswordEventArgs(string deviceId, bool promptPassword)
        {
            DeviceId = deviceId;
            PromptPassword = promptPassword;
            Password = string.Empty;
        }

        /// <summary>
        /// The device the file was recorded on, whose password is asked for.
        /// </summary>
        public string DeviceId { get; private set; }

        /// <summary>
        /// True when an earlier password failed, so the user is asked again.
        /// </summary>
        public bool PromptPassword { get; private set; }

        public string Password { get; set; }
    }

    public delegate void NeedPasswordEventHandler(object sender, NeedPasswordEventArgs e);
}
