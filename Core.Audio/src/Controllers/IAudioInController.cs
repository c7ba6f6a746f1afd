/*
 * Contract for streaming audio in. CanStreamIn says whether recording is possible, the streaming
 * calls start, stop and flush it, and events report unexpected stops and changes in what streaming
 * can do.
 */
using System;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// Interface that can be implemented to stream audio into.
    /// </summary>
    internal interface IAudioInController
    {
        /// <summary>
        /// True if recording is supported
        /// </summary>
        bool CanStreamIn { get; }

        /// <summary>
        /// Starts recording
        /// </summary>
        void StartStreaming();

        void StopStreaming();

        void Flush();

        event EventHandler StreamStoppedUnexpectedly;

        event EventHandler StreamingFunctionalityChanged;
    }
}
