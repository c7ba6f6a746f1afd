/*
 * Lists the selectable serial ports, localized through LocalizableEnumConverter. Values are
 * implicit, so each ComN equals N (Com3 is 3) and None is 0.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    [Resources(typeof(Resources))]
    [TypeConverter(typeof(LocalizableEnumConverter))]
    public enum ComPort
    {
        None,
        Com1,
        Com2,
        Com3,
        Com4
    }
}
