/*
 * Analyses successive buffers of 16-bit PCM samples by splitting each buffer into frames of a
 * fixed window size and measuring clipping, DC offset and per-frame loudness. ProcessSamples
 * returns a WindowDescription for one buffer. It also updates running noise-floor and
 * signal-ceiling estimates that persist across calls, so buffers should be fed in stream order.
 * Reset clears those estimates and their history counters, and the constructor calls it before
 * first use.
 */
#region -- Using directives --

using System;
using Core.Audio.Formats;
using Core.Audio.Mathematics;
using System.IO.Audio;

#endregion

namespace Core.Audio.Pipes
{
    class AcousticDynamicRangeAnalyser
    {
        /// <summary>
        /// Number of buffers processed, used as WindowOrder.
        /// </summary>
        private long _windowCount;
        /// <summary>
        /// Running order number given to each stored frame across all buffers.
        /// </summary>
        private long _frameCount;
        /// <summary>
        /// Samples per frame.
        /// </summary>
        private readonly int _windowSize;
        private double _noiseFloor = double.MinValue;
        /// <summary>
        /// Count of undistorted frames since Reset; it is the denominator of every global
        /// confidence.
        /// </summary>
        private long _sampleHistoryCount;
        private double _signalCeiling = double.MinValue;
        private long _maxSignalCeilingHistoryCount;
        private double _maxSignalCeiling = double.MinValue;
        private long _noiseFloorHistoryCount;
        private long _signalCeilingHistoryCount;

        /// <summary>
        /// The window size must be non-zero, since it divides the sample count.
        /// </summary>
        public AcousticDynamicRangeAnalyser(int windowSize)
        {
            _windowSize = windowSize;
            Reset();
        }

        public WindowDescription ProcessSamples(WaveBuffer buffer)
        {
            // Counts 16-bit samples, not bytes, and frameCount drops any remainder: with a window
            // of 160, a buffer of 1650 samples gives 10 frames, and its last 50 samples feed only
            // the clipping and DC measurements.
            var sampleCount    = buffer.Length<short>();
            var frameCount     = sampleCount/_windowSize;
            var windowAnalysis = new WindowDescription();

            #region Distortion

            // measure for signal linear distortion and DC offset.
            var dcLocalCurrentSum = 0.0D;
            var localLinearDistortionSampleCount = 0L;
            var windowContainsLocalDistortion = false;
            for (var i = 0; i < sampleCount; i++)
            {
                // Scales to roughly -1..1 by 32767, so a sample of 16384 becomes about 0.5.
                var currentSample = buffer.ShortBuffer[i]/32767.0D;
                dcLocalCurrentSum += currentSample;
                // Samples within 7 of full scale count as clipped.
                if (buffer.ShortBuffer[i] < -32760L || buffer.ShortBuffer[i] > 32760L)
                {
                    localLinearDistortionSampleCount++;
                }
            }
            windowAnalysis.LocalLinearDistortion = localLinearDistortionSampleCount/(double) sampleCount;
            // More than 0.05% clipped marks the whole buffer as distorted; in a 1600-sample buffer
            // a single clipped sample gives 0.000625 and trips it.
            if (windowAnalysis.LocalLinearDistortion > 0.0005)
            {
                windowContainsLocalDistortion = true;
            }
            windowAnalysis.LocalDcOffset = dcLocalCurrentSum/sampleCount;

            #endregion

            windowAnalysis.LocalSignalAmplitude = double.NegativeInfinity;
            windowAnalysis.LocalNoiseAmplitude = 0;
            var cumDb = 0.0D;
            var currentNoiseFloor = _noiseFloor;
            var currentMaxSignalCeiling = _maxSignalCeiling;

            var frames = new System.Collections.Generic.List<AcousticDescription>();
            windowAnalysis.Frames = frames;
            for (var i = 0; i < frameCount; i++)
            {
                var iavg = 0.0D;
                var baseSource = i*_windowSize;
                for (var j = 0; j < _windowSize; j++)
                {
                    // Subtracting the buffer's mean keeps DC offset from inflating the frame
                    // energy.
                    var currentSample = buffer.ShortBuffer[j + baseSource]/32767.0D - windowAnalysis.LocalDcOffset;
                    iavg += currentSample*currentSample;
                }

                // Mean square of the frame, converted with ToDecibels; the loudest and quietest
                // frames set the local amplitude range.
                var clwrms = iavg/_windowSize;
                var clrmsdb = clwrms.ToDecibels();
                windowAnalysis.LocalSignalAmplitude = Math.Max(
                    windowAnalysis.LocalSignalAmplitude, clrmsdb);
                windowAnalysis.LocalNoiseAmplitude = Math.Min(
                    windowAnalysis.LocalNoiseAmplitude, clrmsdb);
                cumDb += clrmsdb;
                // Distorted buffers still report local amplitudes, but they add no frames and
                // leave the global estimates untouched, so Frames is empty for them.
                if (windowContainsLocalDistortion)
                {
                    continue;
                }

                // copy to a new sample buffer.
                var buff = new WaveBuffer(_windowSize*2);
                buff.Append(buffer.ShortBuffer, baseSource, _windowSize);
                var sampleDescr = new AudioAcousticDescription
                {
                    DynamicRange = clrmsdb, FrameOrder = _frameCount, AudioData = buff
                };
                frames.Add(sampleDescr);
                _frameCount++;
                _sampleHistoryCount++;

                // recalculate the noise floor.
                if (_noiseFloor <= double.NegativeInfinity)
                {
                    // The first undistorted frame after Reset seeds the noise floor.
                    currentNoiseFloor = clrmsdb;
                    _noiseFloor = clrmsdb;
                }
                // The comparison uses the floor as it stood when this call began, so every frame
                // above it in this buffer adds to the noise floor's history count.
                if (clrmsdb <= currentNoiseFloor)
                {
                    _noiseFloor = Math.Min(_noiseFloor, clrmsdb);
                }
                else
                {
                    _noiseFloorHistoryCount++;
                }

                // recalculate the signal ceiling floor.
                if (clrmsdb >= currentMaxSignalCeiling)
                {
                    // The ceiling is also compared with its value at call start; frames below it
                    // add to the count behind its confidence.
                    _maxSignalCeiling = Math.Max(_maxSignalCeiling, clrmsdb);
                }
                else
                {
                    _maxSignalCeilingHistoryCount++;
                }
            }

            // Average of the per-frame decibel values, including those of a distorted buffer.
            var localAmplitude = cumDb/frameCount;
            windowAnalysis.LocalAmplitude = localAmplitude;
            if (!windowContainsLocalDistortion)
            {
                // Removes the noise floor from the average level using ToSquare and ToDecibels.
                // The global ceiling only ever rises, and each buffer that does not raise it adds
                // all its frames to the ceiling's history count.
                var s = (localAmplitude.ToSquare() - _noiseFloor.ToSquare()).ToDecibels();
                if (s > _signalCeiling)
                {
                    _signalCeiling = s;
                }
                else
                {
                    _signalCeilingHistoryCount += frameCount;
                }
            }

            // instance frequency spectrum from PCM buffer.
            windowAnalysis.FrequencySpectrum = new SpectrumSample(buffer, new WaveFormat(16000, 16, 1));
            // Add all the globals to the window.
            windowAnalysis.GlobalSignalCeiling = _signalCeiling;
            windowAnalysis.GlobalNoiseFloor = _noiseFloor;
            windowAnalysis.GlobalMaxSignalCeiling = _maxSignalCeiling;
            // Each confidence divides its history count by the undistorted frames counted since
            // Reset.
            windowAnalysis.GlobalSignalCeilingConfidence = (float) _signalCeilingHistoryCount/_sampleHistoryCount;
            windowAnalysis.GlobalMaxSignalCeilingConfidence = (float) _maxSignalCeilingHistoryCount/_sampleHistoryCount;
            windowAnalysis.GlobalNoiseFloorConfidence = (float) _noiseFloorHistoryCount/_sampleHistoryCount;
            _windowCount ++;
            // Numbering starts at 1 for the first processed buffer.
            windowAnalysis.WindowOrder = _windowCount;
            return windowAnalysis;
        }

        /// <summary>
        /// Negative infinity marks the estimates as unset, which lets the first frame seed the
        /// noise floor and any frame raise the ceilings.
        /// </summary>
        public void Reset()
        {
            _sampleHistoryCount = 0;
            _signalCeilingHistoryCount = 0;
            _signalCeiling = double.NegativeInfinity;
            _maxSignalCeilingHistoryCount = 0;
            _maxSignalCeiling = double.NegativeInfinity;
            _noiseFloorHistoryCount = 0;
            _noiseFloor = double.NegativeInfinity;
        }
    }
}
