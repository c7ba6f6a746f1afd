/*
 * Contract for streaming audio out. CanStreamOut says whether playback is possible, the streaming
 * calls start, stop and flush it, and events report unexpected stops and changes in what streaming
 * can do.
 */
using System;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// Interface that can be implemented to stream audio out of.
    /// </summary>
    internal interface IAudioOutController
    {
        /// <summary>
        /// True if playing is supported
        /// </summary>
        bool CanStreamOut { get; }

        /// <summary>
        /// Starts playing
        /// </summary>
        void StartStreaming();

        void StopStreaming();

        void Flush();

        event EventHandler StreamStoppedUnexpectedly;

        event EventHandler StreamingFunctionalityChanged;
    }
}
