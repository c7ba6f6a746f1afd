/*
 * Describes ActiveGainNormalizationPipe as a post-signal-processing stage, which
 * DetectSignalProcessing asks for after the pre and main signal stages. The new pipe is chained
 * onto the given stream before it is returned.
 */
using System;
using System.IO;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    sealed class ActiveGainNormalizationAudioPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            // The pipe's static constructor sets this flag false, so the stage stays off until
            // something enables it.
            get { return ActiveGainNormalizationPipe.IsEnabled; }
            set { ActiveGainNormalizationPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.PostSignalProcessing; }
        }

        public override string Description
        {
            get { return "Drabetia Active Gain normalization Digital Signal Processor"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return ActiveGainNormalizationPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            ActiveGainNormalizationPipe pipe = new ActiveGainNormalizationPipe();
            pipe.PipeStreamTo(subStream, sourceformat, targetformat);
            return pipe;
        }
    }
}
