/*
 * Contract for converting a track's audio to another format and container, written either to a
 * file or to a stream. Overloads without a WaveFormat take no export format from the caller, and
 * ExportStream overloads without a target stream return a new MemoryStream. BufferSize sets the
 * encoding buffer, and events report progress and completion.
 */
using Core.Audio.Formats;
using System;
using System.IO;

namespace Core.Audio.Controllers
{
    public interface IAudioTranscoderController
    {
        event TranscodeProgressEventHandler TranscodeProgress;
        event EventHandler TranscodingComplete;

        /// <summary>
        /// Size of the buffer to use when encoding, based on sample rate with a basic of 3 seconds
        /// </summary>
        int BufferSize { get; set; }

        /// <summary>
        /// Transcodes the audio data to the requested file.
        /// </summary>
        /// <param name="fileName">The file to export to.</param>
        /// <param name="exportFormat">The format of the file, must be file format.</param>
        void Export(string fileName);
        void Export(string fileName, WaveFormat exportFormat);

        MemoryStream ExportStream(string containerExtension);
        void ExportStream(Stream exportDataStream, string containerExtension);
        MemoryStream ExportStream(string containerExtension, WaveFormat exportFormat);
        void ExportStream(Stream exportDataStream, string containerExtension, WaveFormat exportFormat);
    }
}
