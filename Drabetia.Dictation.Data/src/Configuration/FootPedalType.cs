/*
 * Lists the supported foot pedal and hand controller types, each with a Description display
 * string, under LocalizableEnumConverter with the assembly Resources. Values are implicit and run
 * from None at 0 to RS32HandController at 10, so reordering members changes every later integer.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    [Resources(typeof(Resources))]
    [TypeConverter(typeof(LocalizableEnumConverter))]
    public enum FootPedalType
    {
        None,
        [Description("Joystick Port")]JoyStick,
        [Description("VEC USB")]VECUSB,
        [Description("VEC COM1")]VECSerialCom1,
        [Description("VEC COM2")]VECSerialCom2,
        [Description("Philips MCI")]MCIFootPedal,
        [Description("Philips LFH2330")]Philips2330,
        [Description("Olympus RS26")]OlympusRS23RS24, // synonym for RS23 and RS24 Olympus Foot Pedals
        [Description("Olympus RS28")]RS28FootPedal,
        [Description("Olympus RS31")]RS31FootPedal,
        [Description("Olympus RS32")]RS32HandController
    }
}
