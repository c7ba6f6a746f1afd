using System;
using System.IO;
using System.Threading.Tasks;
using Core.Audio.Containers;
using Core.Audio.Formats;
using Core.Audio.Logging;
using Core.Audio.Pipes;
using Core.Audio.Protection;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// Defines a class for the management of transcoding media.
    /// </summary>
    internal class AudioTranscoderController : IAudioTranscoderController
    {
        private readonly AudioContainer _sourceContainer;

        /// <summary>
        /// Default read size in bytes; Transcode trims it down to a multiple of the source
        /// BlockAlign.
        /// </summary>
        private int _bufferReadSize = 8192;
        private static readonly ILogger Logger = LogManager.GetLogger();

        internal AudioTranscoderController(AudioContainer sourceContainer)
        {
            _sourceContainer = sourceContainer;

        }

        /// <summary>
        /// Returns or sets the buffering size, until a proper buffering management system is resolved.
        /// </summary>
        public int BufferSize
        {
            get { return _bufferReadSize; }
            // Takes effect on the next transcode; a running transcode has already copied the
            // value.
            set { _bufferReadSize = value; }
        }

        /// <summary>
        /// Returns the wave format of the underlying stream.
        /// </summary>
        public WaveFormat Format
        {
            get { return _sourceContainer.StreamFormat; }
        }

        /// <summary>
        ///  Sets the buffering size, until a proper buffering management system is resolved.
        /// </summary>
        public void SetBufferingSize(int bufferSize)
        {
            _bufferReadSize = bufferSize;
        }

        public MemoryStream ExportStream(string containerExtension)
        {
            var memoryStream = new MemoryStream();
            ExportStream(memoryStream, containerExtension);
            return memoryStream;
        }

        /// <summary>
        /// Performs a transcode of the active audio track to another stream.
        /// </summary>
        public void ExportStream(Stream exportDataStream, string containerExtension)
        {
            // There are no encoding or resampling stages. The destination is created with the
            // source stream format, so the data keeps that format.
            using (
                var source =
                    new AudioStreamPipeline(_sourceContainer).DetectEncryption())
            {
                using (
                    var destinationContainer = AudioContainers.CreateContainer(exportDataStream, containerExtension,
                        source.StreamFormat))
                {
                    using (var destination = new AudioStreamPipeline(destinationContainer).DetectEncryption())
                    {
                        Transcode(source, destination);
                    }
                }
            }
            // Raised only after the pipelines and destination container are disposed; it is not
            // raised if the transcode throws.
            OnTranscodingComplete();
        }

        /// <summary>
        /// Performs a transcode of the active audio track to an output file.
        /// </summary>
        public void Export(string fileName)
        {
            // Removes any existing file before the container creates it; File.Delete does not
            // throw when the file is absent.
            File.Delete(fileName);

            using (
                var source =
                    new AudioStreamPipeline(_sourceContainer).DetectEncryption())
            {
                using (var destinationContainer = AudioContainers.CreateContainer(fileName, source.StreamFormat))
                {
                    using (var destination = new AudioStreamPipeline(destinationContainer).DetectEncryption())
                    {
                        Transcode(source, destination);
                    }
                }
            }
            OnTranscodingComplete();
        }

        /// <summary>
        /// Performs a transcode of the active audio track to a new audio track.
        /// </summary>
        public MemoryStream ExportStream(string containerExtension, WaveFormat exportFormat)
        {
           var memoryStream = new MemoryStream();
            ExportStream(memoryStream, containerExtension, exportFormat);
            return memoryStream;
        }

        /// <summary>
        /// Performs a transcode of the active audio track to another stream.
        /// </summary>
        public void ExportStream(Stream exportDataStream, string containerExtension, WaveFormat exportFormat)
        {
            using (
                var source =
                    new AudioStreamPipeline(_sourceContainer)
                        .DetectEncryption().DetectEncoding()
                )
            {
                using (
                    var destinationContainer = AudioContainers.CreateContainer(exportDataStream, containerExtension,
                        exportFormat))
                {
                    // DetectResampling is given the source format so that the destination can
                    // convert from it to exportFormat.
                    using (var destination = new AudioStreamPipeline(destinationContainer).
                        DetectEncryption().DetectEncoding().DetectResampling(source.StreamFormat))
                    {
                        Transcode(source, destination);
                    }
                }
            }
            OnTranscodingComplete();
        }

        /// <summary>
        ///  Performs a transcode of the active audio track to an output file.
        /// </summary>
        /// <param name="fileName"></param>
        public void Export(string fileName, WaveFormat exportFormat)
        {
            File.Delete(fileName);

            using (
                var source =
                    new AudioStreamPipeline(_sourceContainer)
                        .DetectEncryption().DetectEncoding()
                )
            {
                using (var destinationContainer = AudioContainers.CreateContainer(fileName, exportFormat))
                {
                    using (var destination = new AudioStreamPipeline(destinationContainer).
                        DetectEncryption().DetectEncoding().DetectResampling(source.StreamFormat))
                    {
                        Transcode(source, destination);
                    }
                }
            }
            OnTranscodingComplete();
        }

        #region Events

        /// <summary>
        /// Event raised when the transcoding process has reported its progress.
        /// </summary>
        public event TranscodeProgressEventHandler TranscodeProgress;

        private void OnTranscodeProgress(long progress, long total)
        {
            TranscodeProgressEventHandler handler = TranscodeProgress;
            // Progress is raised asynchronously with a null sender, so reports can arrive out of
            // order and after TranscodingComplete. Every subscriber is invoked on a pool task.
            if (handler != null)
            {
                var args = new TranscodeProgressEventArgs(progress, total);
                Task.Factory.StartNew(() => handler(null, args));
            }
        }

        /// <summary>
        /// Event raised when the transcoding process has completed.
        /// </summary>
        public event EventHandler TranscodingComplete;

        private void OnTranscodingComplete()
        {
            EventHandler handler = TranscodingComplete;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion

        private void Transcode(AudioStreamPipeline source, AudioStreamPipeline destination)
        {
            DataExecutionProtection.AuthenticateAssembly();

            // The caller's position is saved because the transcode always reads from offset 0 and
            // puts it back afterwards.
            long currentPosition = source.Position;
            long totalBytes = source.Length;
            long processedBytes = 0;

            // Example: 8192 with a BlockAlign of 6 becomes 8190 (8192 % 6 = 2). A BufferSize below
            // BlockAlign gives zero-length buffers.
            int bufferSize = BufferSize;

            //We want to ensure that the buffer is aligned correctly.
            bufferSize -= bufferSize%source.StreamFormat.BlockAlign;

            // Perform writes on another thread, whilst our main thread reads
            //  the next block of data from the source.
            byte[] bufferA = new byte[bufferSize];
            // Two buffers alternate: one is read while the other is written. At most one write
            // task runs at a time and writes keep source order, so processedBytes is never updated
            // concurrently.
            Task processingTaskA = null;
            int bufferReadSizeA = 0;
            Action processingActionA = () =>
            {
                destination.Write(bufferA, 0, bufferReadSizeA);
                processedBytes += bufferReadSizeA;
                OnTranscodeProgress(processedBytes, totalBytes);
            };

            byte[] bufferB = new byte[bufferSize];
            Task processingTaskB = null;
            int bufferReadSizeB = 0;
            Action processingActionB = () =>
            {
                destination.Write(bufferB, 0, bufferReadSizeB);
                processedBytes += bufferReadSizeB;
                OnTranscodeProgress(processedBytes, totalBytes);
            };

           
            source.Seek(0, SeekOrigin.Begin);

            while (true)
            {
                bufferReadSizeA = source.Read(bufferA, 0, bufferA.Length);
                // B's write must finish before A's is queued, which keeps destination writes in
                // order. The wait comes before the zero check so the last B write is complete when
                // the loop ends.
                if (processingTaskB != null) processingTaskB.Wait();
                if (bufferReadSizeA == 0) break;
                
				processingTaskA = Task.Factory.StartNew(processingActionA);
	            
	            // read whilst the other thread writes to destination format.
				bufferReadSizeB = source.Read(bufferB, 0, bufferB.Length);
				
				// A's write must end before B's is queued, and before bufferA is refilled at the
				// top of the loop.
				processingTaskA.Wait();
	            if (bufferReadSizeB == 0) break;
	            processingTaskB = Task.Factory.StartNew(processingActionB);
            }

            if (processingTaskA !=null)
                processingTaskA.Wait();

            if (processingTaskB != null)
                processingTaskB.Wait();

            try
            {
                source.Position = currentPosition;
                // The destination is moved to the source's original offset, not back to its own.
                destination.Position = currentPosition;
            }
            catch (Exception ex)
            {
                // A failure to restore positions is only logged; the transcode still counts as
                // complete.
                Logger.Debug(ex, "Failed to return the audio file cursor to its oringal position");
            }
        }
    }
}
