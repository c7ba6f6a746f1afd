/*
 * Defines the vocabulary for global hot keys. HotKeyOwner reports who holds a key combination, and
 * HotKeyValidity grades a configured binding. KeyModifiers gives the modifier keys as combinable
 * bit flags, and IHotKeyBinder is the disposable contract that registers, unregisters and queries
 * HotKeyBinding objects. KeyModifiers is marked Flags with one distinct bit per key, so a binding
 * that needs Ctrl and Shift carries Control | Shift, which is 0x0006, and None (0) means no
 * modifier. Because IHotKeyBinder extends IDisposable, whoever creates a binder is responsible for
 * disposing it.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    /// <summary>
    /// Simple enum that indicates which application currently owns a hot key combination.
    /// </summary>
    public enum HotKeyOwner
    {
        /// <summary>
        /// Indicates that the combo does not appear to be valid by the Windows instance.
        /// </summary>
        None = 0,                        
        /// <summary>
        /// Indicates that we own the hot key combo.
        /// </summary>
        ThisApplication = 1,             
        /// <summary>
        /// Indicates that another process owns the hot key in Windows.
        /// </summary>
        AnotherApplication = 2           
    }

    /// <summary>
    /// Grades a configured binding; each member has an explicit value, so reordering the members
    /// does not change their numbers. Invalid is 0, which makes it the default of an unset field,
    /// just as None is for HotKeyOwner. The numbers do not rank the states: Valid (1) sits between
    /// Invalid (0) and RegisteredInAnotherApplication (2), and InvalidCombination (3) comes after
    /// both registered states are named. Code should therefore compare against named members rather
    /// than numeric ranges.
    /// </summary>
    public enum HotKeyValidity
    {
        /// <summary>
        /// Indicates that the combination is flagged as invalid for some reason.
        /// verify all the configuration has been configured, the binding has a command configured and
        /// the keys selected have a valid combination such as a key and an modifier.
        /// </summary>
        Invalid = 0,                            
        /// <summary>
        /// Indicates that the combination is valid for this computer.
        /// </summary>
        Valid = 1,                              
        /// <summary>
        /// Indicates that the combination is in use by another application to this instance 
        /// of the application.
        /// </summary>
        RegisteredInAnotherApplication = 2,     
        /// <summary>
        /// Indicates that the combination is a none valid combination such as missing a key or 
        /// missing a modifier.
        /// </summary>
        InvalidCombination = 3,                 
        /// <summary>
        /// Indicates that the hot key is already registered.
        /// </summary>
        RegisteredInThisApplication = 4,        
    }

    /// <summary>
    /// Provides an interface to a class that can bind hot keys.
    /// </summary>
    public interface IHotKeyBinder : System.IDisposable
    {
        /// <summary>
        /// Attempts to register the hot key with the system.
        /// </summary>
        /// <param name="binding">The binding to register.</param>
        /// <returns>-1 if there was an error or couldn't bind else the id requested</returns>
        int RegisterHotKey(HotKeyBinding binding);
        
        /// <summary>
        /// Unregisters the binding checking for validity etc.
        /// </summary>
        /// <param name="binding">The binding to unregister.</param>
        void UnregisterHotKey(HotKeyBinding binding);
        
        /// <summary>
        /// Returns a value indicating if the binding is already registered in this application.
        /// <seealso cref="GetHotKeyOwner"/> to determine if another application is using the key.
        /// </summary>
        /// <param name="binding">The binding to check.</param>
        /// <returns>True if the binding is registered already else false.</returns>
        bool IsHotKeyRegistered(HotKeyBinding binding);
        
        /// <summary>
        /// Determines the owner of a hot key combination.
        /// </summary>
        /// <param name="binding">The binding to use in calculating the owner.</param>
        /// <returns>A <see cref="HotKeyOwner"/> enum indicating which process owns the hot key combination.</returns>
        HotKeyOwner GetHotKeyOwner(HotKeyBinding binding);
    }

    /// <summary>
    /// Provides all the internal keys and their modifiers
    /// </summary>
    [System.Flags]
    public enum KeyModifiers : uint
    {
        /// <summary>
        /// Indicates no modifiers.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates <c>Alt</c> key must be used.
        /// </summary>
        Alt = 0x0001,
        /// <summary>
        /// Indicates <c>Ctrl</c> key must be used.
        /// </summary>
        Control = 0x0002,
        /// <summary>
        /// Indicates <c>Shift</c> key must be used.
        /// </summary>
        Shift = 0x0004,
        /// <summary>
        /// Indicates <c>Windows/Command</c> key must be used.
        /// </summary>
        Win = 0x0008
    }
}
