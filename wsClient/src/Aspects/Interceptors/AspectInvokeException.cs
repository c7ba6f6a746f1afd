using System;

namespace DrabeTia.Client.Aspects.Interceptors
{
    /// <summary>
    /// Custom exception for handling failed method invokation.
    /// </summary>
    public class AspectInvokeException : Drabetia.Dictation.Core.Errors.BaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AspectInvokeException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public AspectInvokeException(String message) : base(message)
        {
        }
    }
}
