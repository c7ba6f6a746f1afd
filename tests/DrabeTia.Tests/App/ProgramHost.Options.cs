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
