/*
 * Sends Citrix virtual channel messages for an Olympus RS28 through CitrixStandIn on the WSDEVIC
 * channel and expects DeviceManager to report one play press. The events are read with
 * WaitForEvents because they may arrive on a pool thread.
 */
using System;
using System.Runtime.InteropServices;
using DrabeTia.Client.Virtualization.Hardware.Server;
using Drabetia.Dictation.Core.Services.Virtualization.Citrix;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    [Collection("Hardware")]
    public class VirtualChannelHandlerTests : HardwareTestBase
    {
        [Fact]
        public void PedalMessageOnTheCitrixChannelReachesDeviceManager()
        {
            Attach(CitrixStandIn.SessionVariable, "3");
            StartDeviceManager();

            // An Olympus RS28 on the client: play (window message 1545) down, then up.
            Assert.True(CitrixStandIn.Send("WSDEVIC", Message(HardwareDevice.OlympusRS28, 1545, 1)));
            Assert.True(CitrixStandIn.Send("WSDEVIC", Message(HardwareDevice.OlympusRS28, 1545, 2)));

            Assert.Equal(new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" }, WaitForEvents(3));
        }

        private static byte[] Message(HardwareDevice device, uint windowMessage, uint wParam)
        {
            var message = new HardwareEventMessage(device, (WindowMessage)windowMessage, wParam, 0);
            // The buffer is pinned so its address stays fixed while StructureToPtr writes the
            // struct into it. The false argument is used because the fresh buffer holds no earlier
            // structure to free.
            var data = new byte[HardwareEventMessage.HardwareEventMessageSize];
            var handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(message, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return data;
        }
    }
}
