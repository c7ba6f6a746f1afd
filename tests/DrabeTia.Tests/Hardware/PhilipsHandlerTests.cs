/*
 * Drives DeviceManager through SpeechMikeStandIn in three cases: a press and release of play, a
 * fast-forward held past the hold delay, and the LED states set when recording goes on standby in
 * insert mode. Each test selects an LFH3500 through an environment variable that the base class
 * restores.
 */
using PIA.SpMikeCtrl;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    [Collection("Hardware")]
    public class PhilipsHandlerTests : HardwareTestBase
    {
        [Fact]
        public void SpeechMikePlayPressReachesDeviceManager()
        {
            Attach(SpeechMikeStandIn.DevicesVariable, "LFH3500");
            StartDeviceManager();

            SpeechMikeStandIn.Press(1, spmControlDeviceEvent.spmEventButtonPlayStart1);
            SpeechMikeStandIn.Press(1, spmControlDeviceEvent.spmEventButtonPlayStop1);

            // Events is read right after Press with no wait, so these events must be raised before
            // Press returns.
            Assert.Equal(new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" }, Events);
        }

        [Fact]
        public void ButtonStillDownAfterTheHeldDelayIsReportedHeld()
        {
            Attach(SpeechMikeStandIn.DevicesVariable, "LFH3500");
            StartDeviceManager();
            bool wasHeld = false;
            // Subscribed after StartDeviceManager, so it runs alongside the base class's recorder
            // and keeps WasHeld from the release.
            Manager.ButtonUp += (s, e) => wasHeld = e.WasHeld;

            SpeechMikeStandIn.Press(1, spmControlDeviceEvent.spmEventButtonFastForward1);
            // Waits up to five seconds (100 polls of 50 ms) for the down and held events before
            // releasing, so the release comes after the hold delay.
            WaitForEvents(2);
            SpeechMikeStandIn.Press(1, spmControlDeviceEvent.spmEventButtonFastForwardStop1);

            Assert.Equal(new[] { "ButtonDown FastForward", "ButtonHeld FastForward", "ButtonUp FastForward", "ButtonPressed FastForward" }, Events);
            Assert.True(wasHeld);
        }

        [Fact]
        public void RecordStandbyInInsertModeLightsTheSpeechMike()
        {
            Attach(SpeechMikeStandIn.DevicesVariable, "LFH3500");
            StartDeviceManager();

            Manager.HardwareRecordInsert(false, true, true);

            var device = SpeechMikeStandIn.Device(1);
            Assert.Equal(spmLEDState.spmLedOn, device.Led(1, spmLEDColor.spmLedGreen));
            Assert.Equal(spmLEDState.spmLedBlink, device.Led(2, spmLEDColor.spmLedGreen));
            Assert.Equal(spmLEDState.spmLedOff, device.Led(2, spmLEDColor.spmLedBlue));
        }
    }
}
