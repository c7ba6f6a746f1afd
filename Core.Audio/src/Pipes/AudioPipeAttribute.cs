using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Audio.Formats;
using Core.Audio.Logging;
using Core.Audio.Reflections;
using Drabetia.Dictation.Core.Services.Discovery;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Where a pipe stands in a pipeline, in the order AudioStreamPipelineExtentionMethods plumbs
    /// them.
    /// </summary>
    public enum AudioPipeType
    {
        Encryption,
        Encoder,
        EncoderManager,
        PreSignalProcessing,
        SignalProcessing,
        PostSignalProcessing,
        DiagnosticsProcessing,
        Resampling
    }

    /// <summary>
    /// Describes a kind of pipe and makes its instances.
    /// </summary>
    public interface IAudioPipeDescriptor
    {
        bool IsEnabled { get; set; }

        AudioPipeType Type { get; }

        string Description { get; }

        bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat);

        AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat);
    }

    /// <summary>
    /// Put on an AudioPipe class to offer it to the pipelines; AudioPipelinePluginManager finds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class AudioPipeAttribute : Attribute, IAudioPipeDescriptor
    {
        public abstract bool IsEnabled { get; set; }

        public abstract AudioPipeType Type { get; }

        public abstract string Description { get; }

        public abstract bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat);

        public abstract AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat);
    }

    /// <summary>
    /// The pipes of this part (the classes carrying an AudioPipeAttribute), found once.
    /// </summary>
    public sealed class AudioPipelinePluginManager
    {
        private static readonly ILogger Logger = LogManager.GetLogger();
        private static readonly Lazy<AudioPipelinePluginManager> LazyInstance =
            new Lazy<AudioPipelinePluginManager>(() => new AudioPipelinePluginManager());

        private AudioPipelinePluginManager()
        {
            var types = new TypeSource(new AssemblySource(typeof(AudioPipe).Assembly));
            Pipes = types.WithAttribute<AudioPipeAttribute>()
                .SelectMany(type => type.GetCustomAttributes(typeof(AudioPipeAttribute), true).Cast<IAudioPipeDescriptor>())
                .ToList();
        }

        public static AudioPipelinePluginManager Instance
        {
            get { return LazyInstance.Value; }
        }

        public IList<IAudioPipeDescriptor> Pipes { get; private set; }

        /// <summary>
        /// The enabled pipes of the type that convert sourceformat to targetformat (null: the
        /// pipe's own choice). A pipe whose format check fails (e.g. a driver missing on this
        /// system) is passed over.
        /// </summary>
        public IEnumerable<IAudioPipeDescriptor> DetectSupportedPipes(AudioPipeType type, WaveFormat sourceformat, WaveFormat targetformat = null)
        {
            return Pipes.Where(pipe => pipe.IsEnabled && pipe.Type == type && Supports(pipe, sourceformat, targetformat)).ToList();
        }

        private static bool Supports(IAudioPipeDescriptor pipe, WaveFormat sourceformat, WaveFormat targetformat)
        {
            try
            {
                return pipe.SupportsFormat(sourceformat, targetformat);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, "Pipe {0} could not check format {1}", pipe.Description, sourceformat);
                return false;
            }
        }
    }
}
