/*
 * Defines the common surface of an audio player: abstract transport, block editing, positioning
 * and capability members for a device wrapper to fill in, plus a shared AudioState field. The
 * virtual transport methods only change AudioState. An override does its device call and then
 * calls the base to record the new state, as ClsVoxWrapper does. The Is methods read that state
 * back.
 */
using System;

namespace DrabeTia.Client.SRSynching
{
    internal abstract class BaseAudioMethods :
        IDisposable
    {
        /// <summary>
        /// Set only by the virtual methods and WindStop here. Close, Speed and the positioning
        /// members leave it unchanged, and nothing here sets it back to uninitialized.
        /// </summary>
        internal AudioStates AudioState;

        #region Methods

        #region Abstract

        internal abstract void Close(MelteMex.CloseFlag closeFlag);

        internal abstract void BlockClear();

        internal abstract void BlockCut();

        internal abstract void BlockMarkStart();

        internal abstract void BlockMarkEnd();

        internal abstract void BlockPaste();

        internal abstract void BeginningOfFile();

        internal abstract void EndOfFile(int jobLength);

        internal abstract void PositionAbsolute(int sliderValue,
                                                int playbackSpeed);

        internal abstract void Speed(int playbackSpeed);

        internal abstract void Reposition(double newPositionMillisecs);

        #endregion Abstract

        #region Virtual

        internal virtual void PlayStart(int jobLength,
                                        int playbackSpeed)
        {
            AudioState = AudioStates.playing;
        }

        internal virtual void PlayPause()
        {
            AudioState = AudioStates.stopped;
        }

        internal virtual void PlayUserField(int field)
        {
            AudioState = AudioStates.playing;
        }

        /// <summary>
        /// ClsVoxWrapper calls this for the state change and returns the device's result in place
        /// of the 0.
        /// </summary>
        internal virtual int Open(string filePath)
        {
            //Just set the state, the open will be done in the derived classes
            AudioState = AudioStates.stopped;
            return 0;
        }

        internal virtual void BookmarkSet()
        {
        }

        internal virtual void BookmarksClear()
        {
        }

        /// <summary>
        /// The bookmark defaults return -1 and do nothing on set or clear. ClsVoxWrapper uses the
        /// same -1 for a missing bookmark, so a player without bookmarks needs no overrides for
        /// them.
        /// </summary>
        internal virtual int GetNextBookmarkInHeader(int bookmarkId) =>
            -1;

        internal virtual int GetBookmarkOffsetById(int bookmarkId) =>
            -1;

        internal virtual int BookmarkFirst =>
            -1;

        /// <summary>
        /// Forward and Rewind both record winding; WindStop is what moves the state back to
        /// stopped.
        /// </summary>
        internal virtual void Forward()
        {
            AudioState = AudioStates.winding;
        }

        internal virtual void Rewind()
        {
            AudioState = AudioStates.winding;
        }

        #endregion Virtual

        #region methods

        internal void WindStop()
        {
            // could only respond to the audioState of winding as well
            // but nothing to loose and making sure by setting it
            AudioState = AudioStates.stopped;
        }

        internal bool IsPlaying() =>
            AudioState == AudioStates.playing;

        /// <summary>
        /// True for every state except uninitialized, including winding.
        /// </summary>
        internal bool IsInitialised() =>
            AudioState != AudioStates.uninitialized;

        internal bool IsStopped() =>
            AudioState == AudioStates.stopped;

        internal bool IsWinding() =>
            AudioState == AudioStates.winding;

        #endregion methods

        #region Properties

        #region Abstract

        internal abstract int Volume { get; set; }

        internal abstract int Length { get; }

        internal abstract int Position { get; }

        internal abstract int Mode { get; }

        internal abstract int AverageBytesPerSec { get; }

        #endregion Abstract

        #region Capabilities

        /// <summary>
        /// The capability flags are abstract, so every concrete player must state them;
        /// ClsVoxWrapper returns true for all four.
        /// </summary>
        internal abstract bool SupportsBookmarks { get; }

        internal abstract bool SupportsVolumeChange { get; }

        internal abstract bool HasEmbeddedAudio { get; }

        internal abstract bool SupportsFastForwardAndRewind { get; }

        #endregion Capabilities

        #endregion Properties

        #endregion Methods

        #region Dispose

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public abstract void Dispose();

        #endregion Dispose
    }
}
