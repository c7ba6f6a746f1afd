// Stand-in for a sound card (Core.Audio's WinMM/WASAPI hardware interfaces) on a host without one: one
// output device that plays nothing but pulls the audio at the pace a card would, and one input
// device that records a generated tone. Core.Audio takes it when the environment variable
// CORE_AUDIO_HARDWARE_INTERFACE is "AudioDevices.StandInHardwareInterface, AudioDevices".
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Audio;
using Core.Audio.Hardware;
using NAudio.Wave;

namespace AudioDevices
{
    public class StandInHardwareInterface : IHardwareInterface
    {
        private static readonly IHardwareAudioDevice Speaker = new StandInHardwareAudioDevice("Stand-in speaker");
        private static readonly IHardwareAudioDevice Microphone = new StandInHardwareAudioDevice("Stand-in microphone");

        /// <summary>
        /// Like WinMM, any format is played as it is.
        /// </summary>
        public Core.Audio.Formats.WaveFormat ExpectedAudioFormat
        {
            get { return null; }
        }

        public IList<IHardwareAudioDevice> GetInputDevices()
        {
            return new List<IHardwareAudioDevice> { Microphone };
        }

        public IList<IHardwareAudioDevice> GetOutputDevices()
        {
            return new List<IHardwareAudioDevice> { Speaker };
        }

        public IAudioHardwareIn GetAudioInInterface()
        {
            return new StandInAudioInputDevice();
        }

        public IAudioHardwareOut GetAudioOutInterface()
        {
            return new StandInAudioOutputDevice();
        }
    }

    public class StandInHardwareAudioDevice : IHardwareAudioDevice
    {
        private double _mixerLevel = 50;

        public StandInHardwareAudioDevice(string name)
        {
            DeviceName = DeviceFullName = name;
            DeviceDescription = string.Empty;
        }

        public string DeviceName { get; private set; }

        public string DeviceFullName { get; private set; }

        public string DeviceDescription { get; private set; }

        public bool SupportsMixerLevelChange
        {
            get { return true; }
        }

        public double MixerLevel
        {
            get { return _mixerLevel; }
            set
            {
                if (_mixerLevel.Equals(value)) return;
                _mixerLevel = value;
                var handler = MixerLevelChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler MixerLevelChanged;

        public bool SupportsMute
        {
            get { return true; }
        }

        public bool Mute { get; set; }

        public override string ToString()
        {
            return DeviceFullName;
        }
    }

    /// <summary>
    /// Streams on a thread of its own, one 50 ms buffer at a time, and raises StreamingStopped on
    /// the synchronization context it was made on (the audio engine's message loop), as a card's
    /// driver callbacks arrive there.
    /// </summary>
    public abstract class StandInStreamingDevice : IDisposable
    {
        protected const int BufferMilliseconds = 50;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private Thread _thread;
        private volatile bool _stopRequested;

        public IHardwareAudioDevice CurrentDevice { get; protected set; }

        public void SetHardwareDevice(IHardwareAudioDevice device)
        {
            CurrentDevice = device;
        }

        public event StreamingStoppedHandler StreamingStopped;

        protected void Start()
        {
            if (_thread != null)
                throw new InvalidOperationException("The stand-in device is already streaming");
            _stopRequested = false;
            _thread = new Thread(Stream) { IsBackground = true, Name = GetType().Name };
            _thread.Start();
        }

        protected void Stop()
        {
            var thread = _thread;
            if (thread == null) return;
            _stopRequested = true;
            if (thread != Thread.CurrentThread)
                thread.Join();
        }

        /// <summary>
        /// Streams one buffer; false when the stream has ended.
        /// </summary>
        protected abstract bool StreamBuffer();

        private void Stream()
        {
            var reason = StreamingStoppedReason.StopRequested;
            var started = DateTime.UtcNow;
            try
            {
                for (var buffers = 1; !_stopRequested; buffers++)
                {
                    if (!StreamBuffer())
                    {
                        reason = StreamingStoppedReason.EndOfStream;
                        break;
                    }
                    var due = started.AddMilliseconds(buffers * BufferMilliseconds) - DateTime.UtcNow;
                    if (due > TimeSpan.Zero)
                        Thread.Sleep(due);
                }
            }
            catch (Exception)
            {
                reason = StreamingStoppedReason.UnknownError;
            }
            _thread = null;
            RaiseStreamingStopped(reason);
        }

        private void RaiseStreamingStopped(StreamingStoppedReason reason)
        {
            var handler = StreamingStopped;
            if (handler == null) return;
            if (_context != null)
                _context.Post(state => handler(this, new StreamingStoppedEventArgs(reason)), null);
            else
                handler(this, new StreamingStoppedEventArgs(reason));
        }

        public void Dispose()
        {
            Stop();
        }
    }

    /// <summary>
    /// Reads the audio in real time: each 50 ms it asks the wave provider for 50 ms of its format,
    /// so the stream is read, decoded and its position advances as on a card; it stops with
    /// EndOfStream when a read returns nothing.
    /// </summary>
    public class StandInAudioOutputDevice : StandInStreamingDevice, IAudioHardwareOut
    {
        private IWaveProvider _waveProvider;
        private byte[] _buffer;

        public void Initialise(IWaveProvider waveProvider)
        {
            _waveProvider = waveProvider;
            var format = waveProvider.WaveFormat;
            var size = format.AverageBytesPerSecond * BufferMilliseconds / 1000;
            _buffer = new byte[Math.Max(format.BlockAlign, size - size % Math.Max(1, format.BlockAlign))];
        }

        public void StartStream()
        {
            Start();
        }

        public void StopStream()
        {
            Stop();
        }

        protected override bool StreamBuffer()
        {
            return _waveProvider.Read(_buffer, 0, _buffer.Length) > 0;
        }
    }

    /// <summary>
    /// Records a 440 Hz tone in WaveFormat (16-bit PCM), its amplitude following the
    /// device's level, handing on 50 ms at a time as a card would.
    /// </summary>
    public class StandInAudioInputDevice : StandInStreamingDevice, IAudioHardwareIn
    {
        private const double ToneFrequency = 440;
        private long _samplesRecorded;

        public StandInAudioInputDevice()
        {
            WaveFormat = new Core.Audio.Formats.WaveFormat(16000, 16, 1);
        }

        public Core.Audio.Formats.WaveFormat WaveFormat { get; set; }

        public event EventHandler<WaveInEventArgs> DataAvailable;

        public void StartStreaming()
        {
            Start();
        }

        public void StopStreaming()
        {
            Stop();
        }

        protected override bool StreamBuffer()
        {
            var channels = WaveFormat.Channels;
            var frames = WaveFormat.SampleRate * BufferMilliseconds / 1000;
            var buffer = new byte[frames * channels * 2];
            var amplitude = CurrentDevice == null ? 0.5 : CurrentDevice.MixerLevel / 100;
            for (var frame = 0; frame < frames; frame++, _samplesRecorded++)
            {
                var sample = (short)(amplitude * 16000 * Math.Sin(2 * Math.PI * ToneFrequency * _samplesRecorded / WaveFormat.SampleRate));
                for (var channel = 0; channel < channels; channel++)
                    BitConverter.GetBytes(sample).CopyTo(buffer, (frame * channels + channel) * 2);
            }

            var handler = DataAvailable;
            if (handler != null)
                handler(this, new WaveInEventArgs(buffer, buffer.Length));
            return true;
        }
    }
}
