/*
 * Advertises ManagedSpeexPipe as an encoder-type pipe; it inherits the shared Speex parameters
 * from SpeexAudioPipeAttribute and replaces its description. The enabled flag forwards to
 * ManagedSpeexPipe's static IsEnabled and format support to SpeexPipeBase.SupportsFormat.
 * PlumbAudioPipeInstance creates a pipe and attaches it to the stream, and it throws if
 * PipeStreamTo rejects the formats.
 */
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;
    using Formats;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class ManagedSpeexAudioPipeAttribute : SpeexAudioPipeAttribute
    {
        #region Properties

        public override bool IsEnabled
        {
            get
            {
                return ManagedSpeexPipe.IsEnabled;
            }
            set
            {
                ManagedSpeexPipe.IsEnabled = value;
            }
        }

        public override AudioPipeType Type
        {
            get
            {
                return AudioPipeType.Encoder;
            }
        }

        public override string Description
        {
            get
            {
                return "RFC 5574 nSpeex 1.2 RC 1 encoder/decoder";
            }
        }
        #endregion

        #region Methods

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return SpeexPipeBase.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            var result = new ManagedSpeexPipe();
            result.PipeStreamTo(subStream, sourceformat, targetformat);
            return result;
        }

        #endregion
    }
}
