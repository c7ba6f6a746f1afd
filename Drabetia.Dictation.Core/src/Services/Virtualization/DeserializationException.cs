namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Runtime.Serialization;
  using Drabetia.Dictation.Core.Errors;

  /// <summary>
  /// Thrown when bytes received on a virtual channel do not make an object.
  /// </summary>
  [Serializable]
  public class DeserializationException : DictationException
  {
    public DeserializationException()
    {
    }

    public DeserializationException(string message, params object[] args) : base(message, args)
    {
    }

    public DeserializationException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
    {
    }

    protected DeserializationException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
