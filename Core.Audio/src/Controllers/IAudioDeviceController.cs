/*
 * Extends IDeviceController with access to the audio hardware input and output interfaces.
 */
using Core.Audio.Hardware;

namespace Core.Audio.Controllers
{
    internal interface IAudioDeviceController : IDeviceController
    {
        IAudioHardwareIn GetAudioInInterface();
        IAudioHardwareOut GetAudioOutInterface(); 
    }
}
