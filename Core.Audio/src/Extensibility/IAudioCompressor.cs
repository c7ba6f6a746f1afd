/*
 * Plug-in interface holding the settings of a dynamic range compressor: make-up gain, threshold,
 * ratio, attack and release.
 */
namespace Core.Audio.Extensibility
{
    public interface IAudioCompressor : IExtensibilityInterface
    {
        double MakeUpGain { get; set; }
        double Threshold { get; set; }
        double Ratio { get; set; }
        double Attack { get; set; }
        double Release { get; set; }
    }
}
