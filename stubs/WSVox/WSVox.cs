// Stand-in for the MelteMex WSVox COM type library: the player's interface as the client calls it
// (TypistCurrentJob and ClsVoxWrapper). Positions and lengths count 4 units per millisecond.
namespace MelteMex
{
    public interface WSVox : _IWSVoxEvents_Event
    {
        AuthorOrTypist AuthorOrTypist { get; set; }

        /// <summary>Non-zero: Notify events are raised.</summary>
        int EnableNotify { get; set; }

        int Length { get; }

        int Position { get; }

        int Mode { get; }

        int Volume { get; set; }

        int AverageBytesPerSec { get; }

        int BookMarkFirst { get; }

        /// <summary>The segment that holds the bookmark, or -1 when there is no such bookmark.</summary>
        int this[int bookmark] { get; }

        void StartEventThread();

        int Open(string fileName, int mode, int options);

        void Close(CloseFlag closeFlag);

        void Play(short speedPercent);

        void Stop();

        void Reposition(int position);

        void PlayUserField(short field);

        void BookMarkSet();

        void BookMarksClear();

        int get_BookMarkNext(int bookmark);

        int get_BookMarkRelPos(int segment);

        int get_BookMarkOffset(int bookmark);

        void BlockMark(BlockMarkFlag flag);

        void BlockDelete();

        void BlockInsert();

        void BlockClear();
    }
}
