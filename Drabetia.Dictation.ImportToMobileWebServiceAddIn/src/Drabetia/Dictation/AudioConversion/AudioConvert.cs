using System.IO;
using Core.Audio.Controllers;
using Core.Audio.Formats;

namespace Drabetia.Dictation.AudioConversion
{
    /// <summary>
    /// Converts a recording (a PCM wav) into a Drabetia vox file through the client's audio engine.
    /// </summary>
    public class AudioConvert
    {
        /// <summary>The organisation and telephone number the conversions are made for.</summary>
        public string RegisteredTo { get; private set; }

        public void Register(string name, string telephone)
        {
            RegisteredTo = name + " " + telephone;
        }

        /// <summary>
        /// Writes the recording as a vox: GSM 6.10 at 8 kHz when gsm is set, else Dialogic ADPCM;
        /// an existing output file is replaced only when overwrite is set.
        /// </summary>
        public void ConvertToVOX(string inputFileName, string outputFileName, bool gsm, bool overwrite)
        {
            if (File.Exists(outputFileName) && !overwrite)
                throw new IOException("The file " + outputFileName + " exists already.");

            using (var audio = AudioController.Open(inputFileName))
            {
                audio.Transcoder.Export(outputFileName, DrabetiaVoxFormat.DrabetiaVoxFormatEncoding(gsm ? 2 : 1));
            }
        }
    }
}
