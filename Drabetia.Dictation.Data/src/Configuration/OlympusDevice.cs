/*
 * Lists the selectable dictation device models, localized through LocalizableEnumConverter and the
 * assembly Resources. Values are implicit and run from None at 0 to RM4110S at 23, so inserting a
 * model shifts every later value.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    [Resources(typeof(Resources))]
    [TypeConverter(typeof(LocalizableEnumConverter))]
    public enum OlympusDevice
    {
        None,
        DR1000,
        DR1200,
        DR2000,
        DR2100,
        DR2200,
        DR2300,
        DS2300,
        DS2400,
        DS2800,
        DS3300,
        DS3400,
        DS3500,
        DS4000,
        DS5000,
        DS500ID,
        DS7000,
        DS9000,
        DS9500,
        RM4000P,
        RM4010P,
        RM4015P,
        RM4100S,
        RM4110S
    }
}
