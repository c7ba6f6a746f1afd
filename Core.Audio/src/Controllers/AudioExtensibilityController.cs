/*
 * Thin adapter that passes extensibility lookups and enumeration straight through to an extensible
 * audio stream, which does all the resolution.
 */
using System.Collections.Generic;
using Core.Audio.Extensibility;
using Core.Audio.Streams;

namespace Core.Audio.Controllers
{
    class AudioExtensibilityController : IAudioExtensibilityController
    {
        readonly IExtensiableAudioStream _stream;
        internal AudioExtensibilityController(IExtensiableAudioStream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// Returns whatever the stream resolves; callers in these controllers treat null as the
        /// feature being absent.
        /// </summary>
        public T ResolveExtensibility<T>()
            where T : class, IExtensibilityInterface
        {
            return _stream.ResolveExtensibilityInterface<T>();
        }

        public IEnumerable<IExtensibilityInterface> GetExtensibilityInterfaces()
        {
            return _stream.GetExtensibilityInterfaces();
        }
    }
}
