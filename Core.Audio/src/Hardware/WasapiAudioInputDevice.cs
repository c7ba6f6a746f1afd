/*
 * Forwards audio captured by a WASAPI device to its own callers. SetHardwareDevice takes a capture
 * object from the chosen device and subscribes to its data and stop events, and the handlers
 * re-raise them with this object as sender. SetHardwareDevice must run before StartStreaming or
 * StopStreaming, which act on that capture object.
 */
using System;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using Core.Audio.Formats;

namespace Core.Audio.Hardware
{
   public class WasapiAudioInputDevice : IAudioHardwareIn
    {
        private WasapiHardwareAudioDevice mmDevice;

        private WasapiCapture waveOut;

        internal WasapiAudioInputDevice()
        {
        }

        public IHardwareAudioDevice CurrentDevice
        {
            get 
            {
                return mmDevice;
            }
        }

        public Core.Audio.Formats.WaveFormat WaveFormat { get; set; }

        public void StartStreaming()
        {
            waveOut.StartRecording();
        }

        public void StopStreaming()
        {
            waveOut.StopRecording();
        }

        public void SetHardwareDevice(IHardwareAudioDevice device)
        {
            // The device must be a WasapiHardwareAudioDevice; any other type makes mmDevice null
            // and the next line throws.
            mmDevice = device as WasapiHardwareAudioDevice;
            // Capture builds a new WasapiCapture on each access, so this instance holds its own
            // capture object.
            waveOut = mmDevice.Capture;
            waveOut.DataAvailable += WaveOutDataAvailable;
            waveOut.RecordingStopped += RecordingStopped;
        }

        public event EventHandler<WaveInEventArgs> DataAvailable;

        public event StreamingStoppedHandler StreamingStopped;

        private void WaveOutDataAvailable(object sender, WaveInEventArgs e)
        {
            if (DataAvailable != null)
            {
                DataAvailable(this, e);
            }
        }

        private void RecordingStopped(object sender, EventArgs e)
        {
            if (StreamingStopped != null)
            {
                // Every stop of the capture is reported as StopRequested, whatever caused it.
                StreamingStopped(this, new StreamingStoppedEventArgs(StreamingStoppedReason.StopRequested));
            }
        }
    }
}
