using System.Collections;
using System.Runtime.InteropServices;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// Compares two strings using StrCmpLogicalW API.  Very similar to the explorer does when file extensions are grouped and sorted.
    /// </summary>
    public class StringLogicalComparer : IComparer
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int StrCmpLogicalW(string strA, string strB);

        #region IComparer Members

        /// <summary>
        /// Just your usual comparer that implements IComparer using StrCmpLogicalW API.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>Less than 0 if x is less than y, 0 if x equals y, and greater than 0 if x is greater than 0.</returns>
        public int Compare(object x, object y)
        {
            string s1 = x as string;
            if (s1 != null)
            {
                string s2 = y as string;
                if (s2 != null)
                {
                    // Both arguments must be strings for the logical compare; any other mix falls
                    // back to the default comparer.
                    return StrCmpLogicalW(s1, s2);
                }
            }
            return Comparer.Default.Compare(x, y);
        }

        #endregion
    }
}
