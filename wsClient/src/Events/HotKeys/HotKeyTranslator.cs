/*
 * Turns a binding into the text the input control displays, using HotKeyBinding.ToString.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    internal class HotKeyTranslator
    {
        public string Translate(HotKeyBinding hotKey)
        {
            return hotKey.ToString();
        }
    }
}
