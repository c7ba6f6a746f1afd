/*
 * Registers key combinations as system-wide hot keys on the message pump window's handle and keeps
 * an identifier-to-binding dictionary of what it holds. RegisterHotKey returns the existing
 * identifier for an equal binding. Otherwise it picks a new identifier, calls user32 and records
 * the binding only on success; failure code 1409 becomes HotKeyAlreadyRegisteredException. When
 * the user32 entry points can't be loaded, registering and unregistering count as successful, so
 * bindings are kept locally. IsHotKeyRegistered and GetHotKeyOwner probe with a trial register and
 * unregister, and Dispose unregisters every binding.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    public class HotKeyBinder : IHotKeyBinder, IDisposable
    {
        private readonly MessagePumpWindow messagePumpWindow;
        /// <summary>
        /// Keyed by the identifier passed to the system. RegisterHotKey and the removal step of
        /// UnregisterHotKey lock on this dictionary.
        /// </summary>
        private readonly IDictionary<int, HotKeyBinding> bindings;
        /// <summary>
        /// Win32 last-error value checked after a failed RegisterHotKey; a match is turned into
        /// HotKeyAlreadyRegisteredException.
        /// </summary>
        private const int hotKeyAlreadyRegisteredErrorCode = 1409;
        /// <summary>
        /// Win32 last-error value checked after a failed UnregisterHotKey; a match is ignored, so
        /// the dictionary entry is still removed.
        /// </summary>
        private const int hotKeyNotRegisteredErrorCode = 1419;

        /// <summary>
        /// SetLastError = true is what lets Marshal.GetLastWin32Error report the error from these
        /// calls.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr windowHandle, int id, uint keyModifiers, uint virtualKey);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr windowHandle, int id);

        public HotKeyBinder(MessagePumpWindow messagePumpWindow)
        {
            this.bindings = new Dictionary<int, HotKeyBinding>();
            this.messagePumpWindow = messagePumpWindow;
        }
        public int RegisterHotKey(HotKeyBinding binding)
        {
            lock (this.bindings)
            {
                if (this.IsHotKeyAlreadyBound(binding))
                    return this.GetBindingIdentifier(binding);
                // One above the largest identifier in use, starting at 1. With keys {1, 2, 5} the
                // next is 6, so a freed identifier is reused only if it was the highest.
                var identifier = this.bindings.Count == 0 ? 1 : this.bindings.Keys.Max() + 1;
                if (!RegisterSystemHotKey(identifier, binding))
                {
                    // Retrieves the 32-bit value the calling thread’s last-error code.
                    var error = Marshal.GetLastWin32Error();
                    if (error == hotKeyAlreadyRegisteredErrorCode)
                        throw new HotKeyAlreadyRegisteredException();
                    throw new System.InvalidOperationException("Couldn’t register the hot key. Error code: " + error);
                }
                // Stored only after the system accepted it (or the API is absent), so the
                // dictionary never holds a binding the registration rejected.
                this.bindings[identifier] = binding;
                return identifier;
            }
        }

        /// <summary>
        /// Where the system has no global hot keys (no RegisterHotKey in user32), the binding is
        /// kept in this application only: its key then reaches the commands through the main
        /// window's own key handling while the program has the focus.
        /// </summary>
        private bool RegisterSystemHotKey(int identifier, HotKeyBinding binding)
        {
            try
            {
                // The enum values are cast straight to the native modifier and virtual-key
                // arguments, so KeyModifiers and Keys values are passed unchanged.
                return RegisterHotKey(this.messagePumpWindow.Handle, identifier, (uint)binding.Modifiers, (uint)binding.Key);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("The hot key " + binding + " is not registered with the system; it works while the program has the focus", ex);
                // Returning true makes RegisterHotKey record the binding as if the system had
                // accepted it.
                return true;
            }
        }

        private bool UnregisterSystemHotKey(int identifier)
        {
            try
            {
                return UnregisterHotKey(this.messagePumpWindow.Handle, identifier);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                // Returning true lets UnregisterHotKey go on to remove the dictionary entry.
                return true;
            }
        }

        private int GetBindingIdentifier(HotKeyBinding binding)
        {
            // Single throws unless exactly one equal binding exists. RegisterHotKey calls this
            // only after IsHotKeyAlreadyBound, and its reuse of identifiers keeps equal bindings
            // from being stored twice.
            return this.bindings.Single(pair => pair.Value.Equals(binding)).Key;
        }

        private bool IsHotKeyAlreadyBound(HotKeyBinding binding)
        {
            // HotKeyBinding is a struct, so Equals compares its Key and Modifiers values.
            var pair = this.bindings.SingleOrDefault(kvp => kvp.Value.Equals(binding));
            return pair.Value.Equals(binding);
        }
        public void UnregisterHotKey(HotKeyBinding binding)
        {
            // If the binding isn't stored, the default pair gives identifier 0. RegisterHotKey
            // never assigns 0 because it starts at 1, so the dictionary checks below return
            // without removing anything.
            var boundPair = this.bindings.SingleOrDefault(kvp => kvp.Value.Equals(binding));
            var bindingId = boundPair.Key;
            // The system registration is released first. Any failure other than not-registered
            // throws and leaves the binding in the dictionary.
            if (!UnregisterSystemHotKey(bindingId))
            {
                var error = Marshal.GetLastWin32Error();
                if (error != hotKeyNotRegisteredErrorCode)
                    throw new System.InvalidOperationException(string.Format("Couldn't unregister the hotkey {0} with id {1}! Error code: {2}", binding, bindingId, error));
            }
            if (!this.bindings.ContainsKey(bindingId))
                return;
            lock (this.bindings)
            {
                // Rechecked under the lock because another thread may have removed the entry after
                // the unlocked check.
                if (!this.bindings.ContainsKey(bindingId))
                    return;
                this.bindings.Remove(bindingId);
            }
        }

        /// <summary>
        /// A binding held here counts as registered. Otherwise, a trial registration that succeeds
        /// is undone and reports false, while error 1409 reports true. Other errors propagate as
        /// InvalidOperationException.
        /// </summary>
        public bool IsHotKeyRegistered(HotKeyBinding binding)
        {
            try
            {
                if (this.IsHotKeyAlreadyBound(binding)) return true;
                this.RegisterHotKey(binding);
                this.UnregisterHotKey(binding);
                return false;
            }
            catch (HotKeyAlreadyRegisteredException)
            {
                return true;
            }
        }

        public void Dispose()
        {
            this.Dispose(disposing: true);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            // ToList copies the pairs first because UnregisterHotKey removes entries from the
            // dictionary being walked.
            this.bindings.ToList().ForEach(
              pair => this.UnregisterHotKey(pair.Value));
        }

        public HotKeyOwner GetHotKeyOwner(HotKeyBinding binding)
        {
            //If its already bound to this same app, say so regardless.
            if (this.IsHotKeyAlreadyBound(binding))
            {
                return HotKeyOwner.ThisApplication;
            }

            //If its not already bound to this app, then check to see if its registered as something else.
            if (this.IsHotKeyRegistered(binding))
            {
                return HotKeyOwner.AnotherApplication;
            }

            return HotKeyOwner.None;
        }
    }
}
