using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Commands.Playbar;
using DrabeTia.Client.Events.HotKeys;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the global hot keys: a hot key box for each of the
    /// application's commands, checked by HotKeyValidationRule against the others and the keys
    /// taken; OK binds them on the dialog's HotKeyBinder and keeps them in HotKeys.xml of the
    /// typist's working folder, where the program reads them at its start.
    /// </summary>
    public class HotKeySettings : XtraOptionsPane
    {
        private TypistSettings typistSettings;
        private readonly Dictionary<AppCommand, HotKeyInputControl> inputs = new Dictionary<AppCommand, HotKeyInputControl>();
        private readonly DXValidationProvider validationProvider;

        public HotKeySettings(IContainer container)
        {
            container?.Add(this);
            validationProvider = new DXValidationProvider(container) { ValidationMode = ValidationMode.Auto };
            foreach (var command in ApplicationCommands.Commands.Keys)
            {
                var name = command.ToString();
                var caption = LangStrings.ResourceManager.GetString("Playbar" + name) ?? LangStrings.ResourceManager.GetString("Playbar" + name.Replace("Goto", "").Replace("Job", "")) ?? name;
                inputs[command] = AddSetting(caption, new HotKeyInputControl { Name = "hotKey" + name });
            }
            foreach (var input in inputs.Values)
            {
                validationProvider.SetValidationRule(input, new HotKeyValidationRule(inputs.Values.ToArray()));
            }
        }

        /// <summary>The commands bound on the dialog's HotKeyBinder (FormMain's HotKeyCommands).</summary>
        private HotKeyCommands HotKeyCommands
        {
            get { return Container?.Components["HotKeyBinder"] as HotKeyCommands; }
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog)
        {
            this.typistSettings = typistSettings;
            if (HotKeyCommands != null)
            {
                foreach (var binding in HotKeyCommands.CommandBindings)
                {
                    var command = ApplicationCommands.Commands.FirstOrDefault(pair => pair.Value.GetType() == binding.Value.GetType());
                    if (command.Value != null) inputs[command.Key].HotKey = binding.Key;
                }
            }
            IsDirty = false;
            Changed += (sender, e) => dialog.EnableApplyButton(true);
            return true;
        }

        /// <summary>Refuses (false) while a hot key box holds a key its validation rule refuses.</summary>
        public bool SaveSettings()
        {
            if (!validationProvider.Validate()) return false;
            try
            {
                var bindings = new HotKeyBindings();
                foreach (var pair in inputs.Where(pair => !pair.Value.HotKey.Equals(HotKeyBinding.None)))
                {
                    bindings[pair.Value.HotKey] = ApplicationCommands.Commands[pair.Key];
                }
                var hotKeyCommands = HotKeyCommands;
                foreach (var old in hotKeyCommands.CommandBindings.Keys.Where(key => !bindings.ContainsKey(key)).ToList())
                {
                    hotKeyCommands.UnregisterHotKey(old);
                }
                hotKeyCommands.ClearMappings();
                hotKeyCommands.AddMappings(bindings);
                File.WriteAllText(Path.Combine(typistSettings.UserWorkingDirectory, "HotKeys.xml"), new HotKeyBindingsSerializer<HotKeyBindings>().Serialize(bindings));
                IsDirty = false;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Couldn't save the hot key settings", ex);
                return false;
            }
        }
    }
}
