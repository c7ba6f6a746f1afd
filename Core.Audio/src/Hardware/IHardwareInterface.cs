using System;
using System.Collections.Generic;
using NAudio.Wave;

namespace Core.Audio.Hardware
{
    /// <summary>
    /// One sound device (a WinMM mixer line, a WASAPI end point) as the controllers show and
    /// select it.
    /// </summary>
    public interface IHardwareAudioDevice
    {
        string DeviceName { get; }

        string DeviceFullName { get; }

        string DeviceDescription { get; }

        bool SupportsMixerLevelChange { get; }

        /// <summary>
        /// The device's level in percent.
        /// </summary>
        double MixerLevel { get; set; }

        event EventHandler MixerLevelChanged;

        bool SupportsMute { get; }

        bool Mute { get; set; }
    }

    /// <summary>
    /// Plays what it pulls from the wave provider it is initialised with, on its current device.
    /// </summary>
    public interface IAudioHardwareOut
    {
        IHardwareAudioDevice CurrentDevice { get; }

        void SetHardwareDevice(IHardwareAudioDevice device);

        void Initialise(IWaveProvider waveProvider);

        void StartStream();

        void StopStream();

        /// <summary>
        /// Raised when playback ends: asked for, at the end of the stream, or on a fault.
        /// </summary>
        event StreamingStoppedHandler StreamingStopped;
    }

    /// <summary>
    /// Records in WaveFormat from its current device, handing each buffer on through DataAvailable.
    /// </summary>
    public interface IAudioHardwareIn
    {
        IHardwareAudioDevice CurrentDevice { get; }

        Core.Audio.Formats.WaveFormat WaveFormat { get; set; }

        void SetHardwareDevice(IHardwareAudioDevice device);

        void StartStreaming();

        void StopStreaming();

        event EventHandler<WaveInEventArgs> DataAvailable;

        event StreamingStoppedHandler StreamingStopped;
    }

    /// <summary>
    /// An audio API of the host: its devices and its input and output streams.
    /// </summary>
    public interface IHardwareInterface
    {
        /// <summary>
        /// The format the devices play without conversion; null when they take any format.
        /// </summary>
        Core.Audio.Formats.WaveFormat ExpectedAudioFormat { get; }

        IList<IHardwareAudioDevice> GetInputDevices();

        IList<IHardwareAudioDevice> GetOutputDevices();

        IAudioHardwareIn GetAudioInInterface();

        IAudioHardwareOut GetAudioOutInterface();
    }
}
