/*
 * An exception type for configuration metadata errors that derives from DictationException and
 * passes each constructor's arguments unchanged to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Errors;

namespace Drabetia.Dictation.Data.Configuration
{
    public class ConfigurationMetadataException : DictationException
    {
        public ConfigurationMetadataException(string message) : base(message)
        {
        }

        /// <summary>
        /// Message and args go to the base together, and DictationException decides how they are
        /// combined.
        /// </summary>
        public ConfigurationMetadataException(string message, params object[] args) : base(message, args)
        {
        }

        /// <summary>
        /// The inner exception comes first here, unlike the two-argument overload below where it
        /// follows the message.
        /// </summary>
        public ConfigurationMetadataException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
        {
        }

        public ConfigurationMetadataException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected constructor used when an instance is rebuilt from serialized data.
        /// </summary>
        protected ConfigurationMetadataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ConfigurationMetadataException()
        {
        }
    }
}
