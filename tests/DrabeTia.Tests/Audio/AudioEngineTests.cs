using System;
using System.IO;
using System.Threading;
using Core.Audio.Controllers;
using Core.Audio.Data;
using Core.Audio.Formats;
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
    }
}
