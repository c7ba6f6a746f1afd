/*
 * Filters search results by whether they are files or directories, and returns each kept result as
 * its user path string.
 */
using System.Security;
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace Drabetia.Dictation.Core.Windows.IO
{
    public class StringResultHandler : SearchResultHandler<string>
    {
        private readonly bool includeDirectories;
        private readonly bool includeFiles;

        public StringResultHandler(bool includeFiles, bool includeDirectories)
        {
            this.includeFiles = includeFiles;
            this.includeDirectories = includeDirectories;
        }

        [SecurityCritical]
        internal override bool IsResultIncluded(SearchResult result)
        {
            // A result passes if it is a file and files are wanted, or a directory and directories
            // are wanted; with both flags false, nothing passes.
            bool a = includeFiles && result.FindData.IsFile;
            bool b = includeDirectories && result.FindData.IsDir;
            return (a || b);
        }

        [SecurityCritical]
        internal override string CreateObject(SearchResult result)
        {
            return result.UserPath;
        }
    }
}
