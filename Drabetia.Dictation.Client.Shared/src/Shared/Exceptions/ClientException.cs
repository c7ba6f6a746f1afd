/*
 * Defines a serializable exception whose constructors mirror Exception's, plus one that builds the
 * message with String.Format.
 */
using System;
using System.Runtime.Serialization;

namespace DrabeTia.Client.Shared.Exceptions
{
    [Serializable]
    public class ClientException : Exception
    {
        public ClientException()
            : base() { }
        /// <summary>
        /// Braces in message are format placeholders here, so a literal brace must be doubled or
        /// String.Format throws FormatException.
        /// </summary>
        public ClientException(String message, params object[] args)
            : base(String.Format(message, args)) { }
        public ClientException(String message)
            : base(message) { }
        public ClientException(String message, Exception innerException)
            : base(message, innerException) { }
        protected ClientException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
