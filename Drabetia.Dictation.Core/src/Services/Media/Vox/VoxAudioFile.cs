/*
 * Holds a vox file's path, a FileInfo taken at construction, its length (0 when the file is
 * missing) and the parsed header. TotalLength needs Header to be set.
 */
using System.IO;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	public class VoxAudioFile
	{
		public VoxAudioFile(string filename)
		{
		    FileName = filename;

			FileInfo = new FileInfo(filename);

		    if (FileInfo.Exists)
		    {
                FileLength = FileInfo.Length;
            }
		}

	    public FileInfo FileInfo { get; private set; }

		public string FileName { get; private set; }

		public long FileLength { get; internal set; }

		public AudioFileHeader Header { get; internal set; }


		public long TotalLength
		{
			get { return Header.TotVoiceLen + AudioFileHeader.headerLength; }
		}
	}
}
