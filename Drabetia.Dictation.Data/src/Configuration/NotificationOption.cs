/*
 * Bit flags for notification channels. All equals Desktop | Email (0x01 | 0x02 = 0x03).
 */
using System;

namespace Drabetia.Dictation.Data.Configuration
{
    [Flags]
    public enum NotificationOption
    {
        None = 0x00,
        Desktop = 0x01,
        Email = 0x02,
        All = 0x03
    }
}
