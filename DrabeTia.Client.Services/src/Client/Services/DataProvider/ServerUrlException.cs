using System;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Errors;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// The exception that is thrown when an error occurs determining the URL to
    /// use for a DataProvider service.
    /// </summary>
    public class ServerUrlException : BaseException
    {
        /// <summary>
        /// Initializes a new instance of the ServerUrlException class.
        /// </summary>
        public ServerUrlException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ServerUrlException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception</param>
        public ServerUrlException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ServerUrlException class with a
        /// specified error message and a reference to the error that is the cause of this
        /// exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the
        /// innerException parameter is not a null reference, the current exception is raised
        /// in a catch block that handles the inner exception.</param>
        public ServerUrlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the ServerUrlException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected ServerUrlException(
            SerializationInfo info, 
            StreamingContext context) : base(info, context)
        {
        }
    }
}
