/*
 * A component linking hot keys to commands. It owns a message pump window and a HotKeyBinder on
 * that window's handle, and AddMapping both registers the key with the system and records the
 * command. Initialize must run before presses are handled: it subscribes to the window's
 * HotKeyPressed event, initializes the window and fetches HotKeyEvent. On each press, unless
 * Disabled, the mapped command runs if CanExecute allows, and the press is then published. The
 * remaining IHotKeyBinder members delegate to the binder.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Microsoft.Practices.Prism.Events;

    using Drabetia.Dictation.Core.Commands;
    using DrabeTia.Libraries.Diagnostics;

    public class HotKeyCommands : Component, IHotKeyBinder
    {
        private readonly IEventAggregator eventAggregator;
        private HotKeyEvent hotKeyEvent;

        /// <summary>
        /// Keyed by binding equality; keys registered only through RegisterHotKey have no entry
        /// here.
        /// </summary>
        internal readonly IDictionary<HotKeyBinding, ICommand> CommandBindings;
        private readonly MessagePumpWindow messagePumpWindow;
        private readonly HotKeyBinder hotKeyBinder;

        public HotKeyCommands(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.CommandBindings = new Dictionary<HotKeyBinding, ICommand>();
            this.messagePumpWindow = new MessagePumpWindow();
            this.hotKeyBinder = new HotKeyBinder(this.messagePumpWindow);
        }

        /// <summary>
        /// Creates a private aggregator, so HotKeyEvent is published only on that instance.
        /// </summary>
        public HotKeyCommands() : this(new EventAggregator())
        {
        }

        public bool Disabled { get; set; }

        public void Initialize()
        {
            this.messagePumpWindow.HotKeyPressed += (sender, args) => this.OnHotKeyPressed(args.Binding);
            this.messagePumpWindow.Initialize();
            // Fetched last; OnHotKeyPressed throws until this has been set.
            this.hotKeyEvent = this.eventAggregator.GetEvent<HotKeyEvent>();
        }

        internal void OnHotKeyPressed(HotKeyBinding hotKey)
        {
            if (this.hotKeyEvent == null) throw new InvalidOperationException("The hot key event has not been fetched from the event aggregator. Was Initialize() not called?");
            //If we're disabled, then just ignore this call.
            if (this.Disabled) return;

            // Presses on keys without a command are dropped without publishing anything.
            if (!this.CommandBindings.ContainsKey(hotKey)) return;

            ICommand command;
            if (!this.CommandBindings.TryGetValue(hotKey, out command))
            {
                Logger.Warning("Hot Key binding of {0} was removed right when we were about to fire the command.", hotKey);
                return;
            }

            if (command.CanExecute())
                command.Execute();
            // Published even when CanExecute returned false, as long as a command is mapped.
            this.hotKeyEvent.Publish(hotKey);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The binder goes first because unregistering its keys uses the window's handle.
                this.hotKeyBinder?.Dispose();
                this.messagePumpWindow?.Dispose();
            }
            base.Dispose(disposing);
        }

        public void AddMapping(HotKeyBinding hotKeyBinding, ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            // Registering first means a key held by another program throws before any command is
            // stored. A key already bound here keeps its identifier and gets its command replaced.
            this.hotKeyBinder.RegisterHotKey(hotKeyBinding);
            this.CommandBindings[hotKeyBinding] = command;
        }

        public int RegisterHotKey(HotKeyBinding binding)
        {
            return this.hotKeyBinder.RegisterHotKey(binding);
        }

        public void UnregisterHotKey(HotKeyBinding binding)
        {
            this.hotKeyBinder.UnregisterHotKey(binding);
        }

        public bool IsHotKeyRegistered(HotKeyBinding binding)
        {
            return this.hotKeyBinder.IsHotKeyRegistered(binding);
        }

        public void AddMappings(HotKeyBindings bindings)
        {
            // Stops at the first failing mapping; mappings added before it stay in place.
            foreach (var pair in bindings)
                this.AddMapping(pair.Key, pair.Value);
        }

        public void ClearMappings()
        {
            // Removes only the command map. The system registrations stay in the binder, and
            // presses on them are now dropped.
            this.CommandBindings.Clear();
        }

        public HotKeyOwner GetHotKeyOwner(HotKeyBinding binding)
        {
            return this.hotKeyBinder.GetHotKeyOwner(binding);
        }
    }
}
