/*
 * Enumerates WinMM input and output devices by number and creates the WinMM streaming objects.
 * Each pass opens the mixer line for a device number, reads its capabilities, resolves a full name
 * and wraps all three in a WindowsMultimediaHardwareAudioDevice. A device that fails any step is
 * logged at debug level and left out, so list positions can differ from device numbers. Each entry
 * keeps its own number in DeviceId.
 */
using System;
using System.Collections.Generic;
using Core.Audio.Formats;
using Core.Audio.Logging;
using NAudio;
using NAudio.Mixer;
using NAudio.Wave;

namespace Core.Audio.Hardware
{
    public class WindowsMultimediaHardwareInterface : IHardwareInterface
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        public IList<IHardwareAudioDevice> GetInputDevices()
        {
            int waveInDevices = NAudio.Wave.WaveInterop.WaveInGetNumDevs();
            IList<IHardwareAudioDevice> MixerLines = new List<IHardwareAudioDevice>();

            for (int waveInDevice = 0; waveInDevice < waveInDevices; waveInDevice++)
            {
                try
                {
                    // With MixerFlags.WaveIn the index is passed where a handle goes and is read
                    // as a wave-in device number, with destination 0.
                    MixerLine mixerLine = new MixerLine((IntPtr)waveInDevice, 0, MixerFlags.WaveIn);
                    string fullMixerName = string.Empty;

                    WaveInCapabilities capabilities = new WaveInCapabilities();
                    // The capabilities call takes the structure size in bytes, computed from its
                    // marshalled layout.
                    int size = System.Runtime.InteropServices.Marshal.SizeOf(capabilities);
                    MmException.Try(WaveInterop.WaveInGetDevCaps((IntPtr)waveInDevice, out capabilities, size), "WaveInGetDevCaps");
                    fullMixerName = WasapiHardwareInterface.ResolveFullDeviceName(capabilities.ProductName);

                    WindowsMultimediaHardwareAudioDevice mixerLineCombo = new WindowsMultimediaHardwareAudioDevice(mixerLine, fullMixerName, waveInDevice);
                    MixerLines.Add(mixerLineCombo);
                }
                catch (MmException ex)
                {
                    Logger.Debug(ex, "Failed obtain WinMM device details for input device {0} with message {1}", waveInDevice, ex.Result);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex, "Failed obtain WinMM device details for input device {0}", waveInDevice);
                }
            }

            return MixerLines;
        }

        public IList<IHardwareAudioDevice> GetOutputDevices()
        {
            int waveOutDevices = NAudio.Wave.WaveInterop.WaveOutGetNumDevs();
            IList<IHardwareAudioDevice> MixerLines = new List<IHardwareAudioDevice>();

            for (int waveOutDevice = 0; waveOutDevice < waveOutDevices; waveOutDevice++)
            {
                try
                {
                    // Same steps as the input loop, using the wave-out flag and capability call.
                    MixerLine mixerLine = new MixerLine((IntPtr)waveOutDevice, 0, MixerFlags.WaveOut);
                    string fullMixerName = string.Empty;

                    WaveOutCapabilities capabilities = new WaveOutCapabilities();
                    int size = System.Runtime.InteropServices.Marshal.SizeOf(capabilities);
                    MmException.Try(WaveInterop.WaveOutGetDevCaps((IntPtr)waveOutDevice, out capabilities, size), "WaveOutGetDevCaps");
                    fullMixerName = WasapiHardwareInterface.ResolveFullDeviceName(capabilities.ProductName);

                    WindowsMultimediaHardwareAudioDevice mixerLineCombo = new WindowsMultimediaHardwareAudioDevice(mixerLine, fullMixerName, waveOutDevice);
                    MixerLines.Add(mixerLineCombo);
                }
                catch (MmException ex)
                {
                    Logger.Debug(ex, "Failed obtain WinMM device details for output device {0} with message {1}", waveOutDevice, ex.Result);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex, "Failed obtain WinMM device details for output device {0}", waveOutDevice);
                }
            }

            return MixerLines;
        }

        public IAudioHardwareIn GetAudioInInterface()
        {
            return new WindowsMultimediaAudioInputDevice();
        }

        public IAudioHardwareOut GetAudioOutInterface()
        {
            // The output device captures the calling thread's synchronization context, so this
            // throws when called from a thread without one.
            return new WindowsMultimediaAudioOutputDevice();
        }

        public Core.Audio.Formats.WaveFormat ExpectedAudioFormat
        {
            get 
            {
                // the windows multimedia api accepts any format the driver can convert, so no format is expected
                return null;
            }
        }

    }
}
