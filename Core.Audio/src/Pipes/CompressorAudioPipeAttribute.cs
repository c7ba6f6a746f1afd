/*
 * Describes CompressorPipe as a post-signal-processing stage. Its enabled flag and format check
 * forward to the pipe's statics, and PlumbAudioPipeInstance returns a new pipe chained onto the
 * given stream.
 */
using System;
using System.IO;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    sealed class CompressorAudioPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            // Shares CompressorPipe's static flag, which its static constructor starts at false,
            // so the compressor stays off until set.
            get { return CompressorPipe.IsEnabled; }
            set { CompressorPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.PostSignalProcessing; }
        }

        public override string Description
        {
            get { return "Drabetia Audio Compressor Digital Signal Processor"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return CompressorPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            CompressorPipe pipe = new CompressorPipe();
            pipe.PipeStreamTo(subStream, sourceformat, targetformat);
            return pipe;
        }
    }
}
