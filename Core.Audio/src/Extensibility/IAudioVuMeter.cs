/*
 * Plug-in interface for level metering over two independent channels, read and write. Each channel
 * has its own RMS measurement event and its own calibration level. Because the calibration is per
 * channel, adjusting one meter leaves the other channel's readings and any audio currently
 * rendering unchanged, as the member comments require of implementations.
 */
using Core.Audio.Controllers;

namespace Core.Audio.Extensibility
{
    /// <summary>
    /// Part of the extensibility model to calibrate any given VU Meter.
    /// </summary>
    public interface IAudioVuMeter : IExtensibilityInterface
    {
        event AudioRmsMeasurementHandler ReadRmsMeasurement;

        /// <summary>
        /// Calibrates the Level/Sample Amplitude/Channel Volume for VU meter 
        /// visibility on the Read Channel read from file prior to decompression
        /// or decoding/rendering.
        /// This should not effect any other channel that is currently playing/rendering.
        /// </summary>
        float ReadCalibrateLevel { get; set; }

        event AudioRmsMeasurementHandler WriteRmsMeasurement;

        /// <summary>
        /// Calibrates the Level/Sample Amplitude/Channel Volume for VU meter 
        /// visibility on the Write Channel read from file prior to decompression
        /// or decoding/rendering.
        /// This should not effect any other channel that is currently playing/rendering.
        /// </summary>
        float WriteCalibrateLevel { get; set; }
    }
}
