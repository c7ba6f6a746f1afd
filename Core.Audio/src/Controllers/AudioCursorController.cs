/*
 * Wraps an audio stream to expose its position, length, skipping and data checks, and turns the
 * stream's StreamActivity notifications into AudioCursorChanged events. Each event carries both
 * the new and the previous position and length. The handler is attached in the constructor and
 * detached on dispose, and events are delivered on thread-pool threads.
 */
using System;
using Core.Audio.Streams;
using System.Threading;

namespace Core.Audio.Controllers
{
    class AudioCursorController : IAudioCursorController, IDisposable
    {
        readonly IAudioStream _stream;

        /// <summary>
        /// Both start at TimeSpan.Zero, so the first activity with a non-zero position or length
        /// raises an event.
        /// </summary>
        TimeSpan _previousLength;
        TimeSpan _previousPosition;

        internal AudioCursorController(IAudioStream stream)
        {
            _stream = stream;
            _stream.StreamActivity += StreamActivity;
        }

        public virtual TimeSpan AudioPosition
        {
            get
            {
                return _stream.AudioPosition;
            }
            set
            {
                _stream.AudioPosition = value;
            }
        }

        public virtual TimeSpan AudioLength
        {
            get
            {
                return _stream.AudioLength;
            }
        }

        public void Skip(long ticks)
        {
            _stream.Skip(ticks);
        }

        public bool HasData(int bytes = 0)
        {
            return _stream.HasData(bytes);
        }

        public event AudioCursorChangedHandler AudioCursorChanged;

        private void StreamActivity(object sender, EventArgs e)
        {
            TimeSpan length = _stream.AudioLength;
            TimeSpan position = _stream.AudioPosition;

            // Raises only on a real change; for example, position moving from 1s to 2s with an
            // unchanged 60s length raises one event reporting the previous position as 1s.
            if (_previousLength != length || _previousPosition != position)
                OnAudioCursorPositionChanged(position, length);
        }

        private readonly object _syncLock = new object();
        /// <summary>
        /// The lock keeps the read of the previous values and their update atomic when activity
        /// arrives on several threads at once.
        /// </summary>
        private void OnAudioCursorPositionChanged(TimeSpan position, TimeSpan length)
        {
            lock (_syncLock)
            {
                if (AudioCursorChanged != null)
                {
                    // Copied into locals so the queued work item reports this exact transition
                    // even if the fields change before it runs.
                    TimeSpan previousPosition = _previousPosition;
                    TimeSpan previousLength = _previousLength;
                    // Handlers run on the thread pool, so they may run concurrently, with no
                    // ordering guarantee between events, and any exception they throw is
                    // swallowed.
                    ThreadPool.QueueUserWorkItem(o =>
                                {
                                    try
                                    {
                                        if (AudioCursorChanged != null)
                                        {
                                            AudioCursorChanged(this,
                                                               new AudioCursorChangedEventArgs(position, previousPosition,
                                                                                               length, previousLength));
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                        );
                }
                // Updated even with no subscribers, so a handler attached later only sees changes
                // relative to the last observed cursor.
                _previousLength = length;
                _previousPosition = position;
            }
        }

        #region Dispose Pattern

        // pattern from: http://msdn.microsoft.com/en-AU/library/b1yfkh5e(v=vs.100).aspx

        bool _disposed = false;

        // Public implementation of Dispose pattern callable by consumers.
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (_stream != null)
                {
                    _stream.StreamActivity -= StreamActivity;
                }
            }

            _disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        ~AudioCursorController()
        {
            Dispose(false);
        }

        #endregion // Dispose Pattern
    }
}
