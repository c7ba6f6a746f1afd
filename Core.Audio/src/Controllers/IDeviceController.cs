/*
 * Contract for choosing audio hardware: the available input and output device lists, the selected
 * device in each direction, whether the system supports input or output at all, and events for
 * list changes, device arrival or removal, and selection changes. Selection changes use
 * SelectedHardwareDeviceChangedEventHandler, while additions and removals use
 * HardwareDeviceChangedEventHandler.
 */
using System;
using System.Collections.Generic;
using Core.Audio.Hardware;

namespace Core.Audio.Controllers
{
    public interface IDeviceController
    {
        event SelectedHardwareDeviceChangedEventHandler InputDeviceChanged;
        event SelectedHardwareDeviceChangedEventHandler OutputDeviceChanged;

        event EventHandler HardwareInputDeviceListChanged;
        event EventHandler HardwareOutputDeviceListChanged;

        event HardwareDeviceChangedEventHandler InputHardwareDeviceRemoved;
        event HardwareDeviceChangedEventHandler InputHardwareDeviceAdded;
        event HardwareDeviceChangedEventHandler OutputHardwareDeviceRemoved;
        event HardwareDeviceChangedEventHandler OutputHardwareDeviceAdded;

        bool SystemSupportsInput { get; }
        bool SystemSupportsOutput { get; }

        IHardwareAudioDevice InputDevice { get; set; }
        IHardwareAudioDevice OutputDevice { get; set; }

        IList<IHardwareAudioDevice> InputDevices { get; }
        IList<IHardwareAudioDevice> CurrentInputDevices { get; }
        IList<IHardwareAudioDevice> CurrentOutputDevices { get; }
        IList<IHardwareAudioDevice> OutputDevices { get; }

    }
}
