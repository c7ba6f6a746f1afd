using System;
using System.Runtime.Serialization;

namespace DrabeTia.Client.Modules.SplitAudio
{
    /// <summary>
    /// Exception that is used if an eption occurs in this module.
    /// </summary>
    [Serializable]
    public class SplitAudioException : Exception
    {
        /// <summary>
        /// Use the message overloads so the reason a split failed reaches whoever catches it.
        /// </summary>
        public SplitAudioException(String message) : base(message) { }
        public SplitAudioException(String message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Serialization constructor, needed alongside the Serializable attribute.
        /// </summary>
        protected SplitAudioException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public SplitAudioException()
        {
        }

    }
}
