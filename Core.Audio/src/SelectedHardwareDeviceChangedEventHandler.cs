/*
 * Signature for handlers told that the selected input or output device changed.
 */
namespace Core.Audio
{
    public delegate void SelectedHardwareDeviceChangedEventHandler(object sender, SelectedHardwareDeviceChangedArgs e);
}
