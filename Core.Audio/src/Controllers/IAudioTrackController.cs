/*
 * Public contract for one audio track. It covers transport (play, pause, record, wind, seek),
 * capability flags for those operations, DSP access through SignalProcessing, and vox header
 * operations: bookmarks, block marking, userfields, password and header export. Many header
 * members share names and types with those on the vox header and on IHeaderXmlExportable. State
 * and position changes are announced through AudioStateChanged and AudioCursorChanged.
 */
using Core.Audio.Data;
using Core.Audio.Formats;
using Core.Audio.Hardware;
using System;
using System.IO;

namespace Core.Audio.Controllers
{
    public interface IAudioTrackController
    {
       
        /// <summary>
        /// AudioCursorChanged reports position or length changes; AudioStateChanged reports changes
        /// of AudioState.
        /// </summary>
        event AudioCursorChangedHandler AudioCursorChanged;
        event AudioStateChangedHandler AudioStateChanged;

        event EventHandler RecordingModeChanged;
        event EventHandler SupportedFunctionalityChanged;

        IAudioDspController SignalProcessing { get; }
        /// <summary>
        /// Settable as well as readable, so a caller can drive the transport through the state; the
        /// userfield states in AudioState match the overloads that take a userfield.
        /// </summary>
        AudioState AudioState { get; set; }

        /// <summary>
        /// Insert overwrite record mode
        /// true = Insert record mode
        /// false = Overwrite record mode
        /// </summary>
        InsertOverwriteMode RecordMode { get; }

        TimeSpan Position { get; }
        TimeSpan Length { get; }

        /// <summary>
        /// Capability flags for the matching groups of operations below; a track need not support
        /// all of them.
        /// </summary>
        bool SupportsAudioRecord { get; }
        bool SupportsAudioPlayback { get; }
        bool SupportsAudioReposition { get; }
        bool SupportsAudiomarks { get; }
        bool SupportsRecordModes { get; }
        bool SupportsHeaderExport { get; }

        /// <summary>
        /// Cleans out the data stream cache.  Useful when progressive recording onto large streams, this free's up memory and 
        /// prevents out of memory errors.
        /// </summary>
        void Flush();

        /// <summary>
        /// Sets the deviceController to void, allowing cleanup to happen
        /// </summary>
        void Uninitalize();

        void Play();
        /// <summary>
        /// The userfield overloads act on one userfield, numbered from 0 as VoiceUserfieldBytes
        /// documents, and correspond to the PlayUserfield, PauseUserfield and RecordUserfield
        /// states.
        /// </summary>
        void Play(int userfield);
        void Pause();
        void Pause(int userfield);
        void Record();
        void Record(int userfield);
        void Rewind();
        void Fastforward();
        /// <summary>
        /// Jumps to the approximate position in the track, in milliseconds (6 seconds or so accuracy)
        /// </summary>
        /// <param name="position"></param>
        void GoToAudioPosition(TimeSpan position);
        /// <summary>
        /// Moves by an offset from a SeekOrigin, unlike GoToAudioPosition, which takes an
        /// approximate absolute position.
        /// </summary>
        void Seek(TimeSpan offset, SeekOrigin origin);

        /// <summary>
        /// Speed settings at three levels, slow, fast and maximum, paired with Rewind and
        /// Fastforward by name.
        /// </summary>
        void SetSlowWindSpeed(int slowWindSpeed);
        void SetFastWindSpeed(int fastWindSpeed);
        void SetMaxWindSpeed(int maxWindSpeed);

        void SetInsertOverwriteMode(InsertOverwriteMode mode);

        /// <summary>
        /// Writes the header to a stream or to a named file; SupportsHeaderExport says whether a
        /// track offers this.
        /// </summary>
        void ExportHeader(Stream header);
        void ExportHeader(string headerFileName);

        /// <summary>
        /// Shares its name and int result with the vox header's FirstFreeSegment property.
        /// </summary>
        int FirstFreeSegment();

        int VoxFormat();

        /**************************************************************
        Bookmark (Audiomark) Functions  - MODIFIED
        **************************************************************/
        /*
        This function is called before setting or clearing or navigatingthrough Bookmarks
            returns: the index (0-49) of the first IN-USE bookmark.  If error, -1.
            creates new member: Audiomark.lastG, which is a pointer to the last in-use bookmark
        */
        int BookMarkFirst();

        /*
        bm -- a pointer to a bookmark filled in by a previous call to BookMarkNext()
            returns: the index (0-49) of the next IN-USE bookmark in the chain, else -1
        */
        int BookMarkNext(int bm);

        /*bm -- a pointer to a bookmark filled in by a previous call to BookMarkNext()
            returns: the index of the segment associated with the bookmark
        */
        int BookMarkSeg(int bm);

        /*
        segmentNumber -- the index of a segment in the audio file
            returns: the starting byte of that segment, relative to the start of audio data
                     (which ignores the header information and skips deleted segments)
        */
        int BookMarkRelPos(int segmentNumber);

        /*
        bm -- a pointer to a bookmark filled in by a previous call to BookMarkNext()
            returns: the offset into the segment associated with the bookmark
        */
        int BookMarkOffset(int bm);

        /*
        This function deletes the current bookmark (defined by a pointer filled in by BookMarkFirst() or BookMarkNext())
            returns: true if successful, else false
        */
        bool BookMarkDelete();

        /*
        dir -- 0 means go to the first bookmark, non-0 means go to the last bookmark in the file
            returns: the index of the associated segment within the file
            side-effect: seeks (changes the position into the audio stream) to the associate segment/offset
        */
        int BookMarkGoto(int dir);

        /*
        This function sets a new bookmark at the current file position
            returns: true on success, else false
        */
        bool BookMarkSet();

        /*
        This function clears all the bookmarks
        */
        void BookMarksClear();

        /// <summary>Across segment relative position</summary>
        int CurrentSegmentRelativePositionOffset { get; }


        /// <summary>
        /// Ignore me on SetPosition
        /// </summary>
        int TotalVoiceUserfieldBytes { get; }

        /// <summary>
        /// Required
        /// </summary>
        int TotalAudioByteLength { get; set; }

        /// <summary>
        /// Set Userfield and Get Userfield and required.  Set represents the currentuserfield feild id.  Get represents the next userfield id?
        /// </summary>
        int CurrentUserfieldId { get; set; }

        /// <summary>
        /// Ignore me on Set and Get.
        /// </summary>
        long CurrentUserfieldLength { get; set; }

        /// <summary>
        /// Ignore me on Set and Get.
        /// </summary>
        long CurrentUserfieldPosition { get; set; }
        
        /// <summary>
        /// Returns the byte length of the specified userfield start from 0 being the first userfield
        /// </summary>
        /// <param name="userField"></param>
        /// <returns>The number of bytes used for the specified userfield</returns>
        int VoiceUserfieldBytes(int userField);
        
        /// <summary>
        /// Timing function.
        /// </summary>
        /// <returns></returns>
        int GetTotalAudioMilliseconds();


        /// Block Mark ....MODIFIED
        /// <summary>
        /// This function marks the audio stream to define a block of audio data which can
        /// be deleted or copied
        /// </summary>
        /// <param name="bm">bm = 0 to start block at current position
        /// bm = Blocksize to end at current position
        /// bm less than current end position for "shortcut"
        /// </param>
        /// <returns></returns>
        int BlockMark(int bm);

        /// <summary>
        /// BlockDelete and BlockInsert act on the block defined through BlockMark; BlockClear
        /// resets its start and end.
        /// </summary>
        bool BlockDelete();

        bool BlockInsert();

        /// <summary>
        /// Reset start & end
        /// </summary>
        void BlockClear();

        /// <summary>
        /// Matches the vox header's Password property in name and type.
        /// </summary>
        int Password { get; set; }

        /// <summary>
        /// Returns whether it succeeded, and hands back a failure message through the by-ref error
        /// string.
        /// </summary>
        bool MakeContiguous(string voxFilename, ref string error);
    }
}
