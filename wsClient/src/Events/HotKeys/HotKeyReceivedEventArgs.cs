/*
 * Event data carrying a hot key binding in a settable Binding property.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System;

    public class HotKeyReceivedEventArgs : EventArgs
    {
        public HotKeyBinding Binding { get; set; }

        public HotKeyReceivedEventArgs(HotKeyBinding binding)
        {
            this.Binding = binding;
        }
    }
}
