/*
 * Contract for a cursor over audio: read or move its position as a TimeSpan, skip by ticks, check
 * whether enough data remains, and report changes through AudioCursorChanged.
 */
using System;

namespace Core.Audio.Controllers
{
    internal interface IAudioCursorController
    {
        TimeSpan AudioPosition { get; set; }
        TimeSpan AudioLength { get; }

        /// <summary>
        /// Skip positions ticks
        /// </summary>
        void Skip(long ticks);

        // Checks if their is enough data to read from the cursor
        bool HasData(int bytes = 0);

        event AudioCursorChangedHandler AudioCursorChanged;
    }
}
