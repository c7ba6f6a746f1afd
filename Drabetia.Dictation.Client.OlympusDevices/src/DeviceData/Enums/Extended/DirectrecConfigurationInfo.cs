/*
 * COM-visible extended configuration record whose defaults are set here. The three flags start
 * false, userID starts empty rather than null, both enums start at UnSupport, and
 * trackBallSensitivity starts at 250. A fresh instance holds only these values until it is filled.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData.Enums.Extended
{
    [ComVisible(true)]
    [Guid("16CB8BDA-9133-4AD9-B60D-9986F14F3FAE")]
    public class DirectrecConfigurationInfo
    {
        public bool buttonClick = false;
        public bool volumeControl = false;
        public bool trackBall = false;
        public string userID = "";
        public BeepSound beepSound = BeepSound.UnSupport;
        public PowerMode powerMode = PowerMode.UnSupport;
        public uint trackBallSensitivity = 250;
    }
}
