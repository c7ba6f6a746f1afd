/*
 * COM-visible action codes numbered from 0 to 32 with no gaps, so a received int can be
 * range-checked between None and SENDING_RECORDING. None is 0, the default value of an unset field
 * of this type.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Author.JobActions
{
    /// <summary> Defines all the possible actions that an author can perform. </summary>
    [ComVisible(true)]
    [Guid("E2B86403-476B-4311-AC75-78DAD41B7C88")]
    public enum AuthorAction
    {
        None = 0,
        Play = 1,
        Stop = 2,
        Rewind = 3,
        Forward = 4,
        RecordOverwrite = 5,
        RecordInsert = 6,
        InsertMode = 7,
        OverwriteMode = 8,
        GotoEnd = 9,
        GotoStart = 10,
        SetBookmark = 11,
        PreviousBookmark = 12,
        NextBookmark = 13,
        Priority = 14,
        NextJob = 15,
        CompleteJob = 16,
        EndJobMenu = 17,
        RewindPlay = 18,
        RewindStop = 19,
        ForwardStop = 20,
        SRComplete = 21,
        barCodeScan = 22,
        SRNextField = 23,
        SRPreviousField = 24,
        /// <summary>
        /// Codes 25 to 30 form a run of importer add-in values, and 31 and 32 follow for getting
        /// and sending recordings.
        /// </summary>
        ImporterAddinOpening = 25,
        ImporterAddinUsingDevice = 26,
        ImporterAddinDeviceRemoved = 27,
        ImporterAddinClosing = 28,
        ImporterAddinListening = 29,
        ImporterAddinStopListening = 30,
        GETTING_RECORDING = 31,
        SENDING_RECORDING = 32
    }
}
