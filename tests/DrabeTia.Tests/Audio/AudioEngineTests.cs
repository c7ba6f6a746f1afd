using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Core.Audio;
using Core.Audio.Controllers;
using Core.Audio.Data;
using Core.Audio.Extensibility;
using Core.Audio.Formats;
using Core.Audio.Pipes;
using NAudio.Wave;
using Xunit;

namespace DrabeTia.Tests.Audio
{
    public class AudioEngineTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "audio-" + Guid.NewGuid().ToString("N"));

        static AudioEngineTests()
        {
            // The engine's hardware interface setting: no sound card here, so the stand-in one.
            Environment.SetEnvironmentVariable("CORE_AUDIO_HARDWARE_INTERFACE", "AudioDevices.StandInHardwareInterface, AudioDevices");
        }

        public AudioEngineTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A wav of the given length: a 440 Hz tone, 16-bit mono.
        /// </summary>
        private string MakeWav(string name, int sampleRate, double seconds)
        {
            var path = Path.Combine(_folder, name);
            using (var writer = new WaveFileWriter(path, new NAudio.Wave.WaveFormat(sampleRate, 16, 1)))
            {
                for (var i = 0; i < sampleRate * seconds; i++)
                    writer.WriteSample((float)(0.5 * Math.Sin(2 * Math.PI * 440 * i / sampleRate)));
            }
            return path;
        }

        private static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            var until = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(10);
            }
            return true;
        }

        [Fact]
        public void WavPlaysToTheEndWithThePositionAdvancing()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 16000, 0.6)))
            {
                var track = audio.AudioTrack;
                Assert.Equal(TimeSpan.FromSeconds(0.6), track.Length);

                track.Play();
                Assert.True(WaitFor(() => track.Position > TimeSpan.Zero, 2000));
                Assert.Equal(AudioState.Play, track.AudioState);
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause, 3000));
                Assert.Equal(track.Length, track.Position);
            }
        }

        /// <summary>
        /// A wav exported to a vox (Dialogic ADPCM, scrambled as every new vox is) reports its
        /// progress; the vox opens and plays to the end, and exported back to a wav it reads with
        /// the same length and samples (within ADPCM's error: the same tone at the same level).
        /// </summary>
        [Fact]
        public void WavTranscodesToVoxThatPlaysAndTranscodesBack()
        {
            var vox = Path.Combine(_folder, "job.vox");
            var progress = new long[2];
            var tone = MakeWav("tone.wav", 8000, 1);
            using (var audio = AudioController.Open(tone))
            {
                audio.Transcoder.TranscodeProgress += (sender, e) =>
                {
                    lock (progress)
                    {
                        progress[0] = Math.Max(progress[0], e.Progress);
                        progress[1] = e.Total;
                    }
                };
                audio.Transcoder.Export(vox, new DrabetiaAdpcmVoxFormat());
            }
            Assert.True(WaitFor(() => { lock (progress) return progress[1] > 0 && progress[0] == progress[1]; }, 2000));

            var wav = Path.Combine(_folder, "back.wav");
            using (var audio = AudioController.Open(vox))
            {
                Assert.IsType<DrabetiaAdpcmVoxFormat>(audio.Format);
                var track = audio.AudioTrack;
                Assert.Equal(TimeSpan.FromSeconds(1), track.Length);

                track.Play();
                Assert.True(WaitFor(() => track.Position > TimeSpan.Zero && track.AudioState == AudioState.Play, 2000));
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause, 3000));
                Assert.Equal(track.Length, track.Position);

                audio.Transcoder.Export(wav, new global::Core.Audio.Formats.WaveFormat(8000, 16, 1));
            }

            using (var reader = new WaveFileReader(wav))
            {
                Assert.Equal(8000, reader.WaveFormat.SampleRate);
                Assert.Equal(TimeSpan.FromSeconds(1), reader.TotalTime);
            }
            var expected = ReadSamples(tone);
            var actual = ReadSamples(wav);
            var error = Math.Sqrt(expected.Zip(actual, (a, b) => (a - b) * (a - b)).Average());
            Assert.True(error < 0.05, "RMS difference " + error);
        }

        [Fact]
        public void ExportReportsProgressToEverySubscriber()
        {
            var seen = new int[2];
            using (var audio = AudioController.Open(MakeWav("tone.wav", 8000, 1)))
            {
                audio.Transcoder.TranscodeProgress += (sender, e) => Interlocked.Increment(ref seen[0]);
                audio.Transcoder.TranscodeProgress += (sender, e) => Interlocked.Increment(ref seen[1]);
                audio.Transcoder.Export(Path.Combine(_folder, "job.vox"), new DrabetiaAdpcmVoxFormat());
            }
            Assert.True(WaitFor(() => seen[0] > 0 && seen[1] > 0, 2000));
        }

        /// <summary>
        /// A wav whose RIFF size is the placeholder 0xFFFFFFFF, as a streamed recording leaves it, opens.
        /// </summary>
        [Fact]
        public void WavWithPlaceholderRiffSizeOpens()
        {
            var path = MakeWav("tone.wav", 8000, 1);
            var bytes = File.ReadAllBytes(path);
            BitConverter.GetBytes(uint.MaxValue).CopyTo(bytes, 4);
            File.WriteAllBytes(path, bytes);

            using (var audio = AudioController.Open(path))
                Assert.Equal(TimeSpan.FromSeconds(1), audio.AudioTrack.Length);
        }

        /// <summary>
        /// A vox whose segment chain loops back to its first segment opens (the chain is cut)
        /// with its whole length.
        /// </summary>
        [Fact]
        public void VoxWithLoopingSegmentChainOpens()
        {
            var vox = Path.Combine(_folder, "job.vox");
            using (var audio = AudioController.Open(MakeWav("tone.wav", 8000, 1)))
                audio.Transcoder.Export(vox, new DrabetiaAdpcmVoxFormat());
            // The header's FirstSegmentId is at 28; segment i's NextSegment at 68 + 20 i + 12.
            var bytes = File.ReadAllBytes(vox);
            var first = BitConverter.ToInt32(bytes, 28);
            BitConverter.GetBytes(first).CopyTo(bytes, 68 + 20 * first + 12);
            File.WriteAllBytes(vox, bytes);

            var open = System.Threading.Tasks.Task.Run(() =>
            {
                using (var audio = AudioController.Open(vox))
                    return audio.AudioTrack.Length;
            });
            Assert.True(open.Wait(5000));
            Assert.Equal(TimeSpan.FromSeconds(1), open.Result);
        }

        private static float[] ReadSamples(string path)
        {
            using (var reader = new WaveFileReader(path))
            {
                var samples = new float[reader.SampleCount];
                return samples.Take(reader.ToSampleProvider().Read(samples, 0, samples.Length)).ToArray();
            }
        }

        [Fact]
        public void WindingMovesThePositionForwardAndBack()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 8000, 4)))
            {
                var track = audio.AudioTrack;
                track.Fastforward();
                Assert.True(WaitFor(() => track.Position >= TimeSpan.FromSeconds(2), 3000));
                track.Pause();
                var wound = track.Position;
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause, 1000));

                track.Rewind();
                Assert.True(WaitFor(() => track.Position < wound, 3000));
                track.Pause();
            }
        }

        [Fact]
        public void SeekingPutsThePositionWhereAsked()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 8000, 2)))
            {
                var track = audio.AudioTrack;
                track.GoToAudioPosition(TimeSpan.FromSeconds(1.5));
                Assert.Equal(TimeSpan.FromSeconds(1.5), track.Position);
                track.Seek(TimeSpan.FromSeconds(-1), SeekOrigin.Current);
                Assert.Equal(TimeSpan.FromSeconds(0.5), track.Position);
            }
        }

        [Fact]
        public void DoubleSpeedPlaysInHalfTheTime()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 16000, 1.2)))
            {
                var track = audio.AudioTrack;
                Assert.True(track.SignalProcessing.SupportsPlaySpeedChange);
                track.SignalProcessing.SetSpeed(2f);

                var started = DateTime.UtcNow;
                track.Play();
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause && track.Position == track.Length, 3000));
                Assert.True(DateTime.UtcNow - started < TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// Recording from the stand-in microphone (a 440 Hz tone) into a new wav.
        /// </summary>
        [Fact]
        public void RecordingFillsANewContainer()
        {
            var path = Path.Combine(_folder, "dictation.wav");
            using (var audio = AudioController.Create(path, new global::Core.Audio.Formats.WaveFormat(16000, 16, 1)))
            {
                var track = audio.AudioTrack;
                Assert.True(track.SupportsAudioRecord);
                track.Record();
                Assert.Equal(AudioState.Record, track.AudioState);
                Assert.True(WaitFor(() => track.Length >= TimeSpan.FromSeconds(0.3), 3000));
                track.Pause();
            }

            using (var reader = new WaveFileReader(path))
            {
                var samples = new float[4000];
                Assert.True(reader.ToSampleProvider().Read(samples, 0, samples.Length) > 0);
                Assert.True(samples.Max(Math.Abs) > 0.1);
            }
        }

        /// <summary>
        /// Going from Play to Record stops the playback on request: that is no unexpected stop, so
        /// the track goes straight to Record and stays there, with no Pause on the way or after.
        /// </summary>
        [Fact]
        public void RecordingFromPlayGoesThroughNoPause()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 16000, 2)))
            {
                var track = audio.AudioTrack;
                track.Play();
                Thread.Sleep(100);
                var states = new System.Collections.Concurrent.ConcurrentQueue<AudioState>();
                track.AudioStateChanged += (sender, e) => states.Enqueue(e.State);
                track.Record();
                Thread.Sleep(300);
                Assert.Equal(new[] { AudioState.Record }, states.ToArray());
                track.Pause();
            }
        }

        /// <summary>
        /// Plays the track to its end and gives the meter's readings of it: a buffer read after the
        /// tone ended is silence (-Infinity dB), and whether one is read depends on timing.
        /// </summary>
        private static List<double> PlayMetered(IAudioTrackController track)
        {
            var levels = new System.Collections.Concurrent.ConcurrentQueue<double>();
            track.SignalProcessing.PlaybackRmsMeasurement += (sender, e) => levels.Enqueue(e.Rms);

            track.Play();
            Assert.True(WaitFor(() => track.AudioState == AudioState.Pause, 3000));
            return levels.Where(level => !double.IsNegativeInfinity(level)).ToList();
        }

        [Fact]
        public void PlaybackIsMetered()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 16000, 0.5)))
            {
                var track = audio.AudioTrack;
                Assert.True(track.SignalProcessing.SupportsRmsMeasurements);
                var toneLevels = PlayMetered(track);
                Assert.NotEmpty(toneLevels);
                Assert.All(toneLevels, level => Assert.InRange(level, -9.5, -8.5));
            }
        }

        /// <summary>
        /// 8-bit audio is unsigned, centred at 128: it plays, and the meter reads its tone at the
        /// same level as the 16-bit one.
        /// </summary>
        [Fact]
        public void EightBitPlaybackIsMetered()
        {
            var path = Path.Combine(_folder, "tone8.wav");
            using (var writer = new WaveFileWriter(path, new NAudio.Wave.WaveFormat(8000, 8, 1)))
            {
                for (var i = 0; i < 4000; i++)
                    writer.WriteByte((byte)Math.Round(128 + 64 * Math.Sin(2 * Math.PI * 440 * i / 8000)));
            }
            using (var audio = AudioController.Open(path))
            {
                var track = audio.AudioTrack;
                var toneLevels = PlayMetered(track);
                Assert.NotEmpty(toneLevels);
                Assert.All(toneLevels, level => Assert.InRange(level, -9.5, -8.5));
            }
        }

        /// <summary>
        /// A gain that takes the tone past full scale clips it (a sine of twice full scale, clipped,
        /// is about -1 dB) rather than wrapping its peaks round to the other sign.
        /// </summary>
        [Fact]
        public void PlaybackGainClipsLoudAudio()
        {
            using (var audio = AudioController.Open(MakeWav("tone.wav", 16000, 0.5)))
            {
                var track = audio.AudioTrack;
                Assert.True(track.SignalProcessing.SupportsGainChange);
                track.SignalProcessing.SetPlaybackGain(4f);
                var toneLevels = PlayMetered(track);
                Assert.NotEmpty(toneLevels);
                Assert.All(toneLevels, level => Assert.InRange(level, -1.5, -0.5));
            }
        }

        /// <summary>
        /// Gain normalisation brings a quiet tone (its peak 820 of 32767) up to half scale: each
        /// sample is scaled by the same positive factor, so the tone keeps its shape.
        /// </summary>
        [Fact]
        public void GainNormalisationRaisesAQuietToneToHalfScale()
        {
            var normalisation = AudioPipelinePluginManager.Instance.Pipes.Single(pipe => pipe.Description.Contains("normalization"));
            var pcm = new byte[1600];
            for (var i = 0; i < pcm.Length / 2; i++)
                BitConverter.GetBytes((short)Math.Round(820 * Math.Sin(2 * Math.PI * 440 * i / 8000))).CopyTo(pcm, 2 * i);
            using (var pipe = normalisation.PlumbAudioPipeInstance(new MemoryStream(pcm), new global::Core.Audio.Formats.WaveFormat(8000, 16, 1), null))
            {
                var read = new byte[pcm.Length];
                Assert.Equal(read.Length, pipe.Read(read, 0, read.Length));
                var samples = Enumerable.Range(0, read.Length / 2).Select(i => BitConverter.ToInt16(read, 2 * i)).ToList();
                Assert.InRange(samples.Max(), 16300, 16384);
                Assert.InRange(samples.Min(), -16384, -16300);
            }
        }

        /// <summary>
        /// The speed pipe at double speed turns a second of 16-bit stereo (a tone left, silence
        /// right) into about half a second of it, each frame's two samples kept together.
        /// </summary>
        [Fact]
        public void DoubleSpeedHalvesAStereoStream()
        {
            var speed = AudioPipelinePluginManager.Instance.Pipes.Single(pipe => pipe.Description.Contains("SoundTouch"));
            var pcm = new byte[32000];
            for (var i = 0; i < pcm.Length / 4; i++)
                BitConverter.GetBytes((short)Math.Round(16000 * Math.Sin(2 * Math.PI * 440 * i / 8000))).CopyTo(pcm, 4 * i);
            using (var pipe = speed.PlumbAudioPipeInstance(new MemoryStream(pcm), new global::Core.Audio.Formats.WaveFormat(8000, 16, 2), null))
            {
                ((IPlaybackSpeedAdjustable)pipe).PlaybackSpeed = 2f;
                var output = new MemoryStream();
                var read = new byte[4000];
                for (int count; (count = pipe.Read(read, 0, read.Length)) > 0; )
                    output.Write(read, 0, count);
                Assert.InRange(output.Length, 13000, 16000);
                var samples = output.ToArray();
                Assert.True(Enumerable.Range(0, samples.Length / 4).All(i => BitConverter.ToInt16(samples, 4 * i + 2) == 0));
            }
        }

        /// <summary>
        /// An ADPCM vox played to its end and then again from its start plays the same tone: the
        /// decoder starts afresh at the new position, not from the state where the first play ended.
        /// </summary>
        [Fact]
        public void AdpcmVoxPlaysTheSameAfterGoingBackToItsStart()
        {
            var vox = Path.Combine(_folder, "job.vox");
            using (var audio = AudioController.Open(MakeWav("tone.wav", 8000, 1)))
                audio.Transcoder.Export(vox, new DrabetiaAdpcmVoxFormat());
            using (var audio = AudioController.Open(vox))
            {
                var track = audio.AudioTrack;
                track.Play();
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause && track.Position == track.Length, 3000));
                var levels = new System.Collections.Concurrent.ConcurrentQueue<double>();
                track.SignalProcessing.PlaybackRmsMeasurement += (sender, e) => levels.Enqueue(e.Rms);

                track.GoToAudioPosition(TimeSpan.Zero);
                track.Play();
                Assert.True(WaitFor(() => track.AudioState == AudioState.Pause && track.Position == track.Length, 3000));
                var toneLevels = levels.Where(level => !double.IsNegativeInfinity(level)).ToList();
                Assert.NotEmpty(toneLevels);
                Assert.All(toneLevels, level => Assert.InRange(level, -9.5, -8.5));
            }
        }

        /// <summary>
        /// Speex read back in pieces of one frame's length (20 ms): each piece decodes to audio,
        /// not to nothing.
        /// </summary>
        [Fact]
        public void SpeexReadInSmallPiecesDecodes()
        {
            using (var pipe = new ManagedSpeexPipe(new MemoryStream(), new SpeexFormat(8, BandMode.Wide), null))
            {
                var pcm = new byte[32000];
                for (var i = 0; i < pcm.Length / 2; i++)
                    BitConverter.GetBytes((short)(16000 * Math.Sin(2 * Math.PI * 440 * i / 16000))).CopyTo(pcm, 2 * i);
                pipe.Write(pcm, 0, pcm.Length);

                pipe.Position = 0;
                var piece = new byte[640];
                Assert.Equal(piece.Length, pipe.Read(piece, 0, piece.Length));
                Assert.Contains(piece, b => b != 0);
            }
        }

        /// <summary>
        /// Calibrating the stand-in microphone: the calibration reads the device and starts
        /// collecting its acoustics from what is recorded.
        /// </summary>
        [Fact]
        public void MicrophoneCalibrationAnalysesTheInput()
        {
            using (var audio = AudioController.Create())
            {
                var diagnostics = audio.AudioDiagnostics;
                var calibration = diagnostics.ActivateDiagnostic<IMicrophoneCalibration>();

                diagnostics.StartInputAcquisition();
                Assert.True(WaitFor(() => calibration.AnalysisStage != AcousticAnalysisStage.Start, 3000));
                diagnostics.PauseDiagnostics();
                Assert.Equal("Stand-in microphone", calibration.MicrophoneDeviceName);
            }
        }
    }
}
