/*
 * Describes AcmDriverPipe as an encoder-manager stage of the pipeline. IsEnabled, Type and
 * SupportsFormat say when the stage applies, and PlumbAudioPipeInstance builds a new pipe that
 * reads from the given stream.
 */
using System;
using System.IO;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    sealed class AcmEncodingDriverAudioPipeAttribute : AudioPipeAttribute
    {
        public override bool IsEnabled
        {
            // Forwards to AcmDriverPipe's static flag, which the resampling attribute also uses,
            // so switching either one switches both.
            get { return AcmDriverPipe.IsEnabled; }
            set { AcmDriverPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.EncoderManager; }
        }

        public override string Description
        {
            get { return "Window Audio Compression Manager (ACM) - Encoding"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            // A PCM source is refused, so this stage only handles streams that are still
            // compressed; DetectEncoding asks for EncoderManager pipes only after no Encoder pipe
            // matched.
            if (sourceformat.Encoding == Formats.WaveFormatEncoding.Pcm) return false;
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
