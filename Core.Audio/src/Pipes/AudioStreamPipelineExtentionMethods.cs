/*
 * Extension methods that grow an AudioStreamPipeline stage by stage: each one asks
 * AudioPipelinePluginManager for pipes of one AudioPipeType that accept the pipeline's current
 * StreamFormat, and plumbs them on. Each returns the same pipeline so calls can be chained, and
 * each stage reads StreamFormat as the previous one left it, so the call order decides which
 * format later stages see. Encryption, encoding and resampling take only the first match and throw
 * FormatException when there is none. Signal and diagnostics processing plumb every match and
 * accept an empty result.
 */
using System;
using System.Linq;
using System.Text;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    internal static class AudioStreamPipelineExtentionMethods
    {
        public static AudioStreamPipeline DetectEncryption(this AudioStreamPipeline audioPipeline)
        {
            // Only a format that implements IEncryptedFormat and reports IsEncrypted gets a pipe;
            // any other stream is returned untouched.
            if (audioPipeline.StreamFormat is IEncryptedFormat == false || (audioPipeline.StreamFormat as IEncryptedFormat).IsEncrypted == false) return audioPipeline;
            var pipeManager = AudioPipelinePluginManager.Instance;
            var pipe = pipeManager.DetectSupportedPipes(AudioPipeType.Encryption, audioPipeline.StreamFormat).FirstOrDefault();
            if (pipe == null) throw new FormatException("Was unable to detect a pipe to encrypt/decrypt this format");
            audioPipeline.PlumbPipe(pipe);
            return audioPipeline;
        }

        public static AudioStreamPipeline DetectEncoding(this AudioStreamPipeline audioPipeline, WaveFormat targetPcmFormat = null)
        {
            // PCM and IEEE float streams count as already decoded and are left as they are.
            if (audioPipeline.StreamFormat.Encoding == WaveFormatEncoding.Pcm || audioPipeline.StreamFormat.Encoding == WaveFormatEncoding.IeeeFloat) return audioPipeline;
            var pipeManager = AudioPipelinePluginManager.Instance;
            var pipe = pipeManager.DetectSupportedPipes(AudioPipeType.Encoder, audioPipeline.StreamFormat, targetPcmFormat).FirstOrDefault();
            if (pipe == null)
            {
                // Falls back to an EncoderManager pipe, such as the ACM encoding stage, only when
                // no dedicated Encoder pipe matched.
                pipe = pipeManager.DetectSupportedPipes(AudioPipeType.EncoderManager, audioPipeline.StreamFormat, targetPcmFormat).FirstOrDefault();
                if (pipe == null) throw new FormatException("Was unable to detect a pipe to encode/decode this format");
            }
            audioPipeline.PlumbPipe(pipe);
            return audioPipeline;
        }

        public static AudioStreamPipeline DetectSignalProcessing(this AudioStreamPipeline audioPipeline)
        {
            var pipeManager = AudioPipelinePluginManager.Instance;
            var preList = pipeManager.DetectSupportedPipes(AudioPipeType.PreSignalProcessing, audioPipeline.StreamFormat);
            var sigList = pipeManager.DetectSupportedPipes(AudioPipeType.SignalProcessing, audioPipeline.StreamFormat);
            var postList = pipeManager.DetectSupportedPipes(AudioPipeType.PostSignalProcessing, audioPipeline.StreamFormat);

            // All three lists were asked for with the format at entry; the pre, main and post
            // stages are then plumbed in that order, with every matching pipe of each.
            foreach (IAudioPipeDescriptor pipe in preList)
                audioPipeline.PlumbPipe(pipe);

            foreach (IAudioPipeDescriptor pipe in sigList)
                audioPipeline.PlumbPipe(pipe);

            foreach (IAudioPipeDescriptor pipe in postList)
                audioPipeline.PlumbPipe(pipe);

            return audioPipeline;
        }

        public static AudioStreamPipeline DetectResampling(this AudioStreamPipeline audioPipeline, WaveFormat targetFormat)
        {
            if (targetFormat == null) return audioPipeline;
            // Nothing is plumbed when channels, sample rate and bit depth already match; the
            // encoding is not compared.
            if (audioPipeline.StreamFormat.Channels == targetFormat.Channels && audioPipeline.StreamFormat.SampleRate == targetFormat.SampleRate && audioPipeline.StreamFormat.BitsPerSample == targetFormat.BitsPerSample) return audioPipeline;
            
            var pipeManager = AudioPipelinePluginManager.Instance;
            var pipe = pipeManager.DetectSupportedPipes(AudioPipeType.Resampling, audioPipeline.StreamFormat, targetFormat).FirstOrDefault();
            if (pipe == null) throw new FormatException("Was unable to detect a pipe to resample to this format");
            // Only this stage passes the target format to PlumbPipe; the other stages hand over
            // the descriptor alone.
            audioPipeline.PlumbPipe(pipe, targetFormat);
            return audioPipeline;
        }

        public static AudioStreamPipeline DiagnosticsProcessing(this AudioStreamPipeline audioPipeline)
        {
            var pipeManager = AudioPipelinePluginManager.Instance;
            var list = pipeManager.DetectSupportedPipes(AudioPipeType.DiagnosticsProcessing, audioPipeline.StreamFormat);

            foreach (IAudioPipeDescriptor pipe in list)
                audioPipeline.PlumbPipe(pipe);

            return audioPipeline;
        }
    }
}
