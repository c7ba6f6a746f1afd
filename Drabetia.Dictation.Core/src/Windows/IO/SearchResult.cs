/*
 * Pairs a found entry's find data with its full path and the path reported to the caller; all
 * three are set only in the constructor and do not change afterwards.
 */
using System.Security;

namespace Drabetia.Dictation.Core.Windows.IO
{
    internal sealed class SearchResult
    {
        [SecurityCritical]
        private readonly FindData findData;

        [SecurityCritical]
        internal SearchResult(string fullPath, string userPath, FindData findData)
        {
            FullPath = fullPath;
            UserPath = userPath;
            this.findData = findData;
        }

        internal string FullPath { get; private set; }

        internal string UserPath { get; private set; }

        internal FindData FindData
        {
            [SecurityCritical]
            get { return findData; }
        }
    }
}
