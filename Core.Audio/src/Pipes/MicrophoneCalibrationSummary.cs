using System;
using System.Collections.Generic;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Describes the calibration results for the currently chosen audio device.
    /// </summary>
    public sealed class MicrophoneCalibrationSummary
    {
        /// <summary>
        /// Gets or sets the audio device.
        /// </summary>
        /// <value>
        /// The microphone device name.
        /// </value>
        public String MicrophoneDeviceName { get; set; }

        /// <summary>
        /// Gets or sets the audio device.
        /// </summary>
        /// <value>
        /// The microphone device description.
        /// </value>
        public String MicrophoneDeviceDescription { get; set; }

        /// <summary>
        /// Gets or sets the microphone level.
        /// </summary>
        /// <value>
        /// The microphone device level.
        /// </value>
        public double MicrophoneLevel { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>
        /// The end time.
        /// </value>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets the target signal ceiling.
        /// </summary>
        /// <value>
        /// The signal ceiling target.
        /// </value>
        public double SignalCeilingTarget { get; set; }

        /// <summary>
        /// Gets or sets the target noise floor.
        /// </summary>
        /// <value>
        /// The noise floor target.
        /// </value>
        public double NoiseFloorTarget { get; set; }

        /// <summary>
        /// Gets or sets the device attenuation model.
        /// </summary>
        /// <value>
        /// The device attenuation model.
        /// </value>
        public List<DeviceAttenuation> DeviceAttenuationModel { get; set; }

        /// <summary>
        /// Gets or sets the best noise floor distribution.
        /// </summary>
        /// <value>
        /// The signal noise floor.
        /// </value>
        public Distribution Noise { get; set; }

        /// <summary>
        /// Gets or sets the best signal ceiling distribution.
        /// </summary>
        /// <value>
        /// The signal ceiling distribution.
        /// </value>
        public Distribution Signal { get; set; }
    }
    
    /// <summary>
    /// Describes the probability distribution at a given line level setting.
    /// </summary>
    public sealed class Distribution
    {
        /// <summary>
        /// Gets or sets the inter quartile range.
        /// </summary>
        public double Irq { get; set; }

        /// <summary>
        /// Gets or sets the minimum sample value.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets the lower quartile sample value.
        /// </summary>
        public double Q1 { get; set; }

        /// <summary>
        /// Gets or sets the centre sample value.
        /// </summary>
        public double Centre { get; set; }

        /// <summary>
        /// Gets or sets the upper quartile sample value.
        /// </summary>
        public double Q2 { get; set; }

        /// <summary>
        /// Gets or sets the maximum sample value.
        /// </summary>
        public double Max { get; set; }
    }

    /// <summary>
    /// A summary describing the audio device attenuation profile dBS:dBFS.
    /// </summary>
    public sealed class DeviceAttenuation
    {
        /// <summary>
        /// At the line level in the audio device.
        /// </summary>
        public double Level { get; set; }

        /// <summary>
        /// The measured signal in the software side.
        /// </summary>
        public double Signal { get; set; }
    }
}
