/*
 * Signature for handlers told that a hardware audio device was added or removed.
 */
namespace Core.Audio
{
    public delegate void HardwareDeviceChangedEventHandler(object sender, HardwareDeviceChangedArgs e);
}
