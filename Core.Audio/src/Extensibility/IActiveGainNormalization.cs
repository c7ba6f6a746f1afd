/*
 * Plug-in interface exposing the noise floor setting used for gain normalization.
 */
using Core.Audio.Controllers;

namespace Core.Audio.Extensibility
{
    public interface IActiveGainNormalization : IExtensibilityInterface
    {
        double GainNoiseFloor { get; set; }
    }
}
