namespace Drabetia.Client.Services.InputDevice
{
    /// <summary>
    /// Interface for creating IDeviceButton.
    /// </summary>
    public interface IDeviceButtonFactoryService
    {
        /// <summary>
        /// Create a device button with given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        IDeviceButton CreateDeviceButton(string name);
        
        /// <summary>
        /// Create a device button with given name and display name.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        IDeviceButton CreateDeviceButton(string name, string displayName);
    }
}
