using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Core.Errors
{
    /// <summary>
    /// General error of the dictation libraries; message and args are formatted by BaseException.
    /// </summary>
    [Serializable]
    public class DictationException : BaseException
    {
        public DictationException()
        {
        }

        public DictationException(string message) : base(message)
        {
        }

        public DictationException(string message, params object[] args) : base(message, args)
        {
        }

        public DictationException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
        {
        }

        public DictationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DictationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
