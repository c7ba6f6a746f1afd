using System;
using System.Collections.Generic;
using System.IO.Audio;
using System.Linq;
using Core.Audio.Mathematics;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Model the distributions in the audio data. 
    /// Given a wave buffer and its bits per sample, 
    /// this model finds an 'acousticdescription' which is an 
    /// estimate of the audio dynamic range within the wave buffer.
    /// </summary>
    /// This involves saving all the information that was passed to this model.
    internal class AcousticModel
    {
        /// <summary>
        /// Holds the widest gap between a window's signal ceiling and noise floor seen so far.
        /// Classification scales NoiseThreshold by this gap.
        /// </summary>
        private double _signalToNoise;
        private readonly IList<WindowDescription> _audioDescription = new List<WindowDescription>();

        /// <summary>
        /// Gets the ignore classification none frame history.
        /// </summary>
        /// <value>
        /// The ignore classification of frames that was not learnt from.
        /// </value>
        /// Used for debugging and calibration.
        public IEnumerable<WindowDescription> WindowHistory
        {
            // Every enumeration overwrites AcousticClassification on each stored window. Windows
            // are judged against the newest window's noise floor, so an old window's label can
            // change as more windows are appended.
            get
            {
                WindowDescription lastWindow = _audioDescription.LastOrDefault();

                // With no windows appended, the sequence is empty.
                if (lastWindow == null)
                {
                    yield break;
                }

                foreach (var learntWindowDescription in _audioDescription)
                {
                    learntWindowDescription.AcousticClassification =
                        ClassifyAcousticDescription(learntWindowDescription, lastWindow);

                    yield return learntWindowDescription;
                }
            }
        }

        private IEnumerable<AudioAcousticDescription> NoiseFrameHistory
        {
            get { return FrameAudioHistory(AcousticDescriptionClassification.Noise); }
        }

        private IEnumerable<AudioAcousticDescription> SignalFrameHistory
        {
            get { return FrameAudioHistory(AcousticDescriptionClassification.Signal); }
        }

        public AcousticDescriptionClassification ClassifyAcousticDescription(WindowDescription windowDescription)
        {
            return ClassifyAcousticDescription(windowDescription, windowDescription);
        }

        /// <summary>
        /// A window is Noise when its amplitude above the newest floor is below NoiseThreshold
        /// times the widest gap. For example, a gap of 40 and a threshold of 0.3 give a cut-off of
        /// 12; an amplitude of 50 over a floor of 45 is 5, so the window is Noise.
        /// </summary>
        private AcousticDescriptionClassification ClassifyAcousticDescription(WindowDescription windowDescription,
            WindowDescription newestWindowDescription)
        {
            // The gain difference between the ceiling and floor estimate
            double adjustedLocalAmplitude = windowDescription.LocalAmplitude - newestWindowDescription.GlobalNoiseFloor;

            // Analyse the difference attenuated with the background noise:signal ratio
            bool noise = (_signalToNoise*NoiseThreshold) > adjustedLocalAmplitude;

            return (noise) ? AcousticDescriptionClassification.Noise : AcousticDescriptionClassification.Signal;
        }


        /// <summary>
        /// Gets the ignore noise frame history.
        /// </summary>
        /// <value>
        /// The history of noise frames.
        /// </value>
        public IEnumerable<AudioAcousticDescription> NoiseAudioFrameHistory
        {
            get { return FrameAudioHistory(AcousticDescriptionClassification.Noise); }
        }

        /// <summary>
        /// Gets the ignore signal frame history.
        /// </summary>
        /// <value>
        /// The history signal frames.
        /// </value>
        public IEnumerable<AudioAcousticDescription> SignalAudioFrameHistory
        {
            get { return FrameAudioHistory(AcousticDescriptionClassification.Signal); }
        }

        /// <summary>
        /// Classification happens lazily during enumeration, so each enumeration reflects the
        /// threshold, the gap and the newest window as they are at that moment. Only frames that
        /// are AudioAcousticDescription are yielded.
        /// </summary>
        private IEnumerable<AudioAcousticDescription> FrameAudioHistory(AcousticDescriptionClassification classificationType)
        {
            // Remember the previous acoustic description classifications using the latest acoustic description
            WindowDescription lastestDiscription = _audioDescription.LastOrDefault();

            // With no windows appended, nothing is yielded for either class.
            if (lastestDiscription == null)
            {
                yield break;
            }

            foreach (WindowDescription learntWindowDescription in _audioDescription)
            {
                AcousticDescriptionClassification candidateClassification = ClassifyAcousticDescription(
                    learntWindowDescription,
                    lastestDiscription);

                if (candidateClassification != classificationType)
                {
                    continue;
                }

                // Return all frames in this window
                foreach (var frame in learntWindowDescription.Frames.OfType<AudioAcousticDescription>())
                {
                    yield return frame;
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the acoustic model.
        /// </summary>
        public AcousticModel()
        {
            // Every statistic starts out sharing one instance whose DynamicRange is 0, until
            // ComputeModel replaces them.
            NoiseThreshold = 0.3;
            SignalMinimum = SignalMaximum = SignalLowerQuartile = SignalCentreQuartile = SignalMean = SignalUpperQuartile =
                NoiseMinimum = NoiseMaximum = NoiseLowerQuartile = NoiseCentreQuartile = NoiseMean = NoiseUpperQuartile = new AcousticDescription();
        }

        /// <summary>
        /// Gets the size of the sample.
        /// </summary>
        /// <value>
        /// The size of the sample.
        /// </value>
        public int SampleSize { get; private set; }

        /// <summary>
        /// Gets the audio bytes.
        /// </summary>
        /// <value>
        /// The audio bytes.
        /// </value>
        public long AudioBytes { get; private set; }

        /// <summary>
        /// Gets the size of the signal sample.
        /// </summary>
        /// <value>
        /// The size of the signal sample.
        /// </value>
        public int SignalSampleSize { get; private set; }

        /// <summary>
        /// Gets the signal audio bytes.
        /// </summary>
        /// <value>
        /// The signal audio bytes.
        /// </value>
        public long SignalAudioBytes { get; private set; }

        /// <summary>
        /// Gets the size of the noise sample.
        /// </summary>
        /// <value>
        /// The size of the noise sample.
        /// </value>
        public int NoiseSampleSize { get; private set; }

        /// <summary>
        /// Gets the noise audio bytes.
        /// </summary>
        /// <value>
        /// The noise audio bytes.
        /// </value>
        public long NoiseAudioBytes { get; private set; }

        /// <summary>
        /// Gets or sets the noise threshold.
        /// </summary>
        /// <value>
        /// The noise threshold.
        /// </value>
        /// This affects how aggressive the classifier is at discarding signal as noise. A lower treshold means less will be discarded, a higher threshold will discard more.
        public double NoiseThreshold { get; set; }


        /// <summary>
        /// Appends the statistics of the defined window to the model.
        /// </summary>
        /// <param name="windowDescription">The statistical description of a window of sample data.</param>
        public void Append(WindowDescription windowDescription)
        {
            // Discard a previous window with no data
            WindowDescription prevWindow = _audioDescription.LastOrDefault();
            // A trailing window with null or empty Frames is dropped before the next one is added,
            // so at most one such window stays stored, and only at the end.
            if (prevWindow != null)
            {
                if (prevWindow.Frames == null || prevWindow.Frames.Count == 0)
                {
                    _audioDescription.RemoveAt(_audioDescription.Count - 1);
                }
            }

            _audioDescription.Add(windowDescription);
            // Frames must not be null here or this line throws, even though an empty or null
            // window from an earlier call is tolerated above.
            SampleSize += windowDescription.Frames.Count;

            // Byte totals count only frames that carry audio data. Plain AcousticDescription
            // frames add to SampleSize but not to AudioBytes.
            foreach (var frame in windowDescription.Frames.OfType<AudioAcousticDescription>())
            {
                AudioBytes += frame.AudioData.Length();
            }

            double signalToNoise = windowDescription.GlobalSignalCeiling - windowDescription.GlobalNoiseFloor;
            // The gap only ever widens across appends.
            _signalToNoise = (double.IsNaN(_signalToNoise)) ? signalToNoise : Math.Max(signalToNoise, _signalToNoise);
        }

        /// <summary>
        /// Optimises the model.
        /// </summary>
        public void OptimiseModel()
        {
            // The threshold is put back to 0.3, and the model is recomputed only when it actually
            // differed, so calling this again has no further effect.
            double previousNoiseThreshold = NoiseThreshold;
            NoiseThreshold = 0.3;
            if (Math.Abs(NoiseThreshold - previousNoiseThreshold) > double.Epsilon)
            {
                ComputeModel();
            }
        }

        /// <summary>
        /// Computes the acoustic description from the ignore audio history.
        /// </summary>
        public void ComputeModel()
        {
            #region Compute statistics of Signal samples

            int sampleSize = 0;
            int lessThanMedian = 0;
            int moreThanMedian = 0;
            long audioBytes = 0;

            WindowDescription lastDescription = _audioDescription.LastOrDefault();

            // The signal split point is the median of the signal frames. Frames below it feed the
            // lower figure and all others feed the upper one.
            double median = (lastDescription == null) ? 0 : CalculateMedian(SignalFrameHistory);

            // The infinities are placeholders that any real frame replaces. With no signal frames
            // they stay as infinities, and the quartiles fall back to them.
            AcousticDescription signalMinimum = new AcousticDescription { DynamicRange = Double.PositiveInfinity };
            AcousticDescription signalMaximum = new AcousticDescription { DynamicRange = Double.NegativeInfinity };
            AcousticDescription signalAccumulatedDynamicRangeBelowMedian = new AcousticDescription();
            AcousticDescription signalAccumulatedDynamicRangeAboveMedian = new AcousticDescription();
            AcousticDescription signalSampleAccumulatedDynamicRange = new AcousticDescription();

            // Accumulate the dynamic range statistics
            foreach (AudioAcousticDescription signalFrame in SignalFrameHistory)
            {
                signalMinimum = AcousticDescription.Min(signalFrame, signalMinimum);
                signalMaximum = AcousticDescription.Max(signalFrame, signalMaximum);

                if (signalFrame.DynamicRange < median)
                {
                    ++lessThanMedian;
                    signalAccumulatedDynamicRangeBelowMedian += signalFrame.DynamicRange;
                }
                else
                {
                    ++moreThanMedian;
                    signalAccumulatedDynamicRangeAboveMedian += signalFrame.DynamicRange;
                }
                ++sampleSize;
                signalSampleAccumulatedDynamicRange += signalFrame.DynamicRange;

                audioBytes = audioBytes + signalFrame.AudioData.Length();
            }

            SignalSampleSize = sampleSize;

            SignalMinimum = signalMinimum;
            SignalMaximum = signalMaximum;
            SignalCentreQuartile = new AcousticDescription {DynamicRange = median};
            // The lower and upper "quartiles" are the means of the frames below and at or above
            // the split point, not true quartiles.
            SignalLowerQuartile = (lessThanMedian > 0)
                ? signalAccumulatedDynamicRangeBelowMedian/lessThanMedian
                : signalMinimum;
            SignalUpperQuartile = (moreThanMedian > 0)
                ? signalAccumulatedDynamicRangeAboveMedian/moreThanMedian
                : signalMaximum;
            // With no frames, the mean is 0 rather than the result of dividing by zero.
            SignalMean = (sampleSize > 0)
                ? (signalSampleAccumulatedDynamicRange/sampleSize)
                : new AcousticDescription {DynamicRange = 0};

            SignalAudioBytes = audioBytes;

            #endregion

            #region Compute statistics of Noise samples

            sampleSize = 0;
            lessThanMedian = 0;
            moreThanMedian = 0;
            audioBytes = 0;

            // The noise split point is the true median of the noise frames. This enumerates and
            // reclassifies the noise history once here and once more in the loop below.
            double noiseMedian = CalculateMedian(NoiseFrameHistory);

            AcousticDescription noiseMinimum = new AcousticDescription { DynamicRange = Double.PositiveInfinity };
            AcousticDescription noiseMaximum = new AcousticDescription { DynamicRange = Double.NegativeInfinity };
            AcousticDescription noiseAccumulatedDynamicRangeBelowMedian = new AcousticDescription();
            AcousticDescription noiseAccumulatedDynamicRangeAboveMedian = new AcousticDescription();
            AcousticDescription noiseSampleAccumulatedDynamicRange = new AcousticDescription();

            // Accumulate the dynamic range statistics
            foreach (AudioAcousticDescription noiseFrame in NoiseFrameHistory)
            {
                noiseMinimum = AcousticDescription.Min(noiseFrame, noiseMinimum);
                noiseMaximum = AcousticDescription.Max(noiseFrame, noiseMaximum);

                if (noiseFrame.DynamicRange < noiseMedian)
                {
                    ++lessThanMedian;
                    noiseAccumulatedDynamicRangeBelowMedian += noiseFrame.DynamicRange;
                }
                else
                {
                    ++moreThanMedian;
                    noiseAccumulatedDynamicRangeAboveMedian += noiseFrame.DynamicRange;
                }

                ++sampleSize;
                noiseSampleAccumulatedDynamicRange += noiseFrame.DynamicRange;

                audioBytes = audioBytes + noiseFrame.AudioData.Length();
            }

            NoiseSampleSize = sampleSize;

            NoiseMinimum = noiseMinimum;
            NoiseMaximum = noiseMaximum;
            NoiseCentreQuartile = new AcousticDescription {DynamicRange = noiseMedian};
            NoiseLowerQuartile = (lessThanMedian > 0)
                ? noiseAccumulatedDynamicRangeBelowMedian/lessThanMedian
                : noiseMinimum;
            NoiseUpperQuartile = (moreThanMedian > 0)
                ? noiseAccumulatedDynamicRangeAboveMedian/moreThanMedian
                : noiseMaximum;
            NoiseMean = (sampleSize > 0)
                ? (noiseSampleAccumulatedDynamicRange/sampleSize)
                : new AcousticDescription {DynamicRange = 0};

            NoiseAudioBytes = audioBytes;

            #endregion
        }


        /// <summary>
        /// Gets the signal minimum.
        /// </summary>
        /// <value>
        /// The signal minimum.
        /// </value>
        public AcousticDescription SignalMinimum { get; private set; }

        /// <summary>
        /// Gets the signal lower quartile.
        /// </summary>
        /// <value>
        /// The signal lower quartile.
        /// </value>
        public AcousticDescription SignalLowerQuartile { get; private set; }


        /// <summary>
        /// Gets the signal centre quartile.
        /// </summary>
        /// <value>
        /// The signal centre quartile.
        /// </value>
        public AcousticDescription SignalCentreQuartile { get; private set; }


        /// <summary>
        /// Gets the signal mean.
        /// </summary>
        /// <value>
        /// The signal mean.
        /// </value>
        public AcousticDescription SignalMean { get; private set; }


        /// <summary>
        /// Gets the signal upper quartile.
        /// </summary>
        /// <value>
        /// The signal upper quartile.
        /// </value>
        public AcousticDescription SignalUpperQuartile { get; private set; }


        /// <summary>
        /// Gets the signal maximum.
        /// </summary>
        /// <value>
        /// The signal maximum.
        /// </value>
        public AcousticDescription SignalMaximum { get; private set; }


        /// <summary>
        /// Gets the noise minimum.
        /// </summary>
        /// <value>
        /// The noise minimum.
        /// </value>
        public AcousticDescription NoiseMinimum { get; private set; }


        /// <summary>
        /// Gets the noise lower quartile.
        /// </summary>
        /// <value>
        /// The noise lower quartile.
        /// </value>
        public AcousticDescription NoiseLowerQuartile { get; private set; }


        /// <summary>
        /// Gets the noise centre quartile.
        /// </summary>
        /// <value>
        /// The noise centre quartile.
        /// </value>
        public AcousticDescription NoiseCentreQuartile { get; private set; }


        /// <summary>
        /// Gets the noise mean.
        /// </summary>
        /// <value>
        /// The noise mean.
        /// </value>
        public AcousticDescription NoiseMean { get; private set; }


        /// <summary>
        /// Gets the noise upper quartile.
        /// </summary>
        /// <value>
        /// The noise upper quartile.
        /// </value>
        public AcousticDescription NoiseUpperQuartile { get; private set; }


        /// <summary>
        /// Gets the noise maximum.
        /// </summary>
        /// <value>
        /// The noise maximum.
        /// </value>
        public AcousticDescription NoiseMaximum { get; private set; }


        /// <summary>
        /// The middle two values are averaged for an even count: 1,2,3,4 gives k=2, and the result
        /// is (2+3)/2 = 2.5. An odd count takes the middle value: 1,2,3 gives 2. An empty list
        /// gives 0, because Skip(-1).Take(2) sums nothing.
        /// </summary>
        private static double CalculateMedian(IEnumerable<AcousticDescription> frames)
        {
            int k;
            double median;
            List<double> integers = frames.OrderBy(value => value.DynamicRange).
                Select(info => info.DynamicRange).ToList();
            k = integers.Count()/2;
            if (integers.Count()%2 == 0)
            {
                median = (integers.Skip(k - 1).Take(2).Sum())/2.0;
            }
            else
            {
                median = integers.Skip(k).FirstOrDefault();
            }

            return median;
        }
    }
}
