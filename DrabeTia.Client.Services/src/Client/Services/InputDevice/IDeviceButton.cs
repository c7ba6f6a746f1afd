namespace Drabetia.Client.Services.InputDevice
{
    /// <summary>
    /// Interface for encapsulating device buttons in whatever way.
    /// </summary>
    public interface IDeviceButton
    {
        /// <summary>
        /// Is the button active.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Name of button.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Visual name of button.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Get or set the number of times the button was toggled while being held.
        /// </summary>
        int ToggleCount { get; set; }

        /// <summary>
        /// Use the name for the button string reference.
        /// </summary>
        /// <returns></returns>
        string ToString();
    }
}
