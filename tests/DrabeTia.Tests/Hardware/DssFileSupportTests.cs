/*
 * Writes a made-up 1024-byte DSS header into a temporary folder and checks three things:
 * DSSFileSupport accepts a Philips USB device id, it reads the author and notes back, and it
 * converts the recording to a wave file whose data size is checked. The folder is deleted in
 * finally, whether or not an assertion fails.
 */
using System;
using System.IO;
using System.Text;
using DrabeTia.Client.Import.DSSFileSupport;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    public class DssFileSupportTests
    {
        [Fact]
        public void PhilipsRecordingHeaderIsReadAndConvertedToWave()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dss-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string recording = Path.Combine(folder, "DICT0001.DSS");
                File.WriteAllBytes(recording, Recording());

                using (IDSSFileSupport dss = new DSSFileSupport())
                {
                    Assert.True(dss.DssSupported(@"USBSTOR\DISK&VEN_PHILIPS&PROD_DPM8000"));
                    Assert.True(dss.ReadHeader(recording));
                    Assert.Equal("JSMITH", dss.Author);
                    // Trim lets the notes match, whatever padding the reader keeps around the
                    // text.
                    Assert.Equal("Letter to the bank", dss.Notes.Trim());

                    string wave = Path.Combine(folder, "DICT0001.wav");
                    Assert.True(dss.ConvertToWave(wave));
                    byte[] written = File.ReadAllBytes(wave);
                    Assert.Equal("RIFF", Encoding.ASCII.GetString(written, 0, 4));
                    // Offset 40 of a canonical 44-byte RIFF header holds the size of the data
                    // chunk: three seconds of 8000 two-byte samples a second is 48000 bytes.
                    Assert.Equal(3 * 8000 * 2, BitConverter.ToInt32(written, 40));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A DSS header: version 2 "dss", author, a recording of 3 seconds, a comment.
        /// </summary>
        internal static byte[] Recording()
        {
            byte[] header = new byte[1024];
            header[0] = 2;
            Encoding.ASCII.GetBytes("dss").CopyTo(header, 1);
            Encoding.ASCII.GetBytes("JSMITH").CopyTo(header, 0x0C);
            // These two 12-character time stamps are three seconds apart, which gives the
            // three-second length that the wave check expects.
            Encoding.ASCII.GetBytes("240105093000").CopyTo(header, 0x26);
            Encoding.ASCII.GetBytes("240105093003").CopyTo(header, 0x32);
            Encoding.ASCII.GetBytes("Letter to the bank").CopyTo(header, 0x31E);
            return header;
        }
    }
}
