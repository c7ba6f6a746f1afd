/*
 * Base interface of every plug-in, letting callers switch each one on or off.
 */
namespace Core.Audio.Extensibility
{
    public interface IExtensibilityInterface
    {
        /// <summary>
        /// Gets or sets a value indicating whether the plug-in controller is enabled.
        /// </summary>
        bool ExtensibilityEnabled { get; set; }
    }
}
