using System;
using System.Collections.Generic;

namespace DrabeTia.Client.InputDevice
{
    /// <summary>
    /// How a device button works: Trigger runs its action on each press, Toggle runs the action
    /// and the complimentary action on alternate presses, Momentary runs the action on press and
    /// the complimentary action on release.
    /// </summary>
    public enum ButtonBehavior
    {
        Trigger,
        Toggle,
        Momentary
    }

    /// <summary>
    /// A device button (by name, e.g. "Play") mapped to an action. Trigger mappings.
    /// </summary>
    [Serializable]
    public class DeviceActionMapping
    {
        public DeviceActionMapping()
        {
        }

        public DeviceActionMapping(Action action, string button, ButtonBehavior behavior)
        {
            Action = action;
            Button = button;
            Behavior = behavior;
        }

        /// <summary>Copies a mapping as a Trigger mapping; a null mapping gives an empty one.</summary>
        public DeviceActionMapping(DeviceActionMapping mapping)
        {
            if (mapping == null) return;
            Action = mapping.Action;
            Button = mapping.Button;
        }

        public Action Action { get; set; }

        public string Button { get; set; }

        public ButtonBehavior Behavior { get; set; }
    }

    /// <summary>
    /// A Toggle or Momentary mapping: an action and the complimentary action that undoes it.
    /// </summary>
    [Serializable]
    public class DeviceActionMappingPair : DeviceActionMapping
    {
        public DeviceActionMappingPair()
        {
            Behavior = ButtonBehavior.Momentary;
        }

        public DeviceActionMappingPair(Action action, Action complimentary, string button, ButtonBehavior behavior)
            : base(action, button, behavior)
        {
            Complimentary = complimentary;
        }

        /// <summary>Turns a mapping into a pair; the complimentary action is the action's own.</summary>
        public DeviceActionMappingPair(DeviceActionMapping mapping)
            : base(mapping)
        {
            Behavior = ButtonBehavior.Momentary;
            var pair = mapping as DeviceActionMappingPair;
            if (pair != null)
            {
                Behavior = pair.Behavior;
                Complimentary = pair.Complimentary;
            }
            else if (Action != null)
            {
                Complimentary = Action.ComplimentaryAction;
            }
        }

        public Action Complimentary { get; set; }
    }

    /// <summary>
    /// The mappings of all buttons, as saved to DeviceMapping.xml.
    /// </summary>
    [Serializable]
    public class DeviceActionMappingSet : List<DeviceActionMapping>
    {
        public DeviceActionMappingSet()
        {
        }

        public DeviceActionMappingSet(IEnumerable<DeviceActionMapping> mappings)
            : base(mappings)
        {
        }
    }
}
