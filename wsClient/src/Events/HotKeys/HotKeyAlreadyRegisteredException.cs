/*
 * Thrown by the binder when the system reports a key combination as already registered.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System;

    internal class HotKeyAlreadyRegisteredException : Exception
    {
    }
}
