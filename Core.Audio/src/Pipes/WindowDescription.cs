using System.Collections.Generic;
using Core.Audio.Mathematics;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// A description of a window of samples that retains all the frames of audio data, and the central frequency spectrum, along with the global noise floor and signal ceiling estimates.
    /// </summary>
    public class WindowDescription
    {
        /// <summary>
        /// Gets or sets the acoustic classification.
        /// </summary>
        /// <value>
        /// The acoustic classification.
        /// </value>
        public AcousticDescriptionClassification AcousticClassification { get; set; }

        /// <summary>
        /// Gets or sets the frequency spectrum, this is a scalable fft vector that denotes the spectral characteristics of this specific window of audio.
        /// </summary>
        /// <value>
        /// The frequency spectrum.
        /// </value>
        public SpectrumSample FrequencySpectrum { get; set; }

        /// <summary>
        /// Gets or sets the window order.
        /// </summary>
        /// <value>The window order.</value>
        public long WindowOrder { get; set; }

        /// <summary>
        /// Gets or sets the frames.
        /// </summary>
        /// <value>The frames.</value>
        public IList<AcousticDescription> Frames { get; set; }

        /// <summary>
        /// Gets or sets the spectrum.
        /// </summary>
        /// <value>
        /// The spectrum.
        /// </value>
        public SpectrumSample Spectrum { get; set; }

        /// <summary>
        /// Gets or sets the linear distortion.
        /// </summary>
        /// <value>
        /// The linear distortion.
        /// </value>
        public double LocalLinearDistortion { get; set; }

        /// <summary>
        /// Gets or sets the DC offset.
        /// </summary>
        /// <value>
        /// The DC offset.
        /// </value>
        public double LocalDcOffset { get; set; }

        /// <summary>
        /// Gets or sets the noise floor.
        /// </summary>
        /// <value>
        /// The noise floor.
        /// </value>
        public double GlobalNoiseFloor { get; set; }

        /// <summary>
        /// Gets or sets the noise floor confidence.
        /// </summary>
        /// <value>
        /// The noise floor confidence.
        /// </value>
        public float GlobalNoiseFloorConfidence { get; set; }

        /// <summary>
        /// Gets or sets the noise amplitude.
        /// </summary>
        /// <value>
        /// The noise amplitude.
        /// </value>
        public double LocalNoiseAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the signal amplitude.
        /// </summary>
        /// <value>
        /// The signal amplitude.
        /// </value>
        public double LocalSignalAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the signal ceiling.
        /// </summary>
        /// <value>
        /// The signal ceiling.
        /// </value>
        public double GlobalSignalCeiling { get; set; }

        /// <summary>
        /// Gets or sets the signal ceiling confidence.
        /// </summary>
        /// <value>
        /// The signal ceiling confidence.
        /// </value>
        public float GlobalSignalCeilingConfidence { get; set; }

        /// <summary>
        /// Gets or sets the maximum signal ceiling confidence.
        /// </summary>
        /// <value>
        /// The maximum signal ceiling confidence.
        /// </value>
        public float GlobalMaxSignalCeilingConfidence { get; set; }

        /// <summary>
        /// Gets or sets the amplitude.
        /// </summary>
        /// <value>
        /// The amplitude.
        /// </value>
        public double LocalAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the local candidate signal ceiling, this may be larger than the global estimate.
        /// </summary>
        /// <value>
        /// The local candidate signal ceiling.
        /// </value>
        public double GlobalMaxSignalCeiling { get; set; }

        /// <summary>
        /// Gets or sets the maximum signal ceiling confidence.
        /// </summary>
        /// <value>
        /// The maximum signal ceiling confidence.
        /// </value>
        public float MaxSignalCeilingConfidence { get; set; }
    }
}
