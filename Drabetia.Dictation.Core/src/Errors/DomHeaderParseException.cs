/*
 * Exception type derived from BaseException, offering the same constructor shapes as its base and
 * passing each call through without handling of its own. The shapes are message, message with
 * arguments, inner exception with message and arguments, message with inner exception,
 * serialization and parameterless.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Core.Errors
{
    public class DomHeaderParseException : BaseException
    {
        public DomHeaderParseException(string message) : base(message)
        {
        }

        /// <summary>
        /// The params arguments go to BaseException along with the message, so how they are
        /// combined is decided there.
        /// </summary>
        public DomHeaderParseException(string message, params object[] args) : base(message, args)
        {
        }

        public DomHeaderParseException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
        {
        }

        public DomHeaderParseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DomHeaderParseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DomHeaderParseException()
        {
        }
    }
}
