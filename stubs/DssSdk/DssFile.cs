// Stand-in for the dictation file SDKs: what the stand-ins know of a DSS or DS2 file. They read
// the header fields whose place in the format is public (the version and "dss"/"ds2" mark, the
// vendor code, the author, the start and end of the recording, the codec and the comment); the
// other fields are left empty. There is no DSS codec here: a recording is handed over as a wav
// file of silence as long as the recording.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DssSdk
{
    public class DssFile
    {
        private const int AuthorOffset = 0x0C;
        private const int AuthorSize = 16;
        private const int StartTimeOffset = 0x26;
        private const int EndTimeOffset = 0x32;
        private const int TimeSize = 12;
        private const int CodecOffset = 0x2A4;
        private const int CommentOffset = 0x31E;
        private const int CommentSize = 64;
        private const int SampleRate = 8000;

        private DssFile()
        {
        }

        public string Path { get; private set; }

        /// <summary>
        /// 2 for a DSS file, 3 for a DS2 file.
        /// </summary>
        public int Version { get; private set; }

        public int VendorCode { get; private set; }

        public string Author { get; private set; }

        public DateTime RecordingStart { get; private set; }

        public DateTime RecordingEnd { get; private set; }

        public int Codec { get; private set; }

        public string Comment { get; private set; }

        public TimeSpan Length
        {
            get { return RecordingEnd > RecordingStart ? RecordingEnd - RecordingStart : TimeSpan.Zero; }
        }

        /// <summary>
        /// The header of the file, or null when it is no DSS or DS2 file.
        /// </summary>
        public static DssFile Read(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            byte[] header = new byte[1024];
            int count;
            using (var stream = File.OpenRead(path))
            {
                count = stream.Read(header, 0, header.Length);
            }
            string mark = count >= 4 ? Encoding.ASCII.GetString(header, 1, 3) : "";
            if (count < 512 || (mark != "dss" && mark != "ds2"))
            {
                return null;
            }
            return new DssFile
            {
                Path = path,
                Version = header[0],
                VendorCode = BitConverter.ToInt32(header, 8),
                Author = Text(header, AuthorOffset, AuthorSize),
                RecordingStart = Time(header, StartTimeOffset),
                RecordingEnd = Time(header, EndTimeOffset),
                Codec = count > CodecOffset ? header[CodecOffset] : 0,
                Comment = count > CommentOffset ? Text(header, CommentOffset, Math.Min(CommentSize, count - CommentOffset)) : ""
            };
        }

        /// <summary>
        /// Writes the recording as a 16-bit mono PCM wav file.
        /// </summary>
        public void SaveAsWave(string target)
        {
            int samples = (int)(Length.TotalSeconds * SampleRate);
            using (var writer = new BinaryWriter(File.Create(target)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + samples * 2);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(SampleRate);
                writer.Write(SampleRate * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(samples * 2);
                writer.Write(new byte[samples * 2]);
            }
        }

        private static string Text(byte[] header, int offset, int size)
        {
            return Encoding.ASCII.GetString(header, offset, size).TrimEnd('\0', ' ');
        }

        private static DateTime Time(byte[] header, int offset)
        {
            DateTime time;
            return DateTime.TryParseExact(Encoding.ASCII.GetString(header, offset, TimeSize), "yyMMddHHmmss",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
        }
    }
}
