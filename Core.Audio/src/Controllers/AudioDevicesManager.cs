/*
 * Keeps the process-wide lists of input and output devices and the device chosen for each, all
 * read from HardwareInterfaceFactory.Interface. The cached lists are filled on first read. Reading
 * a Current list asks the hardware again and swaps the cache. It then compares old and new,
 * raising one event per device removed or added and then a single list-changed event. Setting
 * InputDevice or OutputDevice raises a selection-changed event only when the device really
 * differs. All events are static and sent with a null sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Audio.Formats;
using Core.Audio.Hardware;

namespace Core.Audio.Controllers
{
    /// <summary>
    /// The process-wide list and selection of audio devices, from the host's hardware interface
    /// (HardwareInterfaceFactory). InputDevices/OutputDevices are the lists last seen; the
    /// Current lists ask the hardware again and report devices added and removed.
    /// </summary>
    internal static class AudioDevicesManager
    {
        /// <summary>
        /// Guards both cached lists. The Current getters hold it while comparing and raising
        /// events, so those handlers run inside the lock: a handler on the same thread may read the
        /// lists again, while other threads wait for it.
        /// </summary>
        private static readonly object DevicesLock = new object();
        private static IList<IHardwareAudioDevice> _inputDevices;
        private static IList<IHardwareAudioDevice> _outputDevices;
        private static IHardwareAudioDevice _inputDevice;
        private static IHardwareAudioDevice _outputDevice;

        public static event SelectedHardwareDeviceChangedEventHandler InputDeviceChanged;
        public static event SelectedHardwareDeviceChangedEventHandler OutputDeviceChanged;
        public static event EventHandler HardwareInputDeviceListChanged;
        public static event EventHandler HardwareOutputDeviceListChanged;
        public static event HardwareDeviceChangedEventHandler InputHardwareDeviceRemoved;
        public static event HardwareDeviceChangedEventHandler InputHardwareDeviceAdded;
        public static event HardwareDeviceChangedEventHandler OutputHardwareDeviceRemoved;
        public static event HardwareDeviceChangedEventHandler OutputHardwareDeviceAdded;

        public static WaveFormat ExpectedAudioFormat
        {
            get { return HardwareInterfaceFactory.Interface.ExpectedAudioFormat; }
        }

        public static IList<IHardwareAudioDevice> InputDevices
        {
            // Before the first refresh the cache is null, so this falls through to
            // CurrentInputDevices, which fills the cache without raising any device events.
            get { lock (DevicesLock) return _inputDevices ?? CurrentInputDevices; }
        }

        public static IList<IHardwareAudioDevice> OutputDevices
        {
            get { lock (DevicesLock) return _outputDevices ?? CurrrentOutputDevices; }
        }

        public static IList<IHardwareAudioDevice> CurrentInputDevices
        {
            get
            {
                lock (DevicesLock)
                    return Refresh(ref _inputDevices, HardwareInterfaceFactory.Interface.GetInputDevices(),
                        InputHardwareDeviceAdded, InputHardwareDeviceRemoved, HardwareInputDeviceListChanged);
            }
        }

        public static IList<IHardwareAudioDevice> CurrrentOutputDevices
        {
            get
            {
                lock (DevicesLock)
                    return Refresh(ref _outputDevices, HardwareInterfaceFactory.Interface.GetOutputDevices(),
                        OutputHardwareDeviceAdded, OutputHardwareDeviceRemoved, HardwareOutputDeviceListChanged);
            }
        }

        /// <summary>
        /// The selected input device; the first one when none was chosen.
        /// </summary>
        public static IHardwareAudioDevice InputDevice
        {
            // The stored choice is read without the lock; with nothing chosen, the first listed
            // device is returned, or null when the list is empty.
            get { return _inputDevice ?? InputDevices.FirstOrDefault(); }
            set { Select(ref _inputDevice, value, InputDeviceChanged); }
        }

        public static IHardwareAudioDevice OutputDevice
        {
            get { return _outputDevice ?? OutputDevices.FirstOrDefault(); }
            set { Select(ref _outputDevice, value, OutputDeviceChanged); }
        }

        public static bool SystemSupportsInput
        {
            // Reads the cached list, so a device plugged in later is counted only after a Current
            // list has been read.
            get { return InputDevices.Count > 0; }
        }

        public static bool SystemSupportsOutput
        {
            get { return OutputDevices.Count > 0; }
        }

        public static IAudioHardwareIn GetAudioInInterface()
        {
            return HardwareInterfaceFactory.Interface.GetAudioInInterface();
        }

        public static IAudioHardwareOut GetAudioOutInterface()
        {
            return HardwareInterfaceFactory.Interface.GetAudioOutInterface();
        }

        private static IList<IHardwareAudioDevice> Refresh(ref IList<IHardwareAudioDevice> known, IList<IHardwareAudioDevice> current,
            HardwareDeviceChangedEventHandler added, HardwareDeviceChangedEventHandler removed, EventHandler listChanged)
        {
            // With no previous list (the first call), current is stored and nothing is raised.
            // With previous {A, B} and current {B, C}, A is reported removed, then C added, then
            // the list-changed event fires once.
            var previous = known;
            known = current;
            if (previous == null)
                return current;

            // Except uses the devices' own equality, so two listings of the same device must
            // compare equal, or that device shows up as both removed and added.
            var gone = previous.Except(current).ToList();
            var come = current.Except(previous).ToList();
            foreach (var device in gone)
                if (removed != null) removed(null, new HardwareDeviceChangedArgs(device));
            foreach (var device in come)
                if (added != null) added(null, new HardwareDeviceChangedArgs(device));
            // Removals are reported before additions, and the list-changed event fires only when
            // at least one of them happened.
            if ((gone.Count > 0 || come.Count > 0) && listChanged != null)
                listChanged(null, EventArgs.Empty);
            return current;
        }

        private static void Select(ref IHardwareAudioDevice selected, IHardwareAudioDevice device, SelectedHardwareDeviceChangedEventHandler changed)
        {
            var previous = selected;
            // Equals handles null on either side, so choosing null twice, or choosing the same
            // device again, raises nothing.
            if (Equals(previous, device))
                return;
            selected = device;
            if (changed != null)
                changed(null, new SelectedHardwareDeviceChangedArgs(previous, device));
        }
    }
}
