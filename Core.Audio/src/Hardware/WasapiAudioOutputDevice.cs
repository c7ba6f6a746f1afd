/*
 * Plays a wave provider through a WASAPI render object taken from the chosen device and re-raises
 * its stop event. Initialise must come before SetHardwareDevice, because SetHardwareDevice
 * initialises the new render object with the stored provider. StartStream and StopStream then play
 * or stop that object.
 */
using System;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace Core.Audio.Hardware
{
    public class WasapiAudioOutputDevice : IAudioHardwareOut
    {
        private WasapiOut _render;
        private WasapiHardwareAudioDevice _mmDevice;
        private IWaveProvider _waveProvider;

        public IHardwareAudioDevice CurrentDevice
        {
            get 
            {
                return _mmDevice;
            }
        }

        internal WasapiAudioOutputDevice()
        {
        }

        public void Initialise(IWaveProvider waveProvider)
        {
            _waveProvider = waveProvider;
        }

        public void StartStream()
        {
            _render.Play();
        }

        public void StopStream()
        {
            _render.Stop();
        }

        public void SetHardwareDevice(IHardwareAudioDevice device)
        {
            // Unsubscribing before Stop keeps the old renderer's stop from being reported as the
            // end of the stream. It is disposed because each Render access builds a new one.
            if (_render != null)
            {
                _render.PlaybackStopped -= PlaybackStopped;
                _render.Stop();
                _render.Dispose();
            }
            _mmDevice = device as WasapiHardwareAudioDevice;
            _render = _mmDevice.Render;
            _render.Init(_waveProvider);
            _render.PlaybackStopped += PlaybackStopped;
        }

        public event StreamingStoppedHandler StreamingStopped;

        private void PlaybackStopped(object sender, EventArgs e)
        {
            if (StreamingStopped != null)
            {
                // Any playback stop reaches callers as EndOfStream.
                StreamingStopped(this, new StreamingStoppedEventArgs(StreamingStoppedReason.EndOfStream));
            }
        }
    }
}
