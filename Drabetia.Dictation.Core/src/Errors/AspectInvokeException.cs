/*
 * Exception type derived from BaseException whose constructors each forward unchanged to the
 * matching BaseException constructor. The shapes are a plain message, a message with params
 * arguments, an inner exception with a message and arguments, a message with an inner exception,
 * serialization and parameterless.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Core.Errors
{
    public class AspectInvokeException : BaseException
    {
        public AspectInvokeException(string message) : base(message)
        {
        }

        public AspectInvokeException(string message, params object[] args) : base(message, args)
        {
        }

        public AspectInvokeException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
        {
        }

        public AspectInvokeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected serialization constructor, reachable by derived types and by serialization
        /// through reflection when an instance is rebuilt from SerializationInfo.
        /// </summary>
        protected AspectInvokeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public AspectInvokeException()
        {
        }
    }
}
