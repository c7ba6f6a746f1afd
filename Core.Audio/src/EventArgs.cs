/*
 * Event argument types for cursor moves, state changes, level readings, stream stops, transcode
 * progress, and changes to the device list or selection. Each takes its values in the constructor
 * and exposes them through private setters, so a handler sees values that cannot change after the
 * event is raised.
 */
using System;
using Core.Audio.Data;
using Core.Audio.Hardware;

namespace Core.Audio
{
    public class AudioCursorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both the current and previous position and length are carried, so a handler can see
        /// which of them changed without keeping earlier values itself.
        /// </summary>
        public AudioCursorChangedEventArgs(TimeSpan position, TimeSpan previousPosition, TimeSpan length, TimeSpan previousLength)
        {
            Position = position;
            PreviousPosition = previousPosition;
            Length = length;
            PreviousLength = previousLength;
        }

        public TimeSpan Position { get; private set; }

        public TimeSpan PreviousPosition { get; private set; }

        public TimeSpan Length { get; private set; }

        public TimeSpan PreviousLength { get; private set; }
    }

    public class AudioStateChangedEventArgs : EventArgs
    {
        public AudioStateChangedEventArgs(AudioState state)
        {
            State = state;
        }

        public AudioState State { get; private set; }
    }

    public class AudioRmsMeasurementEventArgs : EventArgs
    {
        public AudioRmsMeasurementEventArgs(double rms)
        {
            Rms = rms;
        }

        /// <summary>
        /// The level measured, in dB.
        /// </summary>
        public double Rms { get; private set; }
    }

    public class StreamingStoppedEventArgs : EventArgs
    {
        public StreamingStoppedEventArgs(StreamingStoppedReason reason)
        {
            Reason = reason;
        }

        public StreamingStoppedReason Reason { get; private set; }
    }

    public class TranscodeProgressEventArgs : EventArgs
    {
        /// <summary>
        /// A Progress of 512 with a Total of 2048 means a quarter is done.
        /// </summary>
        public TranscodeProgressEventArgs(long progress, long total)
        {
            Progress = progress;
            Total = total;
        }

        /// <summary>
        /// Bytes transcoded so far, of Total.
        /// </summary>
        public long Progress { get; private set; }

        public long Total { get; private set; }
    }

    public class HardwareDeviceChangedArgs : EventArgs
    {
        public HardwareDeviceChangedArgs(IHardwareAudioDevice device)
        {
            // AudioDevicesManager raises these for each device added or removed, always with a
            // null sender.
            Device = device;
        }

        public IHardwareAudioDevice Device { get; private set; }
    }

    public class SelectedHardwareDeviceChangedArgs : EventArgs
    {
        /// <summary>
        /// previousDevice is null when no device had been chosen before the change.
        /// </summary>
        public SelectedHardwareDeviceChangedArgs(IHardwareAudioDevice previousDevice, IHardwareAudioDevice device)
        {
            PreviousDevice = previousDevice;
            Device = device;
        }

        public IHardwareAudioDevice PreviousDevice { get; private set; }

        public IHardwareAudioDevice Device { get; private set; }
    }
}
