using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client;
using DrabeTia.Client.Events.HotKeys;

namespace DrabeTia.Tests.App
{
    /// <summary>The Options dialog, hot keys, pedal actions and notifications of the running program.</summary>
    public sealed partial class ProgramHost
    {
        /// <summary>
        /// Opens Options from the application menu as the typist does. Once it is shown, reads the
        /// named controls (a check box's Checked, else Text), sets them to the given values
        /// ("name", "value", ...) and clicks the button. Returns the page names, then the values
        /// read ("name=value").
        /// </summary>
        public string[] Options(string button, params string[] controlsAndValues)
        {
            return Options(button, null, controlsAndValues);
        }

        /// <summary>Opens Options and returns the captions its pages show (drawn), then cancels it.</summary>
        public string[] Captions()
        {
            var captions = new List<string>();
            Options("btnCancel", page => captions.AddRange(All(page).OfType<DevExpress.XtraEditors.LabelControl>().Where(Drawn).Select(label => label.Text)));
            return captions.ToArray();
        }

        /// <summary>Opens Options and returns what the page of that name hides (Hidden; it scrolls where it can), then cancels it.</summary>
        public string[] HiddenOnPage(string name, params string[] labelsAndFields)
        {
            var hidden = new List<string>();
            Options("btnCancel", page => hidden.AddRange(page.Name == name ? Hidden((ScrollableControl)page, true, labelsAndFields) : new string[0]));
            return hidden.ToArray();
        }

        /// <summary>
        /// Opens Options and, on the hardware page, gives the mapping of the button of that row
        /// in DeviceActionMappingControl's grid the action named (Actions), as the typist picks it
        /// in the grid's action cell; then clicks OK.
        /// </summary>
        public void Remap(int row, string action)
        {
            Options("btnOK", page =>
            {
                var mappings = page.Controls.Find("deviceActionMappingControl1", true).FirstOrDefault();
                if (mappings == null)
                {
                    return;
                }
                var type = mappings.GetType();
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(type, mappings, "gvDeviceMappings");
                var column = Field<DevExpress.XtraGrid.Columns.GridColumn>(type, mappings, "colAction");
                grid.SetRowCellValue(row, column, typeof(DrabeTia.Client.InputDevice.Actions).GetField(action).GetValue(null));
            });
        }

        private string[] Options(string button, Action<Control> edit, params string[] controlsAndValues)
        {
            // As a typist sees it: the lookup tables the dialog's lists are made from (departments) loaded.
            WaitUntil(() => OnUi(() => Field<System.Data.DataSet>("dsLocalLookupData")?.Tables["DEPT"] != null));
            var read = new List<string>();
            Exception error = null;
            Expect(shown =>
            {
                // The dialog's overlay form may be the last form shown.
                var dialog = Application.OpenForms.OfType<OptionsDialog>().FirstOrDefault(form => form.Visible);
                if (dialog == null)
                {
                    return null;
                }
                return () =>
                {
                    try
                    {
                        // Each page is chosen in the dialog's tree as the typist does.
                        var cards = Field<DrabeTia.Windows.Forms.OptionCardView>(typeof(OptionsDialog), dialog, "optionsCardView1");
                        foreach (var card in cards.OptionViews)
                        {
                            cards.SelectedCard = card;
                            var page = (Control)card.View;
                            read.Add(page.GetType().Name + (page.Parent != null ? string.Empty : " (not shown)"));
                            edit?.Invoke(page);
                            for (var i = 0; i < controlsAndValues.Length; i += 2)
                            {
                                var control = page.Controls.Find(controlsAndValues[i], true).FirstOrDefault();
                                if (control == null)
                                {
                                    continue;
                                }
                                var box = control as CheckBox;
                                var hotKey = control as HotKeyInputControl;
                                read.Add(control.Name + "=" + (box != null ? box.Checked.ToString() : hotKey != null ? hotKey.HotKey.Modifiers + "+" + hotKey.HotKey.Key : control.Text));
                                var value = controlsAndValues[i + 1];
                                if (box != null)
                                {
                                    box.Checked = bool.Parse(value);
                                }
                                else if (hotKey != null)
                                {
                                    // "Alt, Control+P": the modifiers, then the key.
                                    var plus = value.LastIndexOf('+');
                                    hotKey.HotKey = new HotKeyBinding((Keys)Enum.Parse(typeof(Keys), value.Substring(plus + 1)), (KeyModifiers)Enum.Parse(typeof(KeyModifiers), value.Substring(0, plus)));
                                }
                                else if (control is UpDownBase)
                                {
                                    // Typed into its box, then left with Tab.
                                    control.Focus();
                                    control.Controls.OfType<TextBox>().Single().Text = value;
                                    control.Parent.SelectNextControl(control, true, true, true, true);
                                }
                                else
                                {
                                    control.Text = value;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                        button = "btnCancel";
                    }
                    All(dialog).OfType<Button>().First(control => control.Name == button).PerformClick();
                };
            });
            Modal(() => Call("buttonOptions_Click", null, EventArgs.Empty));
            if (error != null)
            {
                throw new InvalidOperationException("the dialog could not be filled in: " + error);
            }
            return read.ToArray();
        }

        /// <summary>
        /// The device manager takes up the device add-ins beside wsClient.exe, as the program does
        /// at its start from its own folder (here the test runner's folder is the start-up path).
        /// </summary>
        public void FindDeviceAddIns()
        {
            OnUi(() =>
            {
                var manager = new DrabeTia.Client.Shared.AddIns.AddInsManager(System.IO.Path.GetDirectoryName(typeof(FormMain).Assembly.Location));
                manager.Initialize();
                var devices = Field<DrabeTia.Client.Windows.InputDevice.DeviceManager>("deviceManager1");
                devices.AddInManager = manager;
                devices.GetType().GetMethod("InitializeHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(devices, null);
            });
        }

        /// <summary>
        /// The device mappings the program's HardwareEvents use from now on (as the Options dialog
        /// hands them over on OK): the Play button to play, as a Toggle (play, then pause on the
        /// next press), and the Rewind button to stop, as a Trigger.
        /// </summary>
        public void MapPlayAsToggle()
        {
            OnUi(() =>
            {
                var hardware = (HardwareEvents)typeof(FormMain).GetProperty("HardwareEventsHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                hardware.ActionMappingSet = new DrabeTia.Client.InputDevice.DeviceActionMappingSet
                {
                    new DrabeTia.Client.InputDevice.DeviceActionMappingPair(DrabeTia.Client.InputDevice.Actions.PLAY, DrabeTia.Client.InputDevice.Actions.PAUSE, "Play", DrabeTia.Client.InputDevice.ButtonBehavior.Toggle),
                    new DrabeTia.Client.InputDevice.DeviceActionMapping(DrabeTia.Client.InputDevice.Actions.STOP, "Rewind", DrabeTia.Client.InputDevice.ButtonBehavior.Trigger),
                };
            });
        }

        /// <summary>The stand-in SpeechMike 1 (attached by SPEECHMIKE_DEVICES) raises this button event.</summary>
        public void SpeechMike(PIA.SpMikeCtrl.spmControlDeviceEvent buttonEvent)
        {
            PIA.SpMikeCtrl.SpeechMikeStandIn.Press(1, buttonEvent);
        }

        /// <summary>The typist presses these keys in the main window.</summary>
        public void PressKeys(Keys keys)
        {
            OnUi(() => form.GetType().GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(keys) }));
        }

        /// <summary>Waits till the open job's audio is in that state (AudioStates).</summary>
        public void WaitForAudio(string state)
        {
            WaitUntil(() => OnUi(() => CurrentJob.AudioState.ToString() == state));
        }

        /// <summary>Runs a call that opens a modal dialog; fails when the dialog is not answered in time.</summary>
        private void Modal(Action act)
        {
            var done = new System.Threading.ManualResetEvent(false);
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    act();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            }) { IsBackground = true };
            thread.Start();
            if (!done.WaitOne(Patience))
            {
                throw new TimeoutException("the dialog was not answered in time");
            }
            if (error != null)
            {
                throw error;
            }
        }
    }
}
