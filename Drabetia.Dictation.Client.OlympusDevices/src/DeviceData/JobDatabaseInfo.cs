/*
 * Serializable, COM-visible job record. The author and work type numbers start at the shared 255
 * constants, so a new record carries no selected author or work type number until a caller sets
 * them. workTypeID starts empty rather than null.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("041FC955-B45E-49C9-A121-B387C7CF274C")]
    public class JobDatabaseInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public byte priorityLevel;
        [ComVisible(true)]
        public ushort workTypeIDSize;
        [ComVisible(true)]
        public const byte noAuthorIDNumber = 255;
        [ComVisible(true)]
        public const byte noWorkTypeIDNumber = 255;
        [ComVisible(true)]
        public byte authorIDNumber = noAuthorIDNumber;
        [ComVisible(true)]
        public byte workTypeIDNumber = noWorkTypeIDNumber;
        [ComVisible(true)]
        public string workTypeID = "";
    }
}
