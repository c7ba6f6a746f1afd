/*
 * Serializable exception derived directly from Exception. Its params overloads build the final
 * message with string.Format under the current culture before chaining to the plain message
 * constructors.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Core.Errors
{
    [global::System.Serializable]
    public class UnhandledDispatchedTaskException : Exception
    {
        public UnhandledDispatchedTaskException() { }
        public UnhandledDispatchedTaskException(string message) : base(message) { }
        /// <summary>
        /// Example: ("Task {0} failed", 7) yields "Task 7 failed". A placeholder index beyond the
        /// supplied arguments makes string.Format throw FormatException before this exception
        /// exists.
        /// </summary>
        public UnhandledDispatchedTaskException(string message, params object[] args)
            : this(string.Format(CultureInfo.CurrentCulture, message, args))
        {
        }

        public UnhandledDispatchedTaskException(Exception innerException, string message, params object[] args)
            : this(string.Format(CultureInfo.CurrentCulture, message, args), innerException)
        {
        }
        public UnhandledDispatchedTaskException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Needed for the Serializable attribute to work, so an instance can be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected UnhandledDispatchedTaskException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
