using PIA.SpMikeCtrl;

namespace DrabeTia.Client.InputDevice.Philips
{
    public partial class DeviceHandler
    {
        // The control's button, connect and disconnect events go to the handlers of the other half.
        private void RegisterNativeEvents()
        {
            speechMikeDevice.SPMEventButton += speechMikeDevice_SPMEventButton;
            speechMikeDevice.SPMEventDeviceConnected += OnPhilipsDeviceConnected;
            speechMikeDevice.SPMEventDeviceDisconnected += speechMikeDevice_SPMEventDeviceDisconnected;
        }
    }
}
