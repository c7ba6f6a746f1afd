/*
 * Base for turning search results into output: IsResultIncluded decides whether a result is kept,
 * and CreateObject builds the TSource value for a kept result.
 */
using System.Runtime;
using System.Security;

namespace Drabetia.Dictation.Core.Windows.IO
{
    public abstract class SearchResultHandler<TSource>
    {
        [SecurityCritical]
        internal abstract TSource CreateObject(SearchResult result);

        [SecurityCritical]
        internal abstract bool IsResultIncluded(SearchResult result);

        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        protected SearchResultHandler()
        {
        }
    }
}
