using System.IO;
using System.Linq;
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
            var header = new AudioFileHeader { FirstSeg = 0, LastSeg = 0, FirstFreeSeg = 1, TotVoiceLen = voice.Length, FirstBookMark = 0, LastBookMark = 0, FirstFreeBookMark = 1 };
            header.Segments[0] = new AudioFileSegment { StartLocation = AudioFileHeader.headerLength, Length = voice.Length, NextSegment = -1, PreviousSegment = -1 };
            header.Bookmarks[0] = new AudioFileBookmark(0, 100, -1);
            var source = Path.GetTempFileName();
            var target = Path.GetTempFileName();
            try
            {
                using (var output = File.Create(source))
                {
                    var headerBytes = new StructBinarySerializer().Serialize(header);
                    output.Write(headerBytes, 0, headerBytes.Length);
                    output.Write(voice, 0, voice.Length);
                }

                var file = VoxAudioFileReader.Read(source);
                VoxAudioFileReader.CreateContiguousHeader(file);
                using (var output = File.Create(target))
                {
                    Assert.Equal(AudioFileHeader.headerLength + voice.Length, VoxAudioFileWriter.WriteToStream(file, output));
                }

                var written = VoxAudioFileReader.Read(target);
                Assert.Equal(voice.Length, written.Header.TotVoiceLen);
                Assert.Equal(AudioFileHeader.headerLength, written.Header.Segments[0].StartLocation);
                Assert.Equal(voice.Length, written.Header.Segments[0].Length);
                Assert.Equal(new AudioFileBookmark(0, 100, -1), written.Header.Bookmarks[0]);
                Assert.Equal(voice, File.ReadAllBytes(target).Skip(AudioFileHeader.headerLength).ToArray());
            }
            finally
            {
                File.Delete(source);
                File.Delete(target);
            }
        }
    }
}
