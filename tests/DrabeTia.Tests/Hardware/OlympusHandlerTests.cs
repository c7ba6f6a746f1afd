/*
 * Presses buttons on recorders and foot switches attached through OlympusStandIn and
 * OlympusRmStandIn, and checks the button events the started device manager reports. One test also
 * checks that author settings reach a recorder. Comparisons of raw presses leave out ButtonHeld
 * events, so only Down, Up and Pressed are compared, in order.
 */
using System.Linq;
using OlyAudComLib;
using olydvmgr;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    [Collection("Hardware")]
    public class OlympusHandlerTests : HardwareTestBase
    {
        [Fact]
        public void DirectRecPlayPressReachesDeviceManager()
        {
            Attach(OlympusStandIn.DevicesVariable, "DR-2000");
            StartDeviceManager();

            // The device manager's codes: 1529 Play; 1 pushed, 2 released. The recorder's buttons
            // toggle: the first press starts play, the second stops it.
            OlympusStandIn.Press("DR-2000", 1529, 1);
            OlympusStandIn.Press("DR-2000", 1529, 2);
            OlympusStandIn.Press("DR-2000", 1529, 1);
            OlympusStandIn.Press("DR-2000", 1529, 2);

            // Two push-release pairs come out as a single Down, Up, Pressed triple.
            Assert.Equal(new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" }, Events.Where(e => !e.StartsWith("ButtonHeld")));
        }

        [Fact]
        public void RmFootSwitchListenReachesDeviceManagerAsPlay()
        {
            Attach(OlympusRmStandIn.DevicesVariable, "RS31");
            StartDeviceManager();

            OlympusRmStandIn.Press("RS31", oaButtonID.OA_BUTTONID_FS_LISTEN, oaButtonEvent.OA_EVENT_BUTTON_PUSH);
            // Waiting for the first event before releasing makes the push reach the manager on its
            // own, ahead of the release.
            WaitForEvents(1);
            OlympusRmStandIn.Press("RS31", oaButtonID.OA_BUTTONID_FS_LISTEN, oaButtonEvent.OA_EVENT_BUTTON_RELEASE);

            Assert.Equal(new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" }, WaitForEvents(3));
        }

        [Fact]
        public void AuthorDeviceSettingsAreTransferredToTheRecorder()
        {
            Attach(OlympusRmStandIn.DevicesVariable, "DR-2000");
            StartDeviceManager();

            // HardwareIsAuthor comes first; the four arguments then show on the recorder as beep
            // off, click suppression on and conference microphone sensitivity.
            Manager.HardwareIsAuthor();
            Manager.HardwareSetDeviceSettings(false, false, true, 1);

            var recorder = OlympusRmStandIn.Device("DR-2000");
            Assert.Equal(oaBeepSounds.OA_BEEPSOUND_OFF, recorder.BeepSound);
            Assert.True(recorder.ButtonClickSuppression);
            Assert.Equal(oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE, recorder.MicrophoneSensitivity);
        }

        [Fact]
        public void RmQuickPressesReachDeviceManagerInOrder()
        {
            Attach(OlympusRmStandIn.DevicesVariable, "RS31");
            StartDeviceManager();

            // Ten push-release pairs with no wait between them must yield ten triples, 30 events,
            // in the order pressed.
            for (int i = 0; i < 10; i++)
            {
                OlympusRmStandIn.Press("RS31", oaButtonID.OA_BUTTONID_FS_LISTEN, oaButtonEvent.OA_EVENT_BUTTON_PUSH);
                OlympusRmStandIn.Press("RS31", oaButtonID.OA_BUTTONID_FS_LISTEN, oaButtonEvent.OA_EVENT_BUTTON_RELEASE);
            }

            var press = new[] { "ButtonDown Play", "ButtonUp Play", "ButtonPressed Play" };
            Assert.Equal(Enumerable.Repeat(press, 10).SelectMany(p => p), WaitForEvents(30).Where(e => !e.StartsWith("ButtonHeld")));
        }
    }
}
