/*
 * Orders AudioFile objects by FileName with string CompareTo; any exception, such as from a null
 * or non-AudioFile argument, makes the pair compare equal.
 */
namespace ImportToMobileWebServiceAddIn {
    public class AudioFileSortingClass : System.Collections.IComparer {
        int System.Collections.IComparer.Compare(object x, object y) {
            try {
                AudioFile audioFile1 = x as AudioFile;
                AudioFile audioFile2 = y as AudioFile;
                return audioFile1.FileName.CompareTo(audioFile2.FileName);
            } catch {
                return 0;
            }
        }
    }
}
