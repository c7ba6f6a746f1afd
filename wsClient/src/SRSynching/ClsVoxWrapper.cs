/*
 * Adapts a MelteMex WSVox player to the BaseAudioMethods surface. Length and Position turn device
 * units into seconds by dividing by 4000. Reposition clamps milliseconds to the file and
 * multiplies them by 4 to get the device's sample number. Transport overrides call the device and
 * then the base so AudioState follows, and every move that goes through Reposition raises
 * ClsVoxPositionChangedEvent. Dispose and the finalizer release the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using DrabeTia.Libraries.Diagnostics;
using static System.Math;

namespace DrabeTia.Client.SRSynching
{
    internal class ClsVoxWrapper :
        BaseAudioMethods
    {
        #region Fields

        private readonly MelteMex.WSVox clsVox;

        #endregion Fields

        #region Events

        /// <summary>
        /// Events are hooked through the player's events interface, which for the COM object attaches
        /// the handlers to its connection point.
        /// </summary>
        internal event MelteMex._IWSVoxEvents_NotifyEventHandler notify
        {
            // The explicit cast throws InvalidCastException if the player does not implement the
            // event interface.
            add
            {
                ((MelteMex._IWSVoxEvents_Event) clsVox).Notify += value;
            }
            remove
            {
                ((MelteMex._IWSVoxEvents_Event) clsVox).Notify -= value;
            }
        }

        internal event MelteMex._IWSVoxEvents_PositionChangedEventHandler positionChanged
        {
            add
            {
                ((MelteMex._IWSVoxEvents_Event) clsVox).PositionChanged += value;
            }
            remove
            {
                ((MelteMex._IWSVoxEvents_Event) clsVox).PositionChanged -= value;
            }
        }

        #endregion Events

        #region Delegates

        public delegate void
            ClsVoxPositionChangedEventHandler(object sender);

        #endregion Delegates

        #region Event Handlers

        internal event ClsVoxPositionChangedEventHandler
            ClsVoxPositionChangedEvent;

        /// <summary>
        /// Raised from Reposition only, so BeginningOfFile, EndOfFile, Forward, Rewind and
        /// PositionAbsolute all signal a move, while Speed and PlayStart do not.
        /// </summary>
        protected virtual void OnPositionChangedEvent()
        {
            if(ClsVoxPositionChangedEvent != null)
            {
                ClsVoxPositionChangedEvent(this);
            }
        }

        #endregion Event Handlers

        #region Properties

        /// <summary>
        /// Whole seconds from the device length: 20000 divided by 4000 gives 5, and 6000 gives 1.5,
        /// which rounds away from zero to 2.
        /// </summary>
        internal override int Length =>
            GetSecondsFromVoxBytes(clsVox.Length,
                                   true);

        /// <summary>
        /// The device position is multiplied by 1000 before the same division, so a device position
        /// of 20 becomes 20000 and then 5 seconds.
        /// </summary>
        internal override int Position =>
            GetSecondsFromVoxBytes(clsVox.Position * 1000d,
                                   true);

        internal override int Mode =>
            clsVox.Mode;

        #endregion Properties

        #region methods

        #region virtual overrides

        internal override void PlayStart(int jobLength,
                                         int playbackSpeed)
        {
            clsVox.Play((short) playbackSpeed);
            base.PlayStart(jobLength,
                           playbackSpeed);
        }

        internal override void PlayPause()
        {
            clsVox.Stop();
            base.PlayPause();
        }

        internal override void PlayUserField(int field)
        {
            clsVox.PlayUserField((short) field);

            base.PlayUserField(field);
        }

        internal override void Close(MelteMex.CloseFlag closeFlag)
        {
            clsVox.Close(closeFlag);
        }

        /// <summary>
        /// The base runs first and marks the state stopped even if the device open then fails; the
        /// device's return value replaces the base's 0.
        /// </summary>
        internal override int Open(string filePath)
        {
            base.Open(filePath);
            return clsVox.Open(filePath,
                               1,
                               1);
        }

        #endregion virtual overrides

        internal ClsVoxWrapper(MelteMex.WSVox clsVox)
        {
            this.clsVox = clsVox;
        }

        internal override void BlockClear() =>
            clsVox.BlockClear();

        internal override void BlockCut() =>
            clsVox.BlockDelete();

        internal override void BlockMarkStart() =>
            clsVox.BlockMark(MelteMex.BlockMarkFlag.wsBlockStart);

        internal override void BlockMarkEnd() =>
            clsVox.BlockMark(MelteMex.BlockMarkFlag.wsBlockEnd);

        internal override int BookmarkFirst =>
            clsVox.BookMarkFirst;

        internal override void BlockPaste() =>
            clsVox.BlockInsert();

        internal override void BookmarkSet() =>
            clsVox.BookMarkSet();

        internal override int GetNextBookmarkInHeader(int bookmarkId) =>
            clsVox.get_BookMarkNext(bookmarkId);

        internal override void BookmarksClear() =>
            clsVox.BookMarksClear();

        /// <summary>
        /// Maps a bookmark number to the device's absolute position through the indexer, and a -1
        /// there is passed straight back. Otherwise the result is the bookmark's offset plus the
        /// relative position found for that absolute position.
        /// </summary>
        internal override int GetBookmarkOffsetById(int bookmarkNumber)
        {
            int bookmarkAbsPos = clsVox[bookmarkNumber];

            if(bookmarkAbsPos == -1)
            {
                return -1;
            }

            int bookmarkRelPos = clsVox.get_BookMarkRelPos(bookmarkAbsPos);
            int bookmarkOffset = clsVox.get_BookMarkOffset(bookmarkNumber);

            return bookmarkOffset + bookmarkRelPos;
        }

        /// <summary>
        /// Passes Position + 500 to Reposition, which clamps it to the file and raises the position
        /// event; the base then marks the state winding.
        /// </summary>
        internal override void Forward()
        {
            Reposition(Position + 500);
            base.Forward();
        }

        /// <summary>
        /// Same as Forward with 500 subtracted; a result below zero is clamped to 0 by Reposition.
        /// </summary>
        internal override void Rewind()
        {
            Reposition(Position - 500);
            base.Rewind();
        }

        #region Virtual overloads

        internal override void BeginningOfFile()
        {
            Reposition(0.0);
        }

        /// <summary>
        /// Sets the play position to the end of the dictation.
        /// </summary>
        /// <param name="jobLength"></param>
        internal override void EndOfFile(int jobLength)
        {
            // jobLength is taken as seconds and scaled to milliseconds. Reposition clamps it to
            // Length, so a jobLength beyond the file still lands at the end.
            Reposition((jobLength)*1000);
        }

        /// <summary>
        /// sliderValue is in seconds. While playing, the device is stopped around the move and
        /// restarted at playbackSpeed, and AudioState stays playing throughout; otherwise only the
        /// position changes.
        /// </summary>
        internal override void PositionAbsolute(int sliderValue,
                                                int playbackSpeed)
        {
            if(IsPlaying())
            {
                clsVox.Stop();
                Reposition(sliderValue*1000);
                clsVox.Play((short) playbackSpeed);
            }
            else
            {
                Reposition(sliderValue*1000);
            }
        }

        #endregion Virtual overloads

        internal override int Volume
        {
            get =>
                clsVox.Volume;
            // Scales the caller's value by 6553 before handing it to the device, so 10 becomes
            // 65530; the getter returns the device value as is.
            set =>
                clsVox.Volume = value*6553;
        }

        /// <summary>
        /// Restarts playback play at the specified speed
        /// </summary>
        /// <param name="playbackSpeed">the speed to update</param>
        internal override void Speed(int playbackSpeed)
        {
            // Leaves AudioState unchanged.
            clsVox.Stop();

            // Need a pause here otherwise after sending the Stop method
            // the dll state hasn't been updated to "stopped" so it won't let the
            // play method do its thing.
            Thread.Sleep(50);

            clsVox.Play((short) playbackSpeed);
        }

        /// <summary>
        /// Example with a Length of 10 seconds: 12000 ms is above 10 seconds, so it becomes 10000
        /// and then sample 40000. A request of -300 ms becomes 0, and 2500 ms becomes sample 10000.
        /// Length is read from the device on each access here.
        /// </summary>
        internal override void Reposition(double newPositionMilliseconds)
        {
            // if going past the end then reset the position to be at the end
            if((newPositionMilliseconds/1000) > Length)
            {
                newPositionMilliseconds = Length*1000;
            }

            // if going before the beginning then reset the position to zero
            if(newPositionMilliseconds < 0)
            {
                newPositionMilliseconds = 0;
            }

            // multiplied by 4 for wsVox implementation
            double sampleNum = newPositionMilliseconds*4;

            // The cast to int drops any fractional sample.
            clsVox.Reposition((int) sampleNum);

            OnPositionChangedEvent();
        }

        internal override int AverageBytesPerSec =>
            clsVox.AverageBytesPerSec;

        internal override bool SupportsBookmarks =>
            true;

        internal override bool SupportsVolumeChange =>
            true;

        internal override bool HasEmbeddedAudio =>
            true;

        internal override bool SupportsFastForwardAndRewind =>
            true;

        #endregion methods

        #region Private additions

        /// <summary>
        /// Converts the vox bytes into seconds
        /// </summary>
        /// <returns></returns>
        private int GetSecondsFromVoxBytes(double voxBytes,
                                           bool round)
        {
            double voxSeconds = voxBytes/4000; //(bytes==samples) per second, at  16 bits per sample

            if(round)
            {
                return (int) Round(voxSeconds,
                                   MidpointRounding.AwayFromZero);
            }

            return (int) voxSeconds;
        }

        #endregion Private additions

        #region Dispose

        /// <summary>
        /// Implements the dispose pattern
        /// </summary>
        public override void Dispose()
        {
            Logger.Debug("ClsVoxWrapper Dispose(1)");

            // Dispose all resources
            Dispose(true);
            // Keeps the finalizer from running and calling FinalReleaseComObject a second time.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            Logger.Debug("ClsVoxWrapper Dispose(2)");
            // The disposing flag is not consulted, so the finalizer path releases the COM object
            // too; a player that is not a COM object is left alone.
            if (Marshal.IsComObject(clsVox)) Marshal.FinalReleaseComObject(clsVox);
        }

        /// <summary>
        /// Finalizes an instance of the ClsVoxWrapperclass.
        /// </summary>
        ~ClsVoxWrapper()
        {
            Logger.Debug("ClsVoxWrapper Dispose(3)");
            Dispose(false);
        }

        #endregion Dispose
    }
}
