/*
 * COM-visible speed codes in which each value equals the name's digits divided by 125. For
 * example, Speed1500 is 1500/125 = 12 and Speed1000 is 8. UnSupport is 250, which lies outside the
 * 4–16 run.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.Device
{
    [ComVisible(true)]
    [Guid("517F666B-D7A0-4F14-A150-E50D47B8F8C6")]
    public enum PlaySpeed :int
    {
        UnSupport	= 250,
        Speed0500	= 4,
        Speed0625	= 5,
        Speed0750	= 6,
        Speed0875	= 7,
        Speed1000	= 8,
        Speed1125	= 9,
        Speed1250	= 10,
        Speed1375	= 11,
        Speed1500	= 12,
        Speed1625	= 13,
        Speed1750	= 14,
        Speed1875	= 15,
        Speed2000	= 16
    }
}
