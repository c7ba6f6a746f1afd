/*
 * Registers the microphone calibration pipe as a diagnostics-processing audio pipe. It forwards
 * enablement and format checks to static members of MicrophoneCalibrationPipe and builds a new
 * connected instance on request.
 */
#region -- Using directives --

using System;
using Core.Audio.Formats;

#endregion

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class NoiseCalibrationPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            // Enablement lives on MicrophoneCalibrationPipe itself, so setting it through any
            // instance of this attribute affects them all.
            get { return MicrophoneCalibrationPipe.IsEnabled; }
            set { MicrophoneCalibrationPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.DiagnosticsProcessing; }
        }

        public override string Description
        {
            get { return "NoiseCalibrationPipe"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return MicrophoneCalibrationPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(System.IO.Stream subStream,
                                                         WaveFormat sourceformat,
                                                         WaveFormat targetformat)
        {
            // Each call creates a fresh pipe and connects it to the given stream and formats
            // before returning it.
            var instance = new MicrophoneCalibrationPipe();
            instance.PipeStreamTo(subStream, sourceformat, targetformat);
            return instance;
        }
    }
}
