/*
 * Attaches a Digta SonicMic 3 through its environment variable, sends two USB reports and expects
 * DeviceManager to report one play press, which is read without waiting.
 */
using GrundigMic;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    [Collection("Hardware")]
    public class GrundigHandlerTests : HardwareTestBase
    {
        [Fact]
        public void DigtaPlayThenStopReachesDeviceManager()
        {
            Attach(GrundigStandIn.UsbVariable, "Digta SonicMic 3");
            StartDeviceManager();

            GrundigStandIn.Usb(131);
            GrundigStandIn.Usb(128);

            Assert.Equal(new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" }, Events);
        }
    }
}
