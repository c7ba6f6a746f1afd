using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// 250 means unsupported. The values group by high nibble: 0x0_ for DSS, 0x1_ for WMA and 0x3_
    /// for PCM, with gaps inside each group. The remarks name the models that use each mode, and a
    /// value is only valid on those models.
    /// </summary>
    [ComVisible(true)]
	[Guid("41971492-DDD6-40E9-95CE-ED7C6F80D122")]
    public enum RecMode
    {
        UnSupport = 250,

        /// <summary>
        /// DSS (SP)
        /// </summary>
        DssSP = 0,

        /// <summary>
        /// DSS (LP)
        /// </summary>
        DssLP = 1,

        /// <summary>
        /// DSS (ALP)
        /// <remarks>DR-36</remarks>
        /// </summary>
        DssALP = 4,

        /// <summary>
        /// DSS (QP)
        /// <remarks>DR35, DR36, DM35, DM36</remarks>
        /// </summary>
        DssQP = 6,

        /// <summary>
        /// WMA (48kbps)
        /// </summary>
        WmaHQ = 0x0010,

        /// <summary>
        /// WMA (36kbps)
        /// <remarks>DR35, DR36, DM35, DM36</remarks>
        /// </summary>
        WmaSHQ = 0x0011,

        /// <summary>
        /// WMA (28kbps)
        /// </summary>
        WmaXQ = 0x0012,

        /// <summary>
        /// WMA (20kbps)
        /// <remarks>DR35, DR36, DM35, DM36</remarks>
        /// </summary>
        WmaSXQ = 0x0013,

        /// <summary>
        /// WMA (13kbps)
        /// </summary>
        WmaLP = 0x0014,

        /// <summary>
        /// WMA (8kbps)
        /// <remarks>DR35, DR36, DM35, DM36</remarks>
        /// </summary>
        WmaSLP = 0x0015,

        /// <summary>
        /// WMA  (5kbps)
        /// </summary>
        WmaSP = 0x0016,

        /// <summary>
        /// WMA (2.7kbps)
        /// <remarks>DR35, DR36, DM35, DM36</remarks>
        /// </summary>
        WmaSSP = 0x0017,

        /// <summary>
        /// PCM (HQ)
        /// <remarks>DR34</remarks>
        /// </summary>
        PcmHQ = 0x0031,

        /// <summary>
        /// PCM (LP)
        /// <remarks>DR34</remarks>
        /// </summary>
        PcmLP = 0x0035,

        /// <summary>
        /// PCM (SP)
        /// <remarks>DR34</remarks>
        /// </summary>
        PcmSP = 0x0037
    }
}
