using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DrabeTia.Libraries.Diagnostics;



namespace DrabeTia.Client.Bookmarks
{

    /// <summary>
    /// Plays one WAV voice note and raises StoppedPlaying when its header duration has elapsed.
    /// SoundPlayer gives no completion callback, so a timer checks elapsed time instead.
    /// </summary>
    class VoiceNotes
    {

        const int WAVE_HEADER_SIZE = 44;
        const int MAX_MILLISECONDS = 120000; // 2 minutes

        public delegate void PlayStateChangedEventHandler(object sender, EventArgs e);
        public event PlayStateChangedEventHandler StoppedPlaying;

        DateTime dtRecordPlayStart;

        SoundPlayer player;
        Timer tmrPlay;

        bool playing;

        int audioSeconds;
        string waveFilename = string.Empty;

        public VoiceNotes(string WaveFilename)
        {
            waveFilename = WaveFilename;

            tmrPlay = new Timer();
            // Polls every 200 ms, so the stop event comes up to about 1.2 s after the nominal end,
            // because of the whole-second comparison on top of the poll interval.
            tmrPlay.Interval = 200;
            tmrPlay.Tick += tmrPlay_Tick;

            tmrPlay.Enabled = false;
        }

        ~VoiceNotes()
        {
            if (tmrPlay.Enabled)
            {
                tmrPlay.Enabled = false;
            }

            tmrPlay.Tick -= tmrPlay_Tick;
        }

        private void tmrPlay_Tick(object sender, EventArgs e)
        {
            TimeSpan ts;

            ts = DateTime.Now - dtRecordPlayStart;

            var secsPassed = (int)(ts.TotalMilliseconds / 1000d);
            // Strictly greater than, so a 3-second file stops after at least 4 elapsed seconds. A
            // file whose duration reads 0 stops on the first tick past 1 s.
            if (secsPassed > audioSeconds)
            {
                Logger.Debug("Voice file play timed out");

                StopPlaying(true);
            }
        }

        public void StartPlaying()
        {
            Logger.Debug("StartPlaying waveFilename=" + waveFilename);

            if (playing)
            {
                // Stopped without raising the event, so listeners do not see a stop when playback
                // is restarted.
                StopPlaying(false);
            }

            var fi = new System.IO.FileInfo(waveFilename);

            if (fi.Exists)
            {
                Logger.Debug("StartPlaying start play");

                audioSeconds = WaveFileSeconds(waveFilename);

                dtRecordPlayStart = DateTime.Now;

                tmrPlay.Enabled = true;

                playing = true;

                player = new System.Media.SoundPlayer(waveFilename);

                player.Play();
            }
            else
            {
                // A missing file raises StoppedPlaying at once, so the UI resets as if playback
                // had ended.
                StopPlaying(true);
            }

            Logger.Debug("StartPlaying exit");
        }

        public void StopPlaying(bool sendEvent)
        {
            Logger.Debug("StopPlaying sendEvent=" + sendEvent.ToString());

            if (sendEvent)
            {
                // Raised before the timer is stopped and the player disposed. With no subscriber
                // this throws a NullReferenceException.
                StoppedPlaying(this, new EventArgs());
            }

            tmrPlay.Enabled = false;

            playing = false;

            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }

            Logger.Debug("StopPlaying exit");
        }

        public string WaveFileSecs()
        {
            var secs = WaveFileSeconds(waveFilename);

            Logger.Debug("WaveFileSecs waveFilename=" + waveFilename + " secs=" + secs.ToString());

            // Zero covers a missing, unreadable or empty file, and each of these shows as blank.
            if (secs > 0)
            {
                return Secs_to_HHMMSS(secs);
            }

            return string.Empty;
        }

        [StructLayout(LayoutKind.Sequential, Size = WAVE_HEADER_SIZE)]
        public struct WAVEHEADER
        {
            // RIFF Chunk
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ChunkId;              // contains the letters "RIFF" in ASCII form
            public int ChunkSize;               // 36 + SubChunk2Size - Size of the rest of the chunk following this number.  This is the size of the entire file in bytes minus 8 bytes for the two fields not included in this count: ChunkID and ChunkSize
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Format;               // Contains the letters "WAVE" in ASCII form
            // Format Chunk
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] SubChunk1Id;		    // Contains the letters "fmt " in ASCII form
            public int SubChunk1Size;		    // 16 PCM, 18 Non-PCM
            public Int16 AudioFormat;		    // 1 PCM, 3 IEEE Float
            public Int16 NumChannels;		    // 1, 2, 4
            public int SampleRate;			    // 8000, 22050, 44100, 48000 Samples frequency
            public int ByteRate;			    // SampleRate * NumChannels * BitsPerSample / 8
            public Int16 BlockAlign;		    // NumChannels * BitsPerSample / 8
            public Int16 BitsPerSample;		    // 8 bits = 8, 16 bits = 16, etc
            // Data Chunk
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] SubChunk2Id;    // Contains the letters "data"
            public int SubChunk2Size;          // NumSamples * NumChannels * BitsPerSample / 8 This is the number of bytes in the data. You can also think of this as the size of the read of the subchunk following this number.
        }

        private int WaveFileSeconds(string waveFilename, bool milliseconds = false)
        {
            var fi = new FileInfo(waveFilename);

            if (fi.Exists)
            {
                try
                {
                    var waveHeader = new WAVEHEADER();

                    using (var waveStream = new FileStream(waveFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        waveStream.Seek(0, SeekOrigin.Begin);
                        using (var rdr = new BinaryReader(waveStream))
                        {
                            waveHeader.ChunkId = rdr.ReadBytes(4); // "RIFF" in ASCII form
                            waveHeader.ChunkSize = rdr.ReadInt32(); // 36 + SubChunk2Size 
                            waveHeader.Format = rdr.ReadBytes(4); // "WAVE" in ASCII form

                            waveHeader.SubChunk1Id = rdr.ReadBytes(4); // "fmt " in ASCII form
                            waveHeader.SubChunk1Size = rdr.ReadInt32(); // 16 PCM, 18 Non-PCM
                            waveHeader.AudioFormat = rdr.ReadInt16(); // 1 PCM, 3 IEEE Float
                            waveHeader.NumChannels = rdr.ReadInt16(); // 1, 2, 4
                            waveHeader.SampleRate = rdr.ReadInt32(); // 8000, 22050, 44100, 48000
                            waveHeader.ByteRate = rdr.ReadInt32(); // SampleRate * NumChannels * BitsPerSample / 8
                            waveHeader.BlockAlign = rdr.ReadInt16(); // NumChannels * BitsPerSample / 8
                            waveHeader.BitsPerSample = rdr.ReadInt16(); // 8 bits = 8, 16 bits = 16, etc

                            // Skips the 4 extra bytes when the fmt chunk is 20 bytes and
                            // non-PCM, then any other remaining fmt bytes and any chunks
                            // before the data chunk.
                            var fmtExtra = waveHeader.SubChunk1Size - 16;
                            if (waveHeader.AudioFormat != 1 && waveHeader.SubChunk1Size == 20)
                            {
                                // Read over extra Non-PCM bytes
                                var extraParamSize = rdr.ReadInt16();
                                var extraParamUnknown = rdr.ReadInt16();
                                fmtExtra -= 4;
                            }
                            if (fmtExtra > 0)
                            {
                                rdr.ReadBytes(fmtExtra + (waveHeader.SubChunk1Size & 1));
                            }

                            waveHeader.SubChunk2Id = rdr.ReadBytes(4);
                            waveHeader.SubChunk2Size = rdr.ReadInt32(); // NumSamples * NumChannels * BitsPerSample / 8
                            while (System.Text.Encoding.ASCII.GetString(waveHeader.SubChunk2Id) != "data")
                            {
                                rdr.ReadBytes(waveHeader.SubChunk2Size + (waveHeader.SubChunk2Size & 1));
                                waveHeader.SubChunk2Id = rdr.ReadBytes(4);
                                waveHeader.SubChunk2Size = rdr.ReadInt32();
                            }

                            if (milliseconds)
                            {
                                // With 16-bit mono at 8000 Hz, ByteRate is 16000. A data size of
                                // 48000 gives 3 s, or 3000 ms. The multiply by 1000 overflows int
                                // above about 2.1 MB of data.
                                return waveHeader.SubChunk2Size * 1000 / waveHeader.ByteRate;
                            }
                            // Integer division truncates, so 2.9 s reports 2. A zero ByteRate
                            // throws, is caught and logged, and gives 0.
                            return waveHeader.SubChunk2Size / waveHeader.ByteRate;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debug("WaveFileSeconds error=" + ex);
                }
            }

            return 0;
        }

        private string Secs_to_HHMMSS(int No_Secs)
        {

            // Converts number of seconds to a time string (string is HH:MM:SS format)

            var Outstring = string.Empty;
            var HH = 0;
            var MM = 0;
            var SS = 0;

            try
            {

                if (No_Secs < 0)
                {
                    No_Secs = 0;
                }

                // For example, 3725 gives 1:02:05. Hours are not padded, so 10 hours shows as
                // "10".
                HH = Convert.ToInt32(Convert.ToInt32(No_Secs) / 3600);
                MM = Convert.ToInt32(Convert.ToInt32(No_Secs - (HH * 3600)) / 60);
                SS = Convert.ToInt32(No_Secs - ((HH * 3600) + (MM * 60)));

                Outstring = HH.ToString("D1") + ":" + MM.ToString("D2") + ":" + SS.ToString("D2");
            }
            catch
            {
            }

            return Outstring;
        }


    }

}
