/*
 * Turns data-layer failures into one exception type that keeps a numeric ErrorCode and builds its
 * message from that code. Every constructor, whether given an int or a Data.ErrorConstants value
 * and with or without an inner exception, produces the same message format.
 */
namespace Drabetia.Dictation.Server.DataProvider
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DataProviderException : Exception
    {
        public int ErrorCode { get; private set; }

        public DataProviderException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        { }

        public DataProviderException(int errorCode)
            : base(GetExceptionMessage(errorCode))
        {
            this.ErrorCode = errorCode;
        }

        public DataProviderException(Data.ErrorConstants errorConstant)
            : base(GetExceptionMessage((int)errorConstant))
        {
            this.ErrorCode = (int)errorConstant;
        }

        public DataProviderException(int errorCode, Exception innerException)
            : base(GetExceptionMessage(errorCode), innerException)
        {
            this.ErrorCode = errorCode;
        }

        public DataProviderException(Data.ErrorConstants errorCode, Exception innerException)
            : base(GetExceptionMessage((int)errorCode), innerException)
        {
            this.ErrorCode = (int)errorCode;
        }

        private static string GetExceptionMessage(int errorCode)
        {
            // The "g" format yields the member name when the value matches one, and otherwise the
            // plain number. For example, an unnamed code 12345 would give "Error code: 12345
            // [12345]".
            string errorMessage = ((Data.ErrorConstants)errorCode).ToString("g");
            return string.Format("There was an exception in the Data Provider. Error code: {0} [{1}]", errorMessage,
                                 errorCode);
        }
    }
}
