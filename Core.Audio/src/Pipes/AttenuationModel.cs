using Core.Audio.Mathematics;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Models the relationship between any level in the audio device to a sample size dynamic range.
    /// </summary>
    internal class AttenuationModel
    {
        /// <summary>
        /// This is the capacity passed to the Gaussian model.
        /// </summary>
        private const int NegativeFeedbackModelSize = 100;

        private readonly GaussianDistribution _signalModel = new GaussianDistribution(NegativeFeedbackModelSize);

        /// <summary>
        /// Gets or sets the line level.
        /// </summary>
        /// <value>
        /// The line level.
        /// </value>
        public double LineLevel { get; set; }

        /// <summary>
        /// Gets the signal level.
        /// </summary>
        /// <value>
        /// The signal level.
        /// </value>
        public double SignalLevel
        {
            get { return _signalModel.Centre; }
        }

        /// <summary>
        /// Gets the signal level lower quartile.
        /// </summary>
        /// <value>
        /// The signal level lower quartile.
        /// </value>
        public double SignalLevelLowerQuartile
        {
            get { return _signalModel.LowerQuartile; }
        }

        /// <summary>
        /// Gets the signal level upper quartile.
        /// </summary>
        /// <value>
        /// The signal level uppers quartile.
        /// </value>
        public double SignalLevelUpperQuartile
        {
            get { return _signalModel.UpperQuartile; }
        }

        /// <summary>
        /// Gets the number of signal level samples.
        /// </summary>
        /// <value>
        /// The signal level samples.
        /// </value>
        public int SignalLevelSamples
        {
            get { return _signalModel.SampleSize; }
        }

        /// <summary>
        /// Gets the target number of signal level samples.
        /// </summary>
        /// <value>
        /// The signal level samples target.
        /// </value>
        public int SignalLevelSamplesTarget
        {
            // A level is considered sampled enough at half the model capacity, that is 50
            // measurements.
            get { return NegativeFeedbackModelSize/2; }
        }

        /// <summary>
        /// Appends the specified variable number of samples of an audio signal
        /// </summary>
        /// <param name="signalMeasurements">The signal measurements.</param>
        public void AppendSamples(params double[] signalMeasurements)
        {
            // All measurements go into one distribution, whose centre and quartiles are reported
            // above.
            _signalModel.Append(signalMeasurements);
        }
    }
}
