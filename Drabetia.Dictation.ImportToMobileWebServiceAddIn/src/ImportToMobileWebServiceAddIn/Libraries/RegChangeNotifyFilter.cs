/*
 * Bit flags that select which kinds of registry change to report; each value is a distinct power
 * of two, so they combine with bitwise OR.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ImportToMobileWebServiceAddIn.Libraries
{
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix", Justification = "As per Win32 API design.")]
    public enum RegChangeNotifyFilter
    {
        Key = 1,
        Attribute = 2,
        Value = 4,
        Security = 8
    }
}
