/*
 * Reads and writes the RIFF WAVE header around a data chunk, and remembers where its size fields
 * sit so they can be patched later. WriteHeader lays down RIFF, a size placeholder, WAVE, the fmt
 * chunk, an optional fact chunk and the data chunk header. ReadHeader walks the chunks of an
 * existing file to find fmt and data and records every other chunk it passes. Both leave the
 * stream at the first audio byte, and FlushHeader later writes the current data length and RIFF
 * size into the recorded positions and restores the cursor.
 */
namespace Core.Audio.Containers
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Core.Audio.Formats;
    using RiffChunk = NAudio.Wave.RiffChunk;
    using WaveInterop = NAudio.Wave.WaveInterop;

	public class WavHeader
	{
        private readonly Stream _dataStream;
		private BinaryWriter writer;
		private WaveFormat format;
	    public WaveFormat HeaderFormat
	    {
	        get { return format; }
	    }
		/// <summary>
		/// Offset of the first audio byte. The 4-byte data length field sits directly before it,
		/// and FlushHeader relies on that.
		/// </summary>
		private long dataChunkStartPosition;
        /// <summary>
        /// Offset of the RIFF size field, directly after the RIFF tag.
        /// </summary>
        private long fileSizePosition;

        private int dataChunkLength;
        public int DataChunkLength
        {
            get { return dataChunkLength; }
            set { dataChunkLength = value; }
        }

        public long DataChunkStartLocation
        {
            get { return dataChunkStartPosition; }
        }

		private long factSampleCountPos;
		private long headerStartPos;
		private List<RiffChunk> chunks = new List<RiffChunk>();
	    public List<RiffChunk> ExtraChunks
	    {
	        get { return chunks; }
	    }

        public WavHeader(Stream stream)
        {
            _dataStream = stream;
        }

        public static WavHeader WriteHeader(Stream stream, WaveFormat format)
        {
            var header = new WavHeader(stream) {format = format, writer = new BinaryWriter(stream, Encoding.ASCII)};
            header.writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			header.fileSizePosition = header._dataStream.Position;
			// The file size is not known until audio is written; FlushHeader fills it in.
			header.writer.Write((int)0);     // placeholder
			header.writer.Write(Encoding.ASCII.GetBytes("WAVE"));
			header.writer.Write(Encoding.ASCII.GetBytes("fmt "));
			format.Serialize(header.writer);
			header.CreateFactChunk();
			header.WriteDataChunkHeader();
            header.writer.BaseStream.Position = header.DataChunkStartLocation;
            return header;
        }

		public static WavHeader ReadHeader(Stream stream)
		{
            var header = new WavHeader(stream);
            // The value -1 marks that no data chunk has been found yet; it is checked after the
            // scan.
            header.dataChunkStartPosition = -1;
            header.headerStartPos = stream.Position;
            header.format = null;
			header.writer = new BinaryWriter(stream, Encoding.ASCII);
            var reader = new BinaryReader(stream);

            if (reader.ReadInt32() != WaveInterop.MmioStringToFOURCC("RIFF", 0))
            {
				throw new System.FormatException("Not a WAVE file - no RIFF header");
            }
			header.fileSizePosition = header._dataStream.Position;
            uint fileSize = reader.ReadUInt32();

            if (reader.ReadInt32() != WaveInterop.MmioStringToFOURCC("WAVE", 0))
            {
				throw new System.FormatException("Not a WAVE file - no WAVE header");
            }

			var dataChunkId = WaveInterop.MmioStringToFOURCC("data", 0);
			var formatChunkId = WaveInterop.MmioStringToFOURCC("fmt ", 0);

            // We found a "RIFF" header and "WAVE" tags,
            // now look for the "data" and "fmt " chunks.
            // This way, non-audio files may co-exist in the filesystem.
            // See also RIFF specification for suggested ordering of chunks in a WAV file (fmt  data)
			header.dataChunkLength = 0;

			// The scan ends at the smaller of the declared end (RIFF size plus its 8-byte id and
			// size) and the real stream length, so an oversized size cannot push the scan past the
			// file. The loop condition leaves room for one 8-byte chunk id and length.
			var endPos = System.Math.Min((long)fileSize + 8, stream.Length);
		    while (stream.Position <= endPos - 8)
			{
				int chunkIdentifier = reader.ReadInt32();
				int chunkLength = reader.ReadInt32();

				if (chunkIdentifier == dataChunkId)
				{
                    var remaining = stream.Length - stream.Position;
                    // A data length that is negative or runs past the stream is replaced by the
                    // bytes that remain, capped at int.MaxValue. With 1000 bytes left, a stored
                    // length of 0 stays 0, while a stored length of 5000 becomes 1000.
                    if (chunkLength < 0 || chunkLength > remaining)
                    {
                        chunkLength = (int)System.Math.Min(remaining, int.MaxValue);
                    }
                    header.dataChunkStartPosition = stream.Position;
                    header.dataChunkLength = chunkLength;
                    stream.Position += chunkLength;
				}
				else if (chunkIdentifier == formatChunkId)
				{
                    header.format = WaveFormat.FromFormatChunk(reader, chunkLength);
				}
				else
				{
					// unknown chunk - skip and keep going
					if (chunkLength < 0 || chunkLength > (stream.Length - stream.Position))
					{
						break;
					}
					
                    if (header.chunks != null)
					{
                        header.chunks.Add(new RiffChunk(chunkIdentifier, chunkLength, stream.Position));
					}
                    stream.Position += chunkLength;
				}
			}

            // Both fmt and data are required; every other chunk is optional.
            if (header.format == null) throw new System.FormatException("Invalid WAV file - No fmt chunk found");
            if (header.dataChunkStartPosition == -1) throw new System.FormatException("Invalid WAV file - No data chunk found");
            stream.Position = header.DataChunkStartLocation;
            return header;
		}

	    private bool HasFactChunk()
		{
			// A fact chunk is present only for non-PCM encodings with a nonzero sample size.
			return format.Encoding != WaveFormatEncoding.Pcm &&
				format.BitsPerSample != 0;
		}

        private byte[] GetChunkData(RiffChunk chunk)
        {
            // Saves and restores the cursor so that reading a chunk does not move the audio read
            // or write position.
            var pos = _dataStream.Position;
            _dataStream.Position = chunk.StreamPosition;
            var data = new byte[chunk.Length];
            _dataStream.Read(data, 0, data.Length);
            _dataStream.Position = pos;
            return data;
        }

        private void WriteDataChunkHeader()
		{
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(dataChunkLength);
            // The position after the length field becomes the data start that Position and
            // FlushHeader work from.
            dataChunkStartPosition = _dataStream.Position;
		}

		private void CreateFactChunk()
		{	
			if (HasFactChunk())
			{
				writer.Write(Encoding.ASCII.GetBytes("fact"));
				writer.Write((int)4);
				factSampleCountPos = _dataStream.Position;
				writer.Write((int)0);
			}
		}

        public void FlushHeader()
        {
            // flushes out the header as if we had finished writing
            long pos = writer.BaseStream.Position;
            // Steps back over the 4-byte data length, whether WriteDataChunkHeader wrote it or the
            // scan read it.
            writer.BaseStream.Position = dataChunkStartPosition - 4;
            writer.Write(dataChunkLength);
            writer.BaseStream.Position = fileSizePosition;
            // The stream length less the 8-byte RIFF id and size is written as the RIFF size; the
            // position is then restored so writing continues in place.
            writer.Write((int)(_dataStream.Length - 8));
            writer.BaseStream.Position = pos;
        }
	}
}
