/*
 * Loads button mappings from a SOAP file in the user's application data folder, or uses a built-in
 * foot-pedal set when none can be read, then listens to the device manager's ButtonDown and
 * ButtonUp events. A press runs every mapping whose button name matches; toggle pairs alternate
 * through the toggledButtons set, and momentary pairs run their complimentary action on release.
 * Run moves onto the main window's thread, then turns the action into audio calls chosen by the
 * current audio state. Cleanup must get the same device manager the constructor subscribed to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using Drabetia.Client.Services.InputDevice;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Libraries.Diagnostics;
using Action = DrabeTia.Client.InputDevice.Action;

namespace DrabeTia.Client
{
    /// <summary>
    /// Turns the device manager's button presses (foot pedals, dictation microphones) into audio
    /// actions on the current job, through the button mappings the Options dialog edits and
    /// saves to %APPDATA%\DrabeTia\DeviceMapping.xml.
    /// </summary>
    public class HardwareEvents
    {
        private readonly TypistCurrentJob currentJob;

        /// <summary>Toggle buttons whose next press runs the complimentary action.</summary>
        private readonly HashSet<string> toggledButtons = new HashSet<string>();

        public HardwareEvents(TypistCurrentJob currentJob, DeviceManager deviceManager, ref bool ignoreHardwareEvents)
        {
            this.currentJob = currentJob;
            HardwareDeviceManager = deviceManager;
            // Mappings are loaded before the handlers are attached, so the first event already
            // finds a set to search.
            ActionMappingSet = LoadMappings();
            deviceManager.ButtonDown += DeviceManager_ButtonDown;
            deviceManager.ButtonUp += DeviceManager_ButtonUp;
        }

        /// <summary>The button mappings in use.</summary>
        public DeviceActionMappingSet ActionMappingSet { get; set; }

        public DeviceManager HardwareDeviceManager { get; private set; }

        /// <summary>
        /// Only detaches from the manager passed in; passing another instance leaves these handlers
        /// attached, and presses keep reaching this object.
        /// </summary>
        public void Cleanup(DeviceManager deviceManager)
        {
            deviceManager.ButtonDown -= DeviceManager_ButtonDown;
            deviceManager.ButtonUp -= DeviceManager_ButtonUp;
        }

        /// <summary>
        /// The saved mappings, or, when none were saved, a foot pedal's: play while Play is held,
        /// wind while Rewind or FastForward is held, Stop stops.
        /// </summary>
        private static DeviceActionMappingSet LoadMappings()
        {
            string file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DrabeTia"), "DeviceMapping.xml");
            if (File.Exists(file))
            {
                try
                {
                    // Simple assembly style binds the saved types by assembly name alone, without
                    // the full version.
                    var soapFormatter = new SoapFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple, TypeFormat = FormatterTypeStyle.XsdString };
                    using (var stream = File.OpenRead(file))
                    {
                        return (DeviceActionMappingSet)soapFormatter.Deserialize(stream);
                    }
                }
                catch (Exception ex)
                {
                    // Any read, parse or cast failure is logged, and control falls through to the
                    // defaults, so construction still completes.
                    Logger.Error("Could not read the device mappings from " + file, ex);
                }
            }
            return new DeviceActionMappingSet
            {
                new DeviceActionMappingPair(Actions.PLAY, Actions.PAUSE, "Play", ButtonBehavior.Momentary),
                new DeviceActionMappingPair(Actions.FASTREWIND, Actions.STOP, "Rewind", ButtonBehavior.Momentary),
                new DeviceActionMappingPair(Actions.FASTFORWARD, Actions.STOP, "FastForward", ButtonBehavior.Momentary),
                new DeviceActionMapping(Actions.STOP, "Stop", ButtonBehavior.Trigger)
            };
        }

        private void DeviceManager_ButtonDown(object sender, DeviceButtonEventArgs e)
        {
            foreach (var mapping in MappingsOf(e.Button))
            {
                var pair = mapping as DeviceActionMappingPair;
                // A Toggle mapping that is not a pair runs its action on every press. For a toggle
                // pair, the first press adds the button and runs Action, the second removes it and
                // runs Complimentary, and the third runs Action again.
                if (mapping.Behavior == ButtonBehavior.Toggle && pair != null)
                {
                    // Alternate presses run the action and its complimentary action.
                    if (toggledButtons.Remove(mapping.Button))
                    {
                        Run(pair.Complimentary);
                    }
                    else
                    {
                        toggledButtons.Add(mapping.Button);
                        Run(mapping.Action);
                    }
                }
                else
                {
                    Run(mapping.Action);
                }
            }
        }

        private void DeviceManager_ButtonUp(object sender, DeviceButtonEventArgs e)
        {
            foreach (var mapping in MappingsOf(e.Button))
            {
                var pair = mapping as DeviceActionMappingPair;
                // Only momentary pairs act on release. With the defaults, holding Play runs PLAY
                // on down and PAUSE on up, and Rewind runs FASTREWIND then STOP; Trigger mappings
                // such as Stop do nothing here.
                if (mapping.Behavior == ButtonBehavior.Momentary && pair != null)
                {
                    Run(pair.Complimentary);
                }
            }
        }

        private IEnumerable<DeviceActionMapping> MappingsOf(IDeviceButton button)
        {
            var mappings = ActionMappingSet;
            // A null button or mapping set gives an empty sequence, so both handlers then do
            // nothing.
            if (button == null || mappings == null) return new DeviceActionMapping[0];
            // Matching is by button name, null entries are skipped, and every match is returned,
            // so one button mapped twice runs both actions.
            return mappings.FindAll(mapping => mapping != null && mapping.Button == button.Name);
        }

        /// <summary>
        /// Runs an action on the current job's audio, on the main window's thread. Nothing is done
        /// while no job is open or while hardware events are to be ignored.
        /// </summary>
        private void Run(Action action)
        {
            if (action == null || currentJob == null) return;
            var mainForm = currentJob.MainForm;
            if (mainForm != null && mainForm.InvokeRequired)
            {
                // Re-queues this call on the UI thread and returns at once; the job and ignore
                // checks below then run on that thread. With no main form, the action runs on the
                // calling thread.
                mainForm.BeginInvoke(new Action<Action>(Run), action);
                return;
            }
            if (!currentJob.IsJobLoaded || currentJob.IgnoreHardwareEvents || (mainForm != null && mainForm.IgnoreHardwareEvents)) return;

            Logger.Debug("Hardware action " + action.Name);
            var state = currentJob.AudioState;
            // These state checks keep repeated presses harmless: PLAY while already playing does
            // nothing, and PAUSE acts only while playing.
            if (action.Equals(Actions.PLAY) || action.Equals(Actions.RESUME))
            {
                if (state != AudioStates.playing) currentJob.AudioMethods(audioFunction.PlayStart);
            }
            else if (action.Equals(Actions.PAUSE))
            {
                if (state == AudioStates.playing) currentJob.AudioMethods(audioFunction.PlayPause);
            }
            else if (action.Equals(Actions.FASTFORWARD))
            {
                currentJob.AudioMethods(audioFunction.Forward);
            }
            else if (action.Equals(Actions.FASTREWIND))
            {
                currentJob.AudioMethods(audioFunction.Rewind);
            }
            else if (action.Equals(Actions.STOP))
            {
                // STOP ends winding with WindStop and pauses playback; in any other state it does
                // nothing.
                if (state == AudioStates.winding) currentJob.AudioMethods(audioFunction.WindStop);
                else if (state == AudioStates.playing) currentJob.AudioMethods(audioFunction.PlayPause);
            }
            // RECORD and NONE: the typist client does not record.
        }
    }
}
