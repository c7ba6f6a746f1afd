/*
 * Prism event carrying the binding of each pressed hot key that had a mapped command.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using Microsoft.Practices.Prism.Events;

    public class HotKeyEvent : CompositePresentationEvent<HotKeyBinding>
    {
    }
}
