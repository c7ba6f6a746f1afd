/*
 * Base attribute for Speex pipe types. It supplies a default description, answers format support
 * through SpeexPipeBase.SupportsFormat, and exposes static PerceptualEnhancement and Complexity.
 * Those two forward to static properties of SpeexPipeBase, so setting them through any attribute
 * changes the codec settings for every Speex pipe initialized afterwards.
 */
namespace Core.Audio.Pipes
{
    using System;
    using Formats;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class SpeexAudioPipeAttribute : AudioPipeAttribute
    {
        #region Properties

        public override string Description
        {
            get
            {
                return "RFC 5574 Speex 1.2 encoder/decoder";
            }
        }
        #endregion

        #region Methods

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return SpeexPipeBase.SupportsFormat(sourceformat, targetformat);
        }
        #endregion

        #region Pipe Parameters

        public static bool PerceptualEnhancement
        {
            get
            {
                return SpeexPipeBase.PerceptualEnhancement;
            }
            set
            {
                SpeexPipeBase.PerceptualEnhancement = value;
            }
        }

        public static int Complexity
        {
            get
            {
                return SpeexPipeBase.Complexity;
            }
            set
            {
                SpeexPipeBase.Complexity = value;
            }
        }
        #endregion
    }
}
