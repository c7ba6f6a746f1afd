/*
 * Describes one audio container type by extension and descriptive name, and creates a new
 * AudioContainer of that type through FactoryAudioContainerInstance.
 */
namespace Core.Audio.Containers
{
    public interface IAudioContainerDescriptor
    {
        /// <summary>
        /// Standard audio container extension (without period, ie, Swiff = "swf")
        /// </summary>
        string Extension { get; }

        /// <summary>
        /// Descriptive name of the Audio Container type ("Shockwave Flash", etc.)
        /// </summary>
        string Description { get; }

        AudioContainer FactoryAudioContainerInstance();
    }
}
