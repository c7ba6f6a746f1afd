/*
 * Builds .vox files by hand, writing a serialized AudioFileHeader followed by the voice bytes. It
 * reads them with VoxAudioFileReader, writes them back with VoxAudioFileWriter, and compares the
 * byte counts, segments, bookmarks and contents. It also loads a serialized vox resource that has
 * been cut short, and copies a resource into a file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.IO.ResourceManagment;
using Drabetia.Dictation.Core.IO.ResourceManagment.Buffer;
using Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Drabetia.Dictation.Core.Services.Serialization;
using Xunit;

namespace DrabeTia.Tests.Core
{
    public class VoxAudioFileTests
    {
        [Fact]
        public void VoxFileIsWrittenContiguousAndReadBack()
        {
            // A recorded file: the header, then one segment of voice data.
            var voice = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            // Segment 0 is both the first and the last segment, so slot 1 is the first free one;
            // the bookmark slots are set up the same way.
            var header = new AudioFileHeader { FirstSeg = 0, LastSeg = 0, FirstFreeSeg = 1, TotVoiceLen = voice.Length, FirstBookMark = 0, LastBookMark = 0, FirstFreeBookMark = 1 };
            // The voice data starts right after the header because WriteVox writes it there. A
            // value of -1 in both links ends the chain.
            header.Segments[0] = new AudioFileSegment { StartLocation = AudioFileHeader.headerLength, Length = voice.Length, NextSegment = -1, PreviousSegment = -1 };
            // After the round trip this bookmark is compared by equality with a new instance built
            // from the same arguments.
            header.Bookmarks[0] = new AudioFileBookmark(0, 100, -1);
            var source = WriteVox(header, voice);
            var target = Path.GetTempFileName();
            try
            {
                var file = VoxAudioFileReader.Read(source);
                // The header is made contiguous before writing. The written file is then expected
                // to hold segment 0 at headerLength, spanning all 1000 bytes.
                VoxAudioFileReader.CreateContiguousHeader(file);
                using (var output = File.Create(target))
                {
                    // WriteToStream returns the number of bytes written: headerLength plus the
                    // 1000 voice bytes.
                    Assert.Equal(AudioFileHeader.headerLength + voice.Length, VoxAudioFileWriter.WriteToStream(file, output));
                }

                var written = VoxAudioFileReader.Read(target);
                Assert.Equal(voice.Length, written.Header.TotVoiceLen);
                Assert.Equal(AudioFileHeader.headerLength, written.Header.Segments[0].StartLocation);
                Assert.Equal(voice.Length, written.Header.Segments[0].Length);
                Assert.Equal(new AudioFileBookmark(0, 100, -1), written.Header.Bookmarks[0]);
                // The bytes after the header must match the voice bytes exactly.
                Assert.Equal(voice, File.ReadAllBytes(target).Skip(AudioFileHeader.headerLength).ToArray());
            }
            finally
            {
                // The finally block deletes both temp files even when an assertion fails.
                File.Delete(source);
                File.Delete(target);
            }
        }

        /// <summary>
        /// A file recorded in two takes (segments 0 and 1, 200 and 300 bytes) is written with each
        /// segment's own bytes: the file again.
        /// </summary>
        [Fact]
        public void VoxOfTwoSegmentsIsWrittenSegmentBySegment()
        {
            var voice = Enumerable.Range(0, 500).Select(i => (byte)i).ToArray();
            // A value of -1 in both bookmark fields means the file has no bookmarks.
            var header = new AudioFileHeader { FirstSeg = 0, LastSeg = 1, FirstFreeSeg = 2, TotVoiceLen = voice.Length, FirstBookMark = -1, LastBookMark = -1 };
            header.Segments[0] = new AudioFileSegment { StartLocation = AudioFileHeader.headerLength, Length = 200, NextSegment = 1, PreviousSegment = -1 };
            // Segment 1 starts right after segment 0's 200 bytes, both in the file and in voice
            // time (RelativePosition 200). The two segments give 200 + 300 = 500 bytes, which
            // equals TotVoiceLen.
            header.Segments[1] = new AudioFileSegment { StartLocation = AudioFileHeader.headerLength + 200, Length = 300, RelativePosition = 200, NextSegment = -1, PreviousSegment = 0 };
            var source = WriteVox(header, voice);
            try
            {
                using (var output = new MemoryStream())
                {
                    Assert.Equal(AudioFileHeader.headerLength + voice.Length, VoxAudioFileWriter.WriteToStream(VoxAudioFileReader.Read(source), output));
                    // The segments are already stored in order, so writing them one by one must
                    // reproduce the source file byte for byte.
                    Assert.Equal(File.ReadAllBytes(source), output.ToArray());
                }
            }
            finally
            {
                File.Delete(source);
            }
        }

        /// <summary>
        /// A stored vox resource whose last 600 of 1000 bytes never arrived is loaded into memory
        /// with what there is.
        /// </summary>
        [Fact]
        public void VoxResourceCutShortIsLoadedIntoMemory()
        {
            var whole = new MemoryStream();
            // The serialized stream is copied out and then disposed, and whole keeps the full
            // serialized bytes.
            using (var stored = new ByteBinaryResource(new byte[1000], "dictation", ResourceType.Vox, DateTime.UtcNow).SerializeResource())
            {
                stored.CopyTo(whole);
            }
            // The view covers the serialized bytes minus the last 600, so 600 of the 1000 voice
            // bytes are missing.
            var received = BaseBinaryResource.DeserializeResource(new MemoryStream(whole.ToArray(), 0, (int)whole.Length - 600));

            // The constructor runs on a pool thread with a 10 s limit, so a hang fails the test
            // instead of blocking it. If the task throws, Wait rethrows the exception.
            Assert.True(Task.Run(() => new ByteBinaryResource(received)).Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void ResourceCopiedIntoAFileHoldsTheSameBytes()
        {
            // The GUID-named folder is new and is not created by the test itself.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "dictation.vox");
            var stored = new ByteBinaryResource(new byte[] { 1, 2, 3, 4, 5 }, "dictation", ResourceType.Vox, DateTime.UtcNow);

            // Only the constructor's side effect matters: the file at path; the object itself is
            // discarded.
            new FileSystemBinaryResource(stored, path);

            Assert.Equal(stored.GetBytes(), File.ReadAllBytes(path));
        }

        /// <summary>
        /// Returns a temp file path, which the caller must delete.
        /// </summary>
        private static string WriteVox(AudioFileHeader header, byte[] voice)
        {
            var path = Path.GetTempFileName();
            using (var output = File.Create(path))
            {
                // The tests' StartLocation values assume these serialized header bytes are
                // headerLength bytes long.
                var headerBytes = new StructBinarySerializer().Serialize(header);
                output.Write(headerBytes, 0, headerBytes.Length);
                output.Write(voice, 0, voice.Length);
            }
            return path;
        }
    }
}
