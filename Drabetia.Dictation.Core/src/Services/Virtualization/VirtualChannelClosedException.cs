namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Exception raised when the virtual channel was closed earlier and the operation cannot complete.
  /// </summary>
  public class VirtualChannelClosedException : VirtualChannelException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelClosedException"/> class.
    /// </summary>
    public VirtualChannelClosedException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelClosedException"/> class.
    /// </summary>
    /// <param name="formatMessage">The message.</param>
    /// <param name="args">The args.</param>
    public VirtualChannelClosedException(string formatMessage, params object[] args)
      :
      base(formatMessage, args)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelClosedException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public VirtualChannelClosedException(string message)
      :
      base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelClosedException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="innerException">The inner exception.</param>
    public VirtualChannelClosedException(string message, Exception innerException)
      :
      base(innerException, message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelClosedException"/> class.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    protected VirtualChannelClosedException(SerializationInfo info, StreamingContext context)
      :
      base(info, context)
    {
    }
  }
}
