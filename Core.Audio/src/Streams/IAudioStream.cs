using System;
using System.Collections.Generic;
using Core.Audio.Controllers;
using Core.Audio.Extensibility;
using Core.Audio.Formats;

namespace Core.Audio.Streams
{
    /// <summary>
    /// Reads count bytes into buffer at offset; returns the bytes read, 0 at the end.
    /// </summary>
    public delegate int ReadStream(byte[] buffer, int offset, int count);

    /// <summary>
    /// A PCM stream the controllers play, record and wind: an NAudio wave provider whose
    /// position can also be read as time.
    /// </summary>
    public interface IAudioStream : NAudio.Wave.IWaveProvider
    {
        new WaveFormat WaveFormat { get; }

        TimeSpan AudioPosition { get; set; }

        TimeSpan AudioLength { get; }

        /// <summary>
        /// Moves the position by the given number of ticks (back when negative).
        /// </summary>
        void Skip(long ticks);

        bool HasData(int count = 0);

        event EventHandler StreamActivity;

        void Write(byte[] buffer, int offset, int count);

        void Flush();
    }

    /// <summary>
    /// A stream whose pipes offer extensibility interfaces (speed, gain, meters, diagnostics).
    /// </summary>
    internal interface IExtensiableAudioStream : IAudioStream
    {
        T ResolveExtensibilityInterface<T>() where T : class, IExtensibilityInterface;

        IEnumerable<IExtensibilityInterface> GetExtensibilityInterfaces();
    }

    /// <summary>
    /// Plays what the read delegate gives on the device controller's output device.
    /// </summary>
    internal interface IAudioOutStream
    {
        WaveFormat WaveFormat { get; }

        void Initialize(ReadStream readStreamDelegate, WaveFormat format, IAudioDeviceController audioDeviceController);

        void StartStream();

        void StopStream();

        event EventHandler StreamStoppedUnexpectedly;
    }

    /// <summary>
    /// Records from the device controller's input device; DataAvailable says Read has data.
    /// </summary>
    internal interface IAudioInStream
    {
        WaveFormat WaveFormat { get; }

        void Initialize(WaveFormat format, IAudioDeviceController audioDeviceController);

        int Read(byte[] buffer, int offset, int count);

        void StartStream();

        void StopStream();

        event EventHandler DataAvailable;

        event EventHandler StreamStoppedUnexpectedly;
    }
}
