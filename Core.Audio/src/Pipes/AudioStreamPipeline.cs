/*
 * Stacks audio pipes on top of one container so that reading, writing and seeking the pipeline
 * pass through every pipe in order. The constructor makes the container both the first entry in
 * the list and the current top stream. Each PlumbPipe call wraps the current top in a new pipe,
 * whose source format is the top's output format, and then makes that pipe the new top. Read,
 * Write, Flush, Position and Length all go to the top pipe, which passes them down the chain. The
 * list, kept from root to top, is searched for extensibility interfaces and disposed along with
 * the pipeline.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Audio.Containers;
using Core.Audio.Extensibility;
using Core.Audio.Formats;
using Core.Audio.Streams;

namespace Core.Audio.Pipes
{
    internal class AudioStreamPipeline : AudioPipe, IExtensiableAudioStream
    {
        /// <summary>
        /// The container given to the constructor, kept so Dispose can leave it open while the
        /// pipeline does not own it.
        /// </summary>
        private readonly AudioPipe _rootPipe;
        private bool _disposed;

        public override void PipeStreamTo(Stream subStream, WaveFormat sourceformat,
            WaveFormat targetformat)
        {
            // A pipeline is built only from a container and PlumbPipe calls, so wiring it under
            // another stream is refused.
            throw new NotSupportedException("Can not pipe stream in to a pipeline");
        }

        public override long Length
        {
            get { return AudioStream.Length; }
        }

        public override long Position
        {
            get { return AudioStream.Position; }
            set { AudioStream.Position = value; }
        }

        public override WaveFormat StreamFormat
        {
            get { return AudioStream.StreamFormat; }
        }

        public override bool CanRead
        {
            // AudioStream is null once disposal has cleared SubStream, or when SubStream is not an
            // AudioPipe, and then the pipeline reports that it cannot read.
            get { return AudioStream != null && AudioStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return AudioStream != null && AudioStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return AudioStream != null && AudioStream.CanWrite; }
        }

        public AudioStreamPipeline(AudioContainer audioContainer)
        {
            // With OwnSubStream false, neither this class's Dispose nor the base Dispose closes
            // the container.
            OwnSubStream = false;
            AudioStream = audioContainer;
            _rootPipe = audioContainer;
            _audioReadPipelineStream.Add(audioContainer);
        }

        private IList<Stream> _audioReadPipelineStream = new List<Stream>();

        private AudioPipe AudioStream
        {
            get { return SubStream as AudioPipe; }
            set { SubStream = value; }
        }

        public void PlumbPipe(IAudioPipeDescriptor audioPipeDescriptor, WaveFormat targetFormat = null)
        {
            // The new pipe reads from and writes to the current top. For example, with a container
            // and then a decoder, a third pipe gets the decoder's output format as its source.
            var newPipe = audioPipeDescriptor.PlumbAudioPipeInstance(AudioStream, StreamFormat, targetFormat);
            AudioStream = newPipe;
            _audioReadPipelineStream.Add(newPipe);
        }

        public T ResolveExtensibilityInterface<T>() where T : class, IExtensibilityInterface
        {
            // Matches only types that list T among their implemented interfaces, and returns the
            // first such pipe from the root upwards, or null when none does.
            return _audioReadPipelineStream.Where(stream => stream.GetType().GetInterfaces().Contains(typeof(T))).Select(stream => stream as T).FirstOrDefault();
        }

        public IEnumerable<IExtensibilityInterface> GetExtensibilityInterfaces()
        {
            return _audioReadPipelineStream.OfType<IExtensibilityInterface>();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var ret = AudioStream.Read(buffer, offset, count);
            OnStreamActivity();
            return ret;
        }

        public override void Write(byte[] data,
                                   int offset,
                                   int count)
        {
            // When the top pipe cannot write, the data is dropped without raising an error.
            if (!CanWrite)
                return;
            AudioStream.Write(data, offset, count);
            OnStreamActivity();
        }

        public override void Flush()
        {
            if (!CanWrite)
                return;
            AudioStream.Flush();
            OnStreamActivity();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Flushing first lets the top pipe push pending data down before the pipes
                    // under it are disposed.
                    Flush();
                    if (_audioReadPipelineStream != null)
                    {
                        foreach (var pipe in _audioReadPipelineStream)
                        {
                            // Every plumbed pipe is disposed, but the root container only when the
                            // pipeline owns it.
                            if (OwnSubStream || !ReferenceEquals(_rootPipe, pipe))
                            {
                                pipe.Dispose();
                            }
                        }
                        _audioReadPipelineStream = null;
                    }
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
