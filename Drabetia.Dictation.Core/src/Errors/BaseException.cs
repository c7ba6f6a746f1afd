using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Core.Errors
{
    /// <summary>
    /// Base of the project's exceptions. The params overloads format message with args in the
    /// current culture; with no args the message is kept as given.
    /// </summary>
    [Serializable]
    public class BaseException : Exception
    {
        public BaseException()
        {
        }

        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, params object[] args) : base(Format(message, args))
        {
        }

        public BaseException(Exception innerException, string message, params object[] args) : base(Format(message, args), innerException)
        {
        }

        public BaseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected BaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private static string Format(string message, object[] args)
        {
            return args == null || args.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, args);
        }
    }
}
