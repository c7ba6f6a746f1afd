/*
 * Advertises DialogicAdpcmPipe as an encoder-type audio pipe and creates instances of it. The
 * enabled flag and the format check both forward to static members of DialogicAdpcmPipe, so every
 * attribute instance and every pipe of that type share them. PlumbAudioPipeInstance builds a new
 * pipe and attaches it to the supplied stream and formats before returning it, so the caller
 * receives a pipe that is already connected.
 */
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;
    using Formats;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class DialogicAdpcmAudioPipeAttribute : AudioPipeAttribute
    {
        #region Properties

        public override bool IsEnabled
        {
            get
            {
                return DialogicAdpcmPipe.IsEnabled;
            }
            set
            {
                DialogicAdpcmPipe.IsEnabled = value;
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
                return "Dialogic ADPCM encoder/decoder";
            }
        }
        #endregion

        #region Methods

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return DialogicAdpcmPipe.SupportsFormat(sourceformat, targetformat);
        }

        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            var result = new DialogicAdpcmPipe();
            result.PipeStreamTo(subStream, sourceformat, targetformat);
            return result;
        }

        #endregion
    }
}
