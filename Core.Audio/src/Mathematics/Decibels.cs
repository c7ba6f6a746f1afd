/*
 * Numeric helpers for audio analysis. They convert levels between linear values and decibels, run
 * an in-place fast Fourier transform, build a spectrum with it from a window of samples, and keep
 * a running normal fit of recent values. SpectrumSample feeds normalized samples to
 * FastFourierTransform and turns bin magnitudes into dB through Linear.ToDecibels.
 * GaussianDistribution is independent and keeps its own bounded queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.IO.Audio;
using Core.Audio.Formats;

namespace Core.Audio.Mathematics
{
    public class Decibels
    {
        /// <summary>
        /// The inverse of Linear.ToDecibels: 20 dB becomes 10, 0 dB becomes 1.
        /// </summary>
        public static Double ToLinear(Double decibels)
        {
            // -6 dB gives 10^-0.3, about 0.501; any negative input yields a factor below 1.
            return Math.Pow(10, decibels / 20);
        }
    }

    public static class DoubleExtensions
    {
        public static double ToDecibels(this double linear)
        {
            return Linear.ToDecibels(linear);
        }

        public static double ToSquare(this double value)
        {
            return value * value;
        }
    }

    public static class FastFourierTransform
    {
        /// <summary>
        /// In-place radix-2 transform of the 2^m points of data (inverse when forward is false,
        /// scaled by 1/n).
        /// </summary>
        public static void Transform(bool forward, int m, Complex[] data)
        {
            int n = 1 << m;
            // Bit-reversal reordering, so that the butterflies below can work in place; j tracks i
            // with its m bits reversed. For n = 8, i = 1 gives j = 4 and i = 3 gives j = 6, and
            // the i < j test makes each pair swap only once.
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    var swap = data[i];
                    data[i] = data[j];
                    data[j] = swap;
                }
            }

            // Merges blocks of length 2, 4, … up to n, with w stepping through the twiddle factors
            // (negative angle when forward). data must hold at least n entries; m = 0 leaves the
            // array unchanged.
            for (int length = 2; length <= n; length <<= 1)
            {
                var angle = 2 * Math.PI / length * (forward ? -1 : 1);
                var step = new Complex(Math.Cos(angle), Math.Sin(angle));
                for (int start = 0; start < n; start += length)
                {
                    var w = Complex.One;
                    for (int k = 0; k < length / 2; k++)
                    {
                        var even = data[start + k];
                        var odd = data[start + k + length / 2] * w;
                        data[start + k] = even + odd;
                        data[start + k + length / 2] = even - odd;
                        w *= step;
                    }
                }
            }

            // Only the inverse is scaled, so a forward pass followed by an inverse pass returns
            // the input.
            if (!forward)
                for (int i = 0; i < n; i++)
                    data[i] /= n;
        }
    }

    /// <summary>
    /// The magnitude spectrum of one window of 16-bit samples, in dB per bin of BinWidth Hz.
    /// </summary>
    public class SpectrumSample
    {
        public SpectrumSample(WaveBuffer samples, WaveFormat format)
        {
            int count = samples.Length(2);
            int m = 0;
            // Picks the largest power of two not above count: a count of 1000 gives m = 9 and a
            // 512-point transform, and the trailing samples are ignored.
            while ((2 << m) <= count)
                m++;
            var data = new Complex[1 << m];
            for (int i = 0; i < data.Length; i++)
                data[i] = samples.ShortBuffer[i] / 32768.0;
            FastFourierTransform.Transform(true, m, data);

            Magnitudes = new double[data.Length / 2];
            for (int i = 0; i < Magnitudes.Length; i++)
                Magnitudes[i] = Linear.ToDecibels(data[i].Magnitude * 2 / data.Length);
            // At 8000 Hz with 512 points, each bin spans 15.625 Hz, so bin i sits at about i ×
            // 15.625 Hz.
            BinWidth = (double)format.SampleRate / data.Length;
        }

        public double[] Magnitudes { get; private set; }

        public double BinWidth { get; private set; }
    }

    /// <summary>
    /// A normal distribution fitted to the last capacity values appended: Centre is their mean,
    /// the quartiles lie 0.6745 standard deviations either side of it.
    /// </summary>
    public class GaussianDistribution
    {
        private const double QuartileDeviations = 0.6745;
        private readonly int _capacity;
        private readonly Queue<double> _values = new Queue<double>();

        public GaussianDistribution(int capacity)
        {
            _capacity = capacity;
        }

        public int SampleSize
        {
            get { return _values.Count; }
        }

        public double Centre
        {
            // An empty queue gives NaN, and so do the quartiles built on it.
            get { return _values.Count == 0 ? double.NaN : _values.Average(); }
        }

        public double LowerQuartile
        {
            get { return Centre - QuartileDeviations * StandardDeviation; }
        }

        public double UpperQuartile
        {
            get { return Centre + QuartileDeviations * StandardDeviation; }
        }

        private double StandardDeviation
        {
            get
            {
                var centre = Centre;
                // Population deviation: it divides by the count, and Math.Max only keeps the
                // divisor above 0. For values 1, 2, 3, the centre is 2, the deviation is √(2/3) ≈
                // 0.816, and the quartiles are 2 ± 0.551.
                return Math.Sqrt(_values.Sum(value => (value - centre) * (value - centre)) / Math.Max(1, _values.Count));
            }
        }

        public void Append(params double[] values)
        {
            foreach (var value in values)
            {
                _values.Enqueue(value);
                // Once past capacity, the oldest value leaves for each new one; a capacity of 0 or
                // less keeps the queue empty.
                if (_values.Count > _capacity)
                    _values.Dequeue();
            }
        }
    }
}
