/*
 * Maps file extensions to audio container implementations and hands back containers that are ready
 * to use. Concrete subclasses of AudioContainerAttribute are placed on container classes and act
 * as descriptors. AudioContainerPluginManager collects these descriptors once, from the assembly
 * that defines AudioContainer. AudioContainers looks up the descriptor for an extension, asks it
 * for a new AudioContainer, and initializes that instance from a file name or a stream, adding a
 * WaveFormat when creating. An extension that no descriptor claims ends in NotSupportedException
 * before any container is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Audio.Formats;
using Core.Audio.Reflections;
using Drabetia.Dictation.Core.Services.Discovery;

namespace Core.Audio.Containers
{
    /// <summary>
    /// Put on an AudioContainer class to name the file extension it reads and writes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class AudioContainerAttribute : Attribute, IAudioContainerDescriptor
    {
        /// <summary>
        /// ForExtension matches this with OrdinalIgnoreCase after trimming the caller's leading
        /// dots, so give it without a dot; an empty string claims files that have no extension.
        /// </summary>
        public abstract string Extension { get; }

        public abstract string Description { get; }

        /// <summary>
        /// Called once for every OpenContainer or CreateContainer call, so each caller gets its own
        /// container to initialize.
        /// </summary>
        public abstract AudioContainer FactoryAudioContainerInstance();
    }

    /// <summary>
    /// The containers of this part (the classes carrying an AudioContainerAttribute), found once.
    /// </summary>
    public sealed class AudioContainerPluginManager
    {
        /// <summary>
        /// Lazy in its default mode builds the manager only once, even if several threads ask at
        /// the same time; the scan runs on the first use of Instance.
        /// </summary>
        private static readonly Lazy<AudioContainerPluginManager> LazyInstance =
            new Lazy<AudioContainerPluginManager>(() => new AudioContainerPluginManager());

        private AudioContainerPluginManager()
        {
            var types = new TypeSource(new AssemblySource(typeof(AudioContainer).Assembly));
            // AllowMultiple lets one class carry several attributes, one per extension, and each
            // becomes its own descriptor; passing true also picks up attributes inherited from a
            // base container class.
            Containers = types.WithAttribute<AudioContainerAttribute>()
                .SelectMany(type => type.GetCustomAttributes(typeof(AudioContainerAttribute), true).Cast<IAudioContainerDescriptor>())
                .ToList();
        }

        public static AudioContainerPluginManager Instance
        {
            get { return LazyInstance.Value; }
        }

        public IList<IAudioContainerDescriptor> Containers { get; private set; }

        /// <summary>
        /// The container for an extension ("vox", ".wav"; "" for raw audio), case ignored.
        /// </summary>
        public IAudioContainerDescriptor ForExtension(string extension)
        {
            // null becomes empty and every leading dot is removed: ".wav" and "wav" both become
            // "wav", and "..vox" becomes "vox".
            extension = (extension ?? string.Empty).TrimStart('.');
            // When two descriptors claim the same extension, the one the scan found first wins.
            var descriptor = Containers.FirstOrDefault(container => string.Equals(container.Extension, extension, StringComparison.OrdinalIgnoreCase));
            if (descriptor == null)
                throw new NotSupportedException(string.Format("No audio container reads '{0}' files", extension));
            return descriptor;
        }
    }

    /// <summary>
    /// Opens and creates audio containers by file extension.
    /// </summary>
    public static class AudioContainers
    {
        public static AudioContainer OpenContainer(string fileName)
        {
            // Path.GetExtension("Memo.WAV") gives ".WAV", which matches a "wav" descriptor; a name
            // without an extension looks up "".
            var container = AudioContainerPluginManager.Instance.ForExtension(Path.GetExtension(fileName)).FactoryAudioContainerInstance();
            container.Initialize(fileName);
            return container;
        }

        public static AudioContainer OpenContainer(Stream stream, string extension)
        {
            var container = AudioContainerPluginManager.Instance.ForExtension(extension).FactoryAudioContainerInstance();
            container.Initialize(stream);
            return container;
        }

        public static AudioContainer CreateContainer(string fileName, WaveFormat format)
        {
            var container = AudioContainerPluginManager.Instance.ForExtension(Path.GetExtension(fileName)).FactoryAudioContainerInstance();
            container.Initialize(fileName, format);
            return container;
        }

        public static AudioContainer CreateContainer(Stream stream, string extension, WaveFormat format)
        {
            var container = AudioContainerPluginManager.Instance.ForExtension(extension).FactoryAudioContainerInstance();
            container.Initialize(stream, format);
            return container;
        }
    }
}
