using System.Linq;

namespace DrabeTia.Client
{
    public enum audioFunction
    {
        /// <summary>
        /// Members carry implicit values from zero in declaration order, so inserting or reordering
        /// shifts every later value; append new functions at the end if the numbers are stored or
        /// exchanged.
        /// </summary>
        BookmarkInsert, BookmarkEdit, BookmarkGoto, BookmarkRemove,
        BookmarkNext, BookmarkPrevious, BookmarksRemoveAll,
        BlockMarkStart, BlockMarkEnd ,BlockCut , BlockPaste ,BlockClear,      
        Record ,PlayStart, PlayPause, Forward,Rewind,WindStop,BeginningOfFile,EndOfFile, Position,        
        PositionAbsolute,Volume,Speed,None, RewindPlay, RecordInsert,SpeechRecNextField,SpeechRecPrevField,
        Priority, Insert,NextJob,JobComplete,JobIncomplete,SpeechRecognition,Scan,SRCompleteJob
    };

    public enum behaviourId 
    { 
        NONE = 0, 
        TRIGGER = 1, 
        TOGGLE = 2, 
        /// <summary>
        /// MOMENTARY = 3 is the largest behaviour value, so a new behaviour must take 4 or above to
        /// keep existing stored values valid.
        /// </summary>
        MOMENTARY = 3 
    };       


    public enum buttonId
    { 
        NONE = 0, 
        PLAY = 1, 
        PAUSE= 2, 
        RESUME = 3, 
        FORWARD = 4, 
        REWIND = 5, 
        STOP = 6, 
        RECORD = 7 
    };    
   

    /// <summary>
    /// Codes are grouped by hundreds: 1xx file, 2xx play, 3xx record, 4xx block and bookmark edits,
    /// 500 user field, 10000 error.
    /// </summary>
    public enum clsVoxNotifyNumbers
    {
        NTF_OK = 0, // 'Notification OK
        NTF_ACTIVE = 1,// 'Used with ISupport Active property

        /// <summary>
        /// Values 0 to 2 sit below the grouped ranges and are not events on the audio itself.
        /// </summary>
        NTF_ENABLE_NOTIFY = 2,

        NTF_NEW_FILE = 101,// 'Create new audio file, WORD unused
        NTF_OPEN_FILE = 102, //'Open audio file, WORD unused
        NTF_CLOSE_FILE = 103, // 'Close audio file, WORD unused

        NTF_START_PLAY = 201, //'Play audio notification
        NTF_STOP_PLAY = 202,// 'Stop play audio notification
        NTF_END_PLAY = 203,// 'End of Play audio
        NTF_REPOSITION = 204,// 'New audio position

        NTF_START_RECORD = 301, //'Start Recording
        NTF_STOP_RECORD = 302, //'Stop recording
        NTF_END_RECORD = 303, //'End of audio (during record)

        /// <summary>
        /// Block codes run 410 to 413 and bookmark codes 420 to 423, so each kind keeps room for
        /// six more codes in its tens.
        /// </summary>
        NTF_BLOCK_CLEAR = 410, //'Clear selected block
        NTF_BLOCK_MARK = 411, //'Mark selected block
        NTF_BLOCK_DELETE = 412, //'Delete selected block
        NTF_BLOCK_INSERT = 413, //'Insert audio block from clipboard

        NTF_BOOKMARK_CLEAR = 420, // 'Clear all Bookmark positons
        NTF_BOOKMARK_SET = 421,//'Set Bookmark at current position
        NTF_BOOKMARK_DELETE = 422,// 'Delete Bookmark at current position
        NTF_BOOKMARK_GOTO = 423,// 'Goto Bookmark

        NTF_USERFIELD = 500, //'Userfield clicked
        NTF_ERROR = 10000
    };
    

    /// <summary>
    /// The numbers 0 to 2 follow a left-to-right order of behaviour, button and action, so they can
    /// act as column indexes.
    /// </summary>
    public enum columnId 
    { 
        BEHAVIOUR = 0, 
        BUTTON = 1, 
        ACTION = 2 
    };    
}
