/*
 * Describes AcmDriverPipe as a resampling stage. The members report whether it is on, that it
 * serves Resampling, and which source and target formats it takes, and PlumbAudioPipeInstance
 * returns a new pipe already chained onto the sub stream.
 */
using System;
using System.IO;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    sealed class AcmResamplingDriverAudioPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            get { return AcmDriverPipe.IsEnabled; }
            set { AcmDriverPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.Resampling; }
        }

        public override string Description
        {
            get { return "Window Audio Compression Manager (ACM) - Resample"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            // Unlike the encoding attribute, PCM sources are not refused here, so the decision
            // rests wholly on AcmDriverPipe.SupportsFormat.
            return AcmDriverPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            AcmDriverPipe pipe = new AcmDriverPipe();
            pipe.PipeStreamTo(subStream, sourceformat, targetformat);
            return pipe;
        }
    }
}
