/*
 * Keeps one AttenuationModel per device line level and inverts the learnt line-level-to-signal
 * curve. The indexer creates models on demand, callers feed samples into them, and
 * ConvertSignalToAttenuation then reads every model that has samples. It sorts them by line level,
 * smooths them with two passes of a three-point average, and interpolates linearly to find the
 * line level that yields a given signal value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Models the relationship between all levels in the audio device.
    /// </summary>
    internal sealed class DeviceAttenuationModel : IEnumerable<AttenuationModel>
    {
        /// <summary>
        /// Keyed by exact double equality, so 0.5 and 0.5000001 get separate models.
        /// </summary>
        private readonly Dictionary<double, AttenuationModel> _deviceAttenuationModel =
            new Dictionary<double, AttenuationModel>();

        /// <summary>
        /// Gets the <see cref="AttenuationModel"/> with the specified line level.
        /// </summary>
        /// <value>
        /// The <see cref="AttenuationModel"/>.
        /// </value>
        public AttenuationModel this[double lineLevel]
        {
            get
            {
                AttenuationModel attenuationModel;
                // Reading an unknown level adds a new empty model, so lookups grow the dictionary.
                if (!_deviceAttenuationModel.TryGetValue(lineLevel, out attenuationModel))
                {
                    attenuationModel = new AttenuationModel {LineLevel = lineLevel};
                    _deviceAttenuationModel.Add(lineLevel, attenuationModel);
                }

                return attenuationModel;
            }
        }

        /// <summary>
        /// Converts the signal value to attenuation level.
        /// </summary>
        /// <param name="signalValue">The signal value.</param>
        /// <returns></returns>
        public double ConvertSignalToAttenuation(double signalValue)
        {
            // Ignore models without significance
            Tuple<double, double>[] validSamples = _deviceAttenuationModel.Values.Where(
                attenuationModel => attenuationModel.SignalLevelSamples != 0).
                OrderBy(relationship => relationship.LineLevel).
                Select(relationship => new Tuple<double, double>(relationship.LineLevel, relationship.SignalLevel)).
                ToArray();

            // Smooth the curve 
            validSamples = LinearSmoothing(validSamples, 3);

            // Needs at least one model with samples, since Last throws on an empty array.
            Tuple<double, double> lastSample = validSamples.Last();
            Tuple<double, double> precedingSample = validSamples.First();

            foreach (var ratioSample in validSamples)
            {
                // Stops at the first point whose signal reaches signalValue. For example, with
                // points (0.2,-40) and (0.4,-30) and a signal of -35, the preceding point is
                // (0.2,-40) and the last is (0.4,-30).
                if (ratioSample.Item2 - signalValue >= 0)
                {
                    lastSample = ratioSample;
                    break;
                }

                precedingSample = ratioSample;
            }

            double deltaSignal = signalValue - precedingSample.Item2;
            double basePoint = precedingSample.Item1;
            // When both points share a signal level, including when signalValue lies outside the
            // curve and both are the same end point, a gradient of 1 extrapolates by the raw
            // signal offset. In the example the gradient is 0.2/10 = 0.02, so the result is 0.2 +
            // 0.02*5 = 0.3.
            double gradient = (Math.Abs(lastSample.Item2 - precedingSample.Item2) < double.Epsilon)
                ? 1
                : (lastSample.Item1 - precedingSample.Item1)/
                  (lastSample.Item2 - precedingSample.Item2);

            double deviceAttenuationLevel = gradient*deltaSignal + basePoint;

            return deviceAttenuationLevel;
        }

        private Tuple<double, double>[] LinearSmoothing(Tuple<double, double>[] dataSet, int order)
        {
            // Fewer than three points cannot be averaged and are returned unchanged.
            if (dataSet.Length - 2 < 1)
            {
                return dataSet;
            }

            // Each pass drops both end points, so 6 points become 4 and then 2.
            var smoothedSample = new Tuple<double, double>[dataSet.Length - 2];
            for (int i = 1; i <= dataSet.Length - 2; i++)
            {
                double lineLevel = (dataSet[i].Item1 + dataSet[i - 1].Item1 + dataSet[i + 1].Item1)/3.0;
                double signalLevel = (dataSet[i].Item2 + dataSet[i - 1].Item2 + dataSet[i + 1].Item2)/3.0;

                smoothedSample[i - 1] = new Tuple<double, double>(lineLevel, signalLevel);
            }

            int nextOrder = order - 1;
            // An order of 3 gives two passes, because the recursion stops once the next order
            // reaches 1.
            return (nextOrder == 1) ? smoothedSample : LinearSmoothing(smoothedSample, nextOrder);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="IEnumerator{AttenuationModel}"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<AttenuationModel> GetEnumerator()
        {
            // Skips models without samples, as the conversion does.
            IEnumerable<AttenuationModel> validSamples = _deviceAttenuationModel.Values.Where(
                attenuationModel => attenuationModel.SignalLevelSamples != 0);

            return validSamples.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
