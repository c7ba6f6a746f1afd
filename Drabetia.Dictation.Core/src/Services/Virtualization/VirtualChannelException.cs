namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// General exception raised when a problem on the virtual channel.
  /// </summary>
  [Serializable]
  public class VirtualChannelException : Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    public VirtualChannelException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    /// <param name="formatMessage">A composite format string.</param>
    /// <param name="args">Arguments to use in <paramref name="formatMessage"/></param>
    public VirtualChannelException(string formatMessage, params object[] args)
      :
      base(string.Format(formatMessage, args))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="formatMessage">A composite format string.</param>
    /// <param name="args">Arguments to use in <paramref name="formatMessage"/></param>
    public VirtualChannelException(Exception innerException, string formatMessage, params object[] args)
      :
      base(string.Format(formatMessage, args), innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public VirtualChannelException(string message)
      :
      base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="message">The message.</param>
    public VirtualChannelException(Exception innerException, string message)
      :
      base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelException"/> class.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    protected VirtualChannelException(SerializationInfo info, StreamingContext context)
      :
      base(info, context)
    {
    }
  }
}
