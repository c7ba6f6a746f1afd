/*
 * Holds the settings for one directory search, storing both paths so they end in a directory
 * separator and names can be appended directly, for example "C:\Data" becomes "C:\Data\".
 */
using System.IO;

namespace Drabetia.Dictation.Core.Windows.IO
{
    internal sealed class SearchData
    {
        public readonly string fullPath;
        public readonly SearchOption searchOptions;
        public readonly string userPath;

        public SearchData() { }

        public SearchData(string fullPath, string userPath, SearchOption searchOptions)
        {
            // A null or empty fullPath fails here because its last character is read; a null or
            // empty userPath is allowed and kept unchanged.
            if (PathHelperMethods.IsDirectorySeparator(fullPath[fullPath.Length - 1]))
            {
                this.fullPath = fullPath;
            }
            else
            {
                this.fullPath = fullPath + Path.DirectorySeparatorChar;
            }
            if (string.IsNullOrEmpty(userPath) || PathHelperMethods.IsDirectorySeparator(userPath[userPath.Length - 1]))
            {
                this.userPath = userPath;
            }
            else
            {
                this.userPath = userPath + Path.DirectorySeparatorChar;
            }
            this.searchOptions = searchOptions;
        }
    }
}
