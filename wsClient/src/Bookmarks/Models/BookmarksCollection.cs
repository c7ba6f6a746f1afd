using System;
using System.ComponentModel;
using System.Linq;
using DrabeTia.Libraries.Diagnostics;

namespace Drabetia.Client.Bookmarks.Models
{
    /// <summary>
    /// Bindable list of one job's bookmarks together with the job's file details. Its hash code is
    /// the signature used to tell whether anything changed between load and save.
    /// </summary>
    public class BookmarksCollection : BindingList<IJobBookmark>, IBookmarksCollection
    {
        private int _JobNumber;
        private int _BytesOfAudioPerSecond;
        private string _UserWorkingDirectory;
        private string _VoxFileName;
        private string _XmlFileName;
        /// <summary>
        /// -1 means nothing is selected; CurrentPlaying uses the same convention.
        /// </summary>
        private int _CurrentSelected = -1;
        private bool _FileChangesMade;
        private int _NextId;
        private int _CurrentPlaying = -1;
        private string _XmlFileFormat = "UTF-8";
        private bool _IncludeFilesNamesInHashSig = true;
        // Constructor
        public BookmarksCollection(int jobNumber, int bytesOfAudioPerSecond, string userWorkingDirectory, string voxFileName, string xmlFileName)
        {
            _JobNumber = jobNumber;
            _BytesOfAudioPerSecond = bytesOfAudioPerSecond;
            _UserWorkingDirectory = userWorkingDirectory;
            _VoxFileName = voxFileName;
            _XmlFileName = xmlFileName;
        }
        public void AddBookmark(IJobBookmark bookmark) {
            this.Add(bookmark);
            // Keeps the next Id one above the highest Id ever added, whatever the order of adding.
            // For example, adding Ids 3 then 1 leaves it at 4. Only this method changes it.
            _NextId = (bookmark.Id + 1) < _NextId ? _NextId : bookmark.Id + 1;
        }

        public IJobBookmark GetBookmarkById(int bookmarkId)
        {
            // Single throws when no bookmark, or more than one, has this Id.
            return this.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(bookmarkId)).Single().value;
        }

        #region propertys
        public int NextBookmarkId => _NextId;

        public int JobNumber => _JobNumber;

        public bool FileChangesMade { get => _FileChangesMade; set => _FileChangesMade = value; }
        public string XmlFileFormat { get => _XmlFileFormat; set => _XmlFileFormat = value; }


        #endregion
        public string UserWorkingDirectory { get => _UserWorkingDirectory; }

        public string VoxFileName { get => _VoxFileName; }

        public string XmlFileName { get => _XmlFileName; }

        public int BytesOfAudioPerSecond { get => _BytesOfAudioPerSecond; }
        /// <summary> Include file names in the hash tag generation. This helps to determine if the
        /// files or the configuration of the job has changed between load and save.
        /// </summary>
        public bool IncludeFilesNamesInHashSig { get => _IncludeFilesNamesInHashSig; set => _IncludeFilesNamesInHashSig = value; }

        /// <summary>
        /// Allows the currently selected bookmark to be specified,
        /// -1 is no bookmark selected
        /// </summary>
        public int CurrentSelected { get => _CurrentSelected; set => _CurrentSelected = value; }

        public int CurrentPlaying { get => _CurrentPlaying; set => _CurrentPlaying = value; }

        /// <summary>
        /// Creates a hashcode from the bookmark data - used to decide if changes
        /// have occured in the data collection and if it is to be saved.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Each file name counts as the constant 1 when it is null or
            // IncludeFilesNamesInHashSig is off, so renaming files then leaves the signature
            // unchanged. XOR does not depend on order, so reordering the bookmarks does not change
            // the result.
            int hashCode = _JobNumber ^ _BytesOfAudioPerSecond ^
                (_UserWorkingDirectory == null || _IncludeFilesNamesInHashSig == false ? 1 : _UserWorkingDirectory.GetHashCode()) ^
                (_VoxFileName == null || _IncludeFilesNamesInHashSig == false ? 1 : _VoxFileName.GetHashCode()) ^
                (_XmlFileName == null || _IncludeFilesNamesInHashSig == false ? 1 : _XmlFileName.GetHashCode());

            foreach (IJobBookmark items in this)
            {
                hashCode = hashCode ^ items.GetHashCode();
            }
            return hashCode;
        }

        public override bool Equals(object o)
        {
            // Equality compares hash codes only, and a null argument throws.
            return o.GetHashCode() == this.GetHashCode();
        }

    }
}
