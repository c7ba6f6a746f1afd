/*
 * Writes a vox file to a stream: the serialized header first, then each non-empty user field, then
 * each segment's bytes in chain order. All of the data is read from the file at the offsets its
 * header gives. The byte count must end up equal to TotVoiceLen plus the header size. A shortfall
 * of fewer than 10 bytes is filled with zeros, and any other mismatch throws
 * InvalidVoxHeaderException. Returns the number of bytes written.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	public class VoxAudioFileWriter
	{
      	private static readonly StructBinarySerializer serializer = new StructBinarySerializer();
		/// <summary>
		/// 10 * 1024 * 1024 = 10,485,760 bytes.
		/// </summary>
		internal const int SegmentChunkSize = 1024 * 1024 * 10;

		public static int WriteToStream(VoxAudioFile file, Stream output)
		{
			int count = 0;

			var headerBytes = serializer.Serialize(file.Header);
			output.Write(headerBytes, 0, headerBytes.Length);
			count += headerBytes.Length;

			// User fields are copied through this 2048-byte buffer, so any longer field throws
			// instead of being written.
			var bytes = new byte[2048];
			using (var input = file.FileInfo.OpenRead())
			{
				for (int i = 0; i <= AudioFileHeader.MaxUserFields - 1; i++)
				{
					if (file.Header.UserFields[i].Length > 0)
					{
						if (file.Header.UserFields[i].Length > bytes.Length)
						{
							throw new InvalidVoxHeaderException();
						}
						input.Seek(file.Header.UserFields[i].StartLocation, SeekOrigin.Begin);
						input.Read(bytes, 0, file.Header.UserFields[i].Length);
						output.Write(bytes, 0, file.Header.UserFields[i].Length);
						count += file.Header.UserFields[i].Length;
					}
				}

				// Same chain checks as the reader: an index outside the array or more than
				// MaxSegments steps ends with InvalidVoxHeaderException.
				int seg = file.Header.FirstSeg;
				int segmentCount = 0;
				while (seg != AudioFileHeader.SEG_LAST_ENTRY)
				{
					if (seg < 0 || seg >= AudioFileHeader.MaxSegments || ++segmentCount > AudioFileHeader.MaxSegments)
					{
						throw new InvalidVoxHeaderException();
					}
					if (file.Header.Segments[seg].Length > 0)
					{
					    input.Seek(file.Header.Segments[seg].StartLocation, SeekOrigin.Begin);
					    var left = file.Header.Segments[seg].Length;
					    // Writes at most the remaining segment length from each chunk. For
					    // example, if 4 bytes are left and a chunk holds 10, only 4 are written
					    // and the loop stops.
					    foreach (var chunk in input.ReadChunks(SegmentChunkSize))
					    {
					        var length = Math.Min(chunk.Length, left);
					        output.Write(chunk, 0, length);
					        count += length;
					        if ((left -= length) == 0) break;
					    }
					}
					if (seg == file.Header.Segments[seg].NextSegment) // last unused segment
					{
						break;
					}
					
                    seg = file.Header.Segments[seg].NextSegment;
				}

				// With header size H and TotVoiceLen 6150, a count of H+6145 gets 5 zero bytes. A
				// count short by 10 or more, or any count above the target, throws.
				if (count != file.Header.TotVoiceLen + Marshal.SizeOf(file.Header))
				{
					//add entual extra zero bits in same as file size method
					if ((file.Header.TotVoiceLen + Marshal.SizeOf(file.Header) > count) && (file.Header.TotVoiceLen + Marshal.SizeOf(file.Header) - count < 10))
					{
                        bytes = new byte[file.Header.TotVoiceLen + Marshal.SizeOf(file.Header) - count];
                        output.Write(bytes, 0, bytes.Length);
                        count += bytes.Length;
					}
						
					else
						throw new InvalidVoxHeaderException();
				}
			}

			return count;
		}

	}
}
