/*
 * Exception types for audio failures, all deriving from AudioException so that callers can catch
 * every audio error with one clause.
 */
using System;
using Core.Audio.Hardware;

namespace Core.Audio.Errors
{
    public class AudioException : Exception
    {
        public AudioException(string message)
            : base(message)
        {
        }

        public AudioException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Takes the same two values as the constructor above, in the other order; both pass the
        /// message and the inner exception to Exception unchanged.
        /// </summary>
        public AudioException(Exception innerException, string message)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The system has no audio driver or device.
    /// </summary>
    public class NoAudioDeviceException : AudioException
    {
        public NoAudioDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The selected device cannot be used (e.g. it was removed).
    /// </summary>
    public class InvalidAudioDeviceException : AudioException
    {
        public InvalidAudioDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The constructor does not set this; whoever throws assigns it afterwards, so it may be
        /// null.
        /// </summary>
        public IHardwareAudioDevice Device { get; set; }
    }

    public class AudioExtensibilityInterfaceNotFoundException : AudioException
    {
        /// <summary>
        /// Built from a message alone, so InnerException stays null.
        /// </summary>
        public AudioExtensibilityInterfaceNotFoundException(string message)
            : base(message)
        {
        }
    }
}
