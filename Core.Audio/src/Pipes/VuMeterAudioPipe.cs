/*
 * Registers a pass-through pipe that measures the level of the PCM audio flowing through it and
 * reports that level through events. The attribute presents the pipe as a post-signal-processing
 * stage, forwards the enable switch and the format check to the pipe's static members, and builds
 * and wires new instances. On a Read or Write with a subscribed handler, the pipe copies the bytes
 * moved, computes their level in dB and raises the matching event on a task. It then arms an idle
 * watcher, and when no further Read or Write arrives within the hold time, one background thread
 * sends negative infinity on both events.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Audio.Extensibility;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class VuMeterAudioPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            get { return VuMeterPipe.IsEnabled; }
            set { VuMeterPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.PostSignalProcessing; }
        }

        public override string Description
        {
            get { return "Drabetia Audio RMS Measurement Sampler"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return VuMeterPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat,
            WaveFormat targetformat)
        {
            // The new pipe is wired to subStream before it is returned, so it is ready to read or
            // write.
            var ret = new VuMeterPipe();
            ret.PipeStreamTo(subStream, sourceformat, targetformat);
            return ret;
        }
    }

    [VuMeterAudioPipe]
    internal sealed class VuMeterPipe : TransparentPipe, IAudioVuMeter
    {

        /// <summary>
        /// Set to 1 while an idle-watch thread runs; swapping it with Interlocked keeps a second
        /// thread from being started.
        /// </summary>
        private int _waitingForIdle;

        /// <summary>
        /// Milliseconds still to wait before reporting idle; each measured Read or Write sets it
        /// back to IdleThreadHold.
        /// </summary>
        private int _idlePendingTime;

        /// <summary>
        /// Thread that waits for idle
        /// </summary>
        private Thread _waitForIdleThread;

        /// <summary>
        /// Number of milliseconds to wait before idle
        /// </summary>
        private const int IdleThreadHold = 150;

        static VuMeterPipe()
        {
            // Enabled by default; the flag is static, so it applies to every instance and to the
            // attribute.
            IsEnabled = true;
        }

        public static bool IsEnabled { get; set; }

        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            // A null target means the same format as the source, matching how the pipe is wired.
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }
            if (sourceformat.Encoding != WaveFormatEncoding.Pcm || targetformat.Encoding != WaveFormatEncoding.Pcm)
            {
                return false;
            }
            // RmsAmplitude handles only 8-bit and 16-bit samples, and both sides must have the
            // same depth because the pipe does not convert data.
            if ((sourceformat.BitsPerSample != 16 && sourceformat.BitsPerSample != 8) ||
                (targetformat.BitsPerSample != 16 && targetformat.BitsPerSample != 8))
            {
                return false;
            }
            if (targetformat.BitsPerSample != sourceformat.BitsPerSample)
            {
                return false;
            }
            return true;
        }

        public float ReadCalibrateLevel { get; set; }
        public float WriteCalibrateLevel { get; set; }

        public bool ExtensibilityEnabled
        {
            get { return _extensibilityEnabled; }
            set { _extensibilityEnabled = value; }
        }

        private bool _extensibilityEnabled = true;

        public event AudioRmsMeasurementHandler ReadRmsMeasurement;

        private void OnReadRmsMeasurement(float measurement)
        {
            if (ReadRmsMeasurement != null)
            {
                // The calibration is added in dB, so a measurement of -6 with ReadCalibrateLevel
                // set to 2 is reported as -4.
                ReadRmsMeasurement(this, new AudioRmsMeasurementEventArgs(measurement + ReadCalibrateLevel));
            }
        }

        public event AudioRmsMeasurementHandler WriteRmsMeasurement;

        private void OnWriteRmsMeasurement(float measurement)
        {
            if (WriteRmsMeasurement != null)
            {
                WriteRmsMeasurement(this, new AudioRmsMeasurementEventArgs(measurement + WriteCalibrateLevel));
            }
        }

        public override int Read(byte[] destBuffer, int offset, int sampleCount)
        {
            // With nothing listening, the pipe only passes data through and skips the copy, the
            // measurement and the idle watch.
            if (!ExtensibilityEnabled || ReadRmsMeasurement == null)
            {
                return base.Read(destBuffer, offset, sampleCount);
            }
            var numSamples = base.Read(destBuffer, offset, sampleCount);
            // The RMS is taken only over the bytes just read at offset.
            var readBytes = new byte[Math.Max(numSamples, 0)];
            Buffer.BlockCopy(destBuffer, offset, readBytes, 0, readBytes.Length);
            var amplitudeLevel = RmsAmplitude(readBytes);
            // The event is raised on a task so that a slow handler does not hold up the read.
            Task.Factory.StartNew(() => OnReadRmsMeasurement(amplitudeLevel));
            VuZeroOnIdle();
            return numSamples;
        }

        public override void Write(byte[] data, int offset, int count)
        {
            if (!ExtensibilityEnabled || WriteRmsMeasurement == null)
            {
                base.Write(data, offset, count);
                return;
            }
            base.Write(data, offset, count);
            // The measured bytes are exactly the count written, copied from the caller's buffer
            // starting at offset.
            var writtenBytes = new byte[count];
            Buffer.BlockCopy(data, offset, writtenBytes, 0, count);
            var amplitudeLevel = RmsAmplitude(writtenBytes);
            Task.Factory.StartNew(() => OnWriteRmsMeasurement(amplitudeLevel));
            VuZeroOnIdle();
        }

        /// <summary>
        /// Returns the level in dB relative to full scale, using 10*log10 of the mean square. For
        /// example, a constant 16-bit sample of 16384 has a mean square of 0.25, which gives about
        /// -6 dB. All-zero or empty input gives negative infinity.
        /// </summary>
        private float RmsAmplitude(byte[] data)
        {
            if (data.Length == 0)
            {
                return float.NegativeInfinity;
            }
            // Each byte is one sample. For example, all bytes at 0 give samples of -1, a mean
            // square of 1 and 0 dB, while all bytes at 128 give 0 and negative infinity.
            if (StreamFormat.BitsPerSample == 8)
            {
                double sigmaTop = 0;
                double samp = 0;
                for (int n = 0; n < data.Length; n++)
                {
                    // The 8-bit bytes are unsigned and centred at 128, so the bias is removed
                    // before scaling.
                    samp = (data[n] - 128) / (double)128;
                    sigmaTop += samp * samp;
                }
                var tempResult = sigmaTop / data.Length;
                return (float)(10.0 * Math.Log10(tempResult));
            }
            if (StreamFormat.BitsPerSample == 16)
            {
                double sigmaTop = 0;
                double samp = 0;
                // Samples are two bytes each, so the sum below is divided by half the byte count.
                for (int n = 0; n < data.Length; n += 2)
                {
                    samp = BitConverter.ToInt16(data, n) / (double)32768;
                    sigmaTop += samp * samp;
                }
                var tempResult = sigmaTop / (data.Length / 2);
                return (float)(10.0 * Math.Log10(tempResult));
            }
            // SupportsFormat accepts only 8 and 16 bits, so other depths reach this line only when
            // a pipe is wired without that check.
            throw new NotImplementedException();
        }


        private void VuZeroOnIdle()
        {
            // Resetting the time first extends any wait already running: the thread sleeps for
            // whatever is pending, clears it, and loops until a full hold passes with no activity.
            // For example, activity at 0 ms and again at 100 ms makes the thread sleep until 150
            // ms, find 150 pending, and sleep until 300 ms.
            Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
            if (Interlocked.Exchange(ref _waitingForIdle, 1) == 1)
                return;

            _waitForIdleThread = new Thread(() =>
            {
                while (_idlePendingTime > 0)
                {
                    Thread.Sleep(Interlocked.Exchange(ref _idlePendingTime, 0));
                }

                // Both events get negative infinity, the same value given for silence, so
                // listeners show no level once data stops moving.
                OnReadRmsMeasurement(float.NegativeInfinity);
                OnWriteRmsMeasurement(float.NegativeInfinity);
                // Clearing the flag lets the next measured Read or Write start a new watcher.
                Interlocked.Exchange(ref _waitingForIdle, 0);
            });
            _waitForIdleThread.Start();
        }

        private bool _disposed;

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
