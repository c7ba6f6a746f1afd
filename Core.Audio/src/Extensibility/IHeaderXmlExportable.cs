/*
 * Plug-in interface for vox header work. Besides exporting the header as XML to a file or stream,
 * it declares the same bookmark, block, userfield, timing, password and contiguity members as
 * IAudioTrackController, with matching signatures. This lets these header operations be supplied
 * by an extensibility plug-in, and it can be switched on or off like any other
 * IExtensibilityInterface.
 */
using System.IO;

namespace Core.Audio.Extensibility
{
    public interface IHeaderXmlExportable : IExtensibilityInterface
    {
        void HeaderToXml(string fileName);
        void HeaderToXml(Stream inputStream);

        int FirstFreeSegment();
        int VoxFormat();

        int BookMarkFirst();
        int BookMarkNext(int bm);
        int BookMarkSeg(int bm);
        int BookMarkRelPos(int segmentNumber);
        int BookMarkOffset(int bm);
        bool BookMarkDelete();
        int BookMarkGoto(int dir);
        bool BookMarkSet();
        void BookMarksClear();

        int CurrentSegmentRelativePositionOffset { get; }
        int TotalVoiceUserfieldBytes { get; }
        int TotalAudioByteLength { get; set; }
        int CurrentUserfieldId { get; set; }
        long CurrentUserfieldLength { get; set; }
        long CurrentUserfieldPosition { get; set; }

        int VoiceUserfieldBytes(int userField);
        int GetTotalAudioMilliseconds();

        int BlockMark(int bm);
        bool BlockDelete();
        bool BlockInsert();
        void BlockClear();

        int Password { get; set; }

        bool MakeContiguous(string voxFilename, ref string error);
    }
}
