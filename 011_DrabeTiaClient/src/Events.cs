namespace DrabeTia.Client
{
    /// <summary>
    /// Numbers run from 201 to 313 without gaps except at 217. Values should stay fixed once in
    /// use, and new events should take 314 or higher.
    /// </summary>
    public enum eAuthorEvents
    {
        /// <summary>
        /// The first play events reuse the numbers of NTF_START_PLAY and NTF_STOP_PLAY (201, 202),
        /// but from 203 on the same numbers mean different things, so an audio notification code
        /// cannot be cast straight to an author event.
        /// </summary>
        PlayStarted = 201,
        PlayStopped = 202,
        PositionChanged = 203,
        VolumeChanged = 204,
        PlaySpeedChanged = 205,
        Stopped = 206,
        Rewind = 207,
        RewindStopped = 208,
        Forward = 209,
        ForwardStopped = 210,
        BOF = 211,
        EOF = 212,
        JobNewStarted = 213,
        JobNewCompleted = 214,
        JobNewIncompleted = 215,
        /// <summary>
        /// 217 is not assigned. JobReviewCompleted is 218, so an event numbered 217 matches no
        /// member.
        /// </summary>
        JobReviewStarted = 216,
        JobReviewCompleted = 218,
        JobReviewIncompleted = 219,
        JobIncompleteStarted = 220,
        JobIncompleteIncompleted = 221,
        JobIncompleteCompleted = 222,
        JobDiscarded = 223,
        JobStatusOpened = 224,
        JobStatusClosed = 225,
        JobsDeleted = 226,
        JobPriorityHigh = 227,
        JobPriorityNormal = 228,
        Insert = 229,
        Overwrite = 230,
        RecordStarted = 231,
        RecordStopped = 232,
        UserFieldEntered = 233,
        UserFieldExited = 234,
        LoggedOff = 235,
        LoggedOn = 236,
        Offline = 237,
        OnLine = 238,
        RefreshRequested = 239,
        RefreshCompleted = 240,
        ScriptEvent = 241,
        AttachmentAdded = 242,
        AttachmentDeleted = 243,
        FileExited = 244,
        PleaseWaitWindowOpened = 245,
        PleaseWaitWindowClosed = 246,
        ScriptWindowOpened = 247,
        ScriptWindowClosed = 248,
        HardwareWindowOpened =249,
        HardwareWindowClosed = 250,
        SecurityWindowOpened = 251 ,
        SecurityWindowClosed = 252,
        OptionsWindowOpened = 253,
        OptionsWindowClosed = 254,
        FindWindowOpened = 255,
        FindWindowClosed = 256,
        ReadingPaneOpened = 257,
        ReadingPaneClosed = 258,
        CalendarOpened = 259,
        CalendarClosed = 260,
        PasswordWindowOpened = 261,
        PasswordWindowClosed = 262,
        JobOptionsWindowOpened = 263,
        JobOptionsWindowClosed = 264,
        JobImportWindowOpened = 265,
        JobImportWindowClosed = 266,
        JobTypeWindowOpened = 267,
        JobTypeWindowClosed = 268,
        BookmarkStart = 269,
        BookmarkEnd = 270,
        BookmarkCut = 271,
        BookmarkPaste = 272,
        BookmarkClear = 273,
        BookmarkInsert = 274,
        BookmarkRemove = 275,
        BookmarkAllRemoved = 276,
        BookmarkNext = 277,
        BookmarkPrevious = 278,
        DragonDialogOpened= 279,
        DragonSRDisplayOn = 280,
        DragonSRDisplayOff = 281,
        DragonSR = 282,
        DragonSRImmediate = 283,
        DragonSRDeferred = 284,
        DragonSRDisplayed = 285,
        DragonBOF = 286,
        DragonEOF = 287,
        DragonForward = 288,
        DragonForwardStopped = 289,
        DragonPlayStarted = 290,
        DragonPlayStopped = 291,
        DragonRecordStarted = 292,
        DragonRecordStopped = 293,
        DragonRewind= 294,
        DragonRewindStopped =295,
        DragonStopped =296,
        DragonTranscribeOpened =297,
        DragonTranscribeClosed =298,
        /// <summary>
        /// From 299 upward these numbers overlap the NTF record codes (301 to 303), so values from
        /// the two enums must not be mixed.
        /// </summary>
        DepartmentChanged = 299,
        JobTypeChanged = 300,
        JobPropertiesOpened =301,
        JobPropertiesClosed = 302,
        SRTextDisplayed = 303,
        JobStatus = 304,
        JobDeleted = 305,
        JobReviewWindowOpened = 306,
        JobReviewWindowClosed = 307,
        JobStatusWindowOpened = 308,
        JobStatusWindowClosed = 309,
        JobWindowOpened = 310,
        JobWindowClosed = 311,
        TypistWindowOpened = 312,
        TypistWindowClosed = 313
    };

    /// <summary>
    /// Typist numbers run from 1 to 85 with no gaps. They overlap the author range nowhere, but
    /// they do reuse 1 and 2 from clsVoxNotifyNumbers.
    /// </summary>
    public enum eTypistEvents
    {
        /// <summary>
        /// Items 1 to 12 follow the same order as author events 201 to 212, except that Play stands
        /// where PlayStarted does, so a typist number plus 200 gives the matching author event for
        /// this block only.
        /// </summary>
        Play =1,
        PlayStopped =2,
        PositionChanged = 3,
        VolumeChanged = 4,
        PlaySpeedChanged = 5,
        Stopped = 6,
        Rewind = 7,
        RewindStopped = 8,
        Forward = 9,
        ForwardStopped = 10,
        BOF = 11,
        EOF = 12,
        PauseOn = 13,
        PauseOff = 14,
        SRCheckCompleted = 15,
        SRCorrectionStarted = 16,
        SRCorrectionCompleted = 17,
        JobOpened = 18,
        JobClosed = 19,
        JobDownloaded = 20,
        JobCompleted = 21,
        JobIncompleted = 22,
        JobStarted = 23,
        JobCompletedStartNext = 24,
        JobRetyped = 25,
        JobRejected = 26,
        JobPreviewed = 27,
        JobNotification = 28,
        JobOnHold = 29,
        JobOffHold =30,
        JobPriorityHigh =31,
        JobPriorityNormal = 32,
        BookmarkInserted = 33,
        BookmarkRemoved = 34,
        BookmarkAllRemoved = 35,
        BookmarkNext = 36,
        BookmarkPrevious = 37,
        AllocateToTypist =38,
        LoggedOff =39,
        LoggedOn =40,
        MovedToLocalQueue=41,
        NewJobArrived = 42,
        Offline = 43,
        OnLine = 44,
        RefreshRequested = 45,
        RefreshCompleted = 46,
        ScriptEvent = 47,
        AttachmentAdded = 48,
        FileExited = 49,
        /// <summary>
        /// Window events are not strictly open/close pairs here. SecurityWindowClosed (81) and
        /// OptionsWindowClosed (82) sit far from their open events, so a pair cannot be assumed to
        /// be n and n+1.
        /// </summary>
        ScriptWindowOpened = 50,
        ScriptWindowClosed = 51,
        HardwareWindowOpened =52,
        HardwareWindowClosed = 53,
        SecurityWindowOpened= 54,
        OptionsWindowOpened = 55,
        FindWindowOpened = 56,
        FindWindowClosed = 57,
        ReadingPaneOpened = 58,
        ReadingPaneClosed = 59,
        CalendarOpened = 60,
        CalendarClosed =61,
        JobOptionsWindowOpened = 62,
        JobOptionsWindowClosed = 63,
        NotifyOpened = 64,
        NotifyClosed = 65,
        TypistOpened = 66,
        TypistClosed = 67,
        PasswordWindowOpened = 68,
        PasswordWindowClosed = 69,
        JobImportWindowOpened = 70,
        JobImportWindowClosed = 71,
        JobInfoDisplayed = 72,
        WordProcessorDisplayed = 73,
        Selected = 74,
        Cut = 75,
        Paste = 76,
        DragDropCancelled = 77,
        JobTypeWindowOpened = 78,
        JobTypeWindowClosed =79,
        AttachmentDeleted = 80,
        SecurityWindowClosed =81,
        OptionsWindowClosed =82,
        JobInfoDisplayClosed =83,
        JobWindowOpened = 84,
        JobWindowClosed =85
    };

    /// <summary>
    /// The values 0 to 2 are explicit, so a stored or passed print mode keeps its meaning even if
    /// the members are reordered.
    /// </summary>
    public enum printType
    {
        printPreview = 0,
        quickPrint = 1,
        print = 2
    }
    
}
