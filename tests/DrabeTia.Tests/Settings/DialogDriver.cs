using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DrabeTia.Tests.Settings
{
    /// <summary>
    /// Plays the user for the dialogs the code under test opens on the test's thread: each time a
    /// dialog comes up, the next step fills it in and clicks a button. The message boxes' texts
    /// are kept in order.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Queue<Func<Form, Action>> steps = new Queue<Func<Form, Action>>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public DialogDriver()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>The next dialogs' answers, in the order the dialogs come up.</summary>
        public void Add(params Func<Form, Action>[] answers)
        {
            foreach (var answer in answers)
            {
                steps.Enqueue(answer);
            }
        }

        public List<string> Messages { get; } = new List<string>();

        /// <summary>Steps not taken yet.</summary>
        public int Remaining
        {
            get { return steps.Count; }
        }

        public List<Form> Dialogs { get; } = new List<Form>();

        private void Tick(object sender, EventArgs e)
        {
            answered.RemoveWhere(form => !form.Visible);
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && !answered.Contains(form));
            if (dialog == null || steps.Count == 0)
            {
                return;
            }
            var action = steps.Peek()(dialog);
            if (action == null)
            {
                return;
            }
            steps.Dequeue();
            answered.Add(dialog);
            Dialogs.Add(dialog);
            // Clicked from the message loop, so a dialog the click opens runs its own loop; a
            // dialog that stays open after the click is answered by the next step.
            dialog.BeginInvoke((Action)(() =>
            {
                action();
                answered.Remove(dialog);
            }));
        }

        /// <summary>A message box: keeps its text and clicks the button.</summary>
        public Func<Form, Action> Answer(string button)
        {
            return form =>
            {
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null)
                {
                    return null;
                }
                return () =>
                {
                    Messages.Add((string)text.GetValue(form));
                    Click(form, button);
                };
            };
        }

        /// <summary>A dialog of type T: sets the named fields and clicks the button.</summary>
        public static Func<Form, Action> Fill<T>(string button, params string[] fieldsAndValues) where T : Form
        {
            return form =>
            {
                if (!(form is T))
                {
                    return null;
                }
                return () =>
                {
                    for (var i = 0; i < fieldsAndValues.Length; i += 2)
                    {
                        form.Controls.Find(fieldsAndValues[i], true).Single().Text = fieldsAndValues[i + 1];
                    }
                    Click(form, button);
                };
            };
        }

        private static void Click(Form form, string button)
        {
            var buttons = All(form).OfType<ButtonBase>().Where(control => control.Name == button || control.Text.Replace("&", string.Empty) == button).ToList();
            ((Button)buttons.First()).PerformClick();
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
