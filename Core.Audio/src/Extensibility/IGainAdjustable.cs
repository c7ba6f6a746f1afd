/*
 * Plug-in interface for separate gain values on the read and write audio paths.
 */
namespace Core.Audio.Extensibility
{
    public interface IGainAdjustable : IExtensibilityInterface
    {
        float ReadGain { get; set; }
        float WriteGain { get; set; }
    }
}
