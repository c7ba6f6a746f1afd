/*
 * Lists the allowed font point sizes. Each member's explicit value equals its size, and its
 * Description holds the same number as text. NumericEnumTypeConverter is registered as the enum's
 * type converter.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration
{
    [TypeConverter(typeof(NumericEnumTypeConverter))]
    public enum FontSize
    {
        [Description("8")]
        Eight = 8,

        [Description("9")]
        Nine = 9,

        [Description("10")]
        Ten = 10,

        [Description("11")]
        Eleven = 11,

        [Description("12")]
        Twelve = 12,

        /// <summary>
        /// The sizes are not contiguous: 13, 15 and similar have no member, so casting such an
        /// integer gives a value that Enum.IsDefined rejects.
        /// </summary>
        [Description("14")]
        Fourteen = 14,

        [Description("16")]
        Sixteen = 16,

        [Description("18")]
        Eighteen = 18,

        [Description("20")]
        Twenty = 20,

        [Description("22")]
        TwentyTwo = 22,

        [Description("24")]
        TwentyFour = 24,

        [Description("26")]
        TwentySix = 26,

        [Description("28")]
        TwentyEight = 28,

        [Description("36")]
        ThirtySix = 36,

        [Description("48")]
        FourtyEight = 48,

        [Description("72")]
        SeventyTwo = 72,
    }
}
