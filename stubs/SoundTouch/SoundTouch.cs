// Stand-in for SoundTouch.Net (the managed port of the SoundTouch audio processing library):
// the members Core.Audio's SoundTouchPipe calls, written from its calls. Samples put in come out
// time-stretched by overlap-add of short sequences, each placed where it best matches the
// previous one within a seek window (tempo without pitch change), then resampled by linear
// interpolation (rate: tempo and pitch together). Counts of samples are per channel.
using System;
using System.Collections.Generic;
using SoundTouch.Utility;

namespace SoundTouch
{
    public enum SettingId
    {
        SequenceDurationMs,
        SeekwindowDurationMs,
        OverlapDurationMs
    }

    public class SoundTouch<TSampleType, TLongSampleType>
        where TSampleType : struct
        where TLongSampleType : struct
    {
        private readonly List<double> _input = new List<double>();
        private readonly List<double> _stretched = new List<double>();
        private readonly List<double> _output = new List<double>();
        private double[] _overlapTail;
        private double _skipFraction;
        private double _resamplePosition;
        private int _channels = 1;
        private int _sampleRate = 44100;
        private float _tempo = 1;
        private float _rate = 1;
        private float _pitch = 1;
        /// <summary>
        /// These fixed defaults apply until SetSetting changes them. SoundTouch instead starts with
        /// sequence and seek window lengths of zero, meaning it works them out from the tempo.
        /// </summary>
        private int _sequenceMs = 40;
        private int _seekWindowMs = 15;
        private int _overlapMs = 8;

        public int AvailableSamples
        {
            get { return _output.Count / _channels; }
        }

        public void SetTempo(float tempo)
        {
            _tempo = tempo;
        }

        public void SetRate(float rate)
        {
            _rate = rate;
        }

        public void SetPitch(float pitch)
        {
            _pitch = pitch;
        }

        public void SetSampleRate(int sampleRate)
        {
            _sampleRate = sampleRate;
        }

        public void SetChannels(int channels)
        {
            _channels = channels;
        }

        /// <summary>
        /// This stub always returns true, and any id other than the first two, even a value outside
        /// the enum, sets the overlap. SoundTouch returns false for a setting it does not
        /// recognise.
        /// </summary>
        public bool SetSetting(SettingId settingId, int value)
        {
            switch (settingId)
            {
                case SettingId.SequenceDurationMs:
                    _sequenceMs = value;
                    break;
                case SettingId.SeekwindowDurationMs:
                    _seekWindowMs = value;
                    break;
                default:
                    _overlapMs = value;
                    break;
            }
            return true;
        }

        public void PutSamples(TSampleType[] samples, int numSamples)
        {
            for (int i = 0; i < numSamples * _channels; i++)
                _input.Add(SampleConverter<TSampleType>.ToDouble(samples[i]));
            Stretch(_tempo / _pitch);
            Resample(_rate * _pitch);
        }

        /// <summary>
        /// Moves up to maxSamples processed samples into output; returns how many.
        /// </summary>
        public int ReceiveSamples(TSampleType[] output, int maxSamples)
        {
            int count = Math.Min(maxSamples, AvailableSamples);
            for (int i = 0; i < count * _channels; i++)
                output[i] = SampleConverter<TSampleType>.FromDouble(_output[i]);
            _output.RemoveRange(0, count * _channels);
            return count;
        }

        private void Stretch(double tempo)
        {
            if (Math.Abs(tempo - 1) < 1e-6 && _overlapTail == null)
            {
                _stretched.AddRange(_input);
                _input.Clear();
                return;
            }

            int sequence = _sampleRate * _sequenceMs / 1000;
            int overlap = Math.Max(1, _sampleRate * _overlapMs / 1000);
            int seek = _sampleRate * _seekWindowMs / 1000;
            while (_input.Count / _channels >= sequence + overlap + seek)
            {
                int offset = _overlapTail == null ? 0 : BestOffset(overlap, seek);
                for (int i = 0; i < overlap; i++)
                    for (int c = 0; c < _channels; c++)
                    {
                        double sample = _input[(offset + i) * _channels + c];
                        _stretched.Add(_overlapTail == null ? sample
                            : (_overlapTail[i * _channels + c] * (overlap - i) + sample * i) / overlap);
                    }
                _stretched.AddRange(_input.GetRange((offset + overlap) * _channels, (sequence - overlap) * _channels));
                _overlapTail = _input.GetRange((offset + sequence) * _channels, overlap * _channels).ToArray();

                _skipFraction += sequence * tempo;
                int skip = (int)_skipFraction;
                _skipFraction -= skip;
                _input.RemoveRange(0, Math.Min(skip, _input.Count / _channels) * _channels);
            }
        }

        /// <summary>
        /// The offset within the seek window whose start correlates best with the overlap tail.
        /// </summary>
        private int BestOffset(int overlap, int seek)
        {
            int best = 0;
            double bestScore = double.MinValue;
            for (int offset = 0; offset < seek; offset++)
            {
                double score = 0;
                for (int i = 0; i < overlap * _channels; i++)
                    score += _overlapTail[i] * _input[offset * _channels + i];
                if (score > bestScore)
                {
                    bestScore = score;
                    best = offset;
                }
            }
            return best;
        }

        /// <summary>
        /// The stub resamples with no anti-alias filtering. SoundTouch enables its anti-alias
        /// filter by default before changing the rate.
        /// </summary>
        private void Resample(double rate)
        {
            if (Math.Abs(rate - 1) < 1e-6)
            {
                _output.AddRange(_stretched);
                _stretched.Clear();
                return;
            }

            int frames = _stretched.Count / _channels;
            while (_resamplePosition + 1 < frames)
            {
                int index = (int)_resamplePosition;
                double fraction = _resamplePosition - index;
                for (int c = 0; c < _channels; c++)
                    _output.Add(_stretched[index * _channels + c] * (1 - fraction) + _stretched[(index + 1) * _channels + c] * fraction);
                _resamplePosition += rate;
            }

            int used = Math.Min((int)_resamplePosition, frames);
            _stretched.RemoveRange(0, used * _channels);
            _resamplePosition -= used;
        }
    }
}

namespace SoundTouch.Utility
{
    /// <summary>
    /// Converts the sample type (16-bit integer or 32-bit float) to and from double, clamping.
    /// </summary>
    public static class SampleConverter<TSampleType> where TSampleType : struct
    {
        public static double ToDouble(TSampleType sample)
        {
            return Convert.ToDouble(sample);
        }

        public static TSampleType FromDouble(double value)
        {
            if (typeof(TSampleType) == typeof(short))
                value = Math.Round(Math.Max(short.MinValue, Math.Min(short.MaxValue, value)));
            return (TSampleType)Convert.ChangeType(value, typeof(TSampleType));
        }
    }
}
