using System;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using DrabeTia.Tests.Settings;
using wsiEvents;

namespace DrabeTia.Tests.App
{
    /// <summary>The program's update check, remote control, chat and error dialog, as the extras tests drive them.</summary>
    public sealed partial class ProgramHost
    {
        /// <summary>In the test's domain: the button StartAnsweringUpdate answers the update view with.</summary>
        private static string updateAnswer;

        /// <summary>In the program's domain: the same button, and what the view showed.</summary>
        private string updateButton;

        /// <summary>
        /// Starts the program as Start does; the update view the start shows after logon is answered
        /// with that button (yesButton or noButton) and what it showed is kept in UpdateOffered.
        /// </summary>
        public static ProgramHost StartAnsweringUpdate(string button)
        {
            updateAnswer = button;
            try
            {
                return Start();
            }
            finally
            {
                updateAnswer = null;
            }
        }

        /// <summary>The update view's versions, update type and the message it showed (drawn), or null.</summary>
        public string UpdateOffered { get; private set; }

        private void AnswerUpdate(string button)
        {
            updateButton = button;
        }

        private void AddUpdateAnswer()
        {
            if (updateButton == null)
            {
                return;
            }
            var answer = DialogDriver.Fill<UpdateAvailableView>(updateButton);
            driver.Add(form =>
            {
                var click = answer(form);
                if (click == null)
                {
                    return null;
                }
                return () =>
                {
                    var model = ((UpdateAvailableView)form).Model;
                    var shown = new[] { "optionalUpdateMessage", "mandatoryUpdateMessage" }.Select(name => form.Controls.Find(name, true).Single()).Where(label => label.Visible && Drawn(label)).Select(label => label.Name);
                    UpdateOffered = string.Join(" ", new object[] { model.LocalVersion, model.ServerVersion, model.UpdateType }.Concat(shown));
                    click();
                };
            });
        }
    
        /// <summary>
        /// A request to the program through the integration events object it registered, as
        /// another program sends it (COM delivers it on the program's thread); the answer text.
        /// </summary>
        public string Remote(int command, string request = "")
        {
            return OnUi(() =>
            {
                var info = new clsObject { strInfo = request };
                clsEvents.Running.GetData(command, ref info);
                return info.strInfo;
            });
        }

        /// <summary>Waits till the program answers the request so (or, unless same, otherwise).</summary>
        public void WaitForRemote(int command, string answer, bool same = true)
        {
            WaitUntil(() => (Remote(command) == answer) == same);
        }

        /// <summary>
        /// Fails with that message in the main window's painting, as a handler of the program's
        /// does that throws; returns the error dialog's message once its OK is clicked.
        /// </summary>
        public string FailOnUi(string message)
        {
            string shown = null;
            var ok = DialogDriver.Fill<ExceptionHandlerForm>("btnOK");
            Expect(dialog =>
            {
                var click = ok(dialog);
                return click == null ? null : (Action)(() =>
                {
                    var text = dialog.Controls.Find("lblExceptionMessage", true).Single().Text;
                    click();
                    shown = text;
                });
            });
            OnUi(() =>
            {
                PaintEventHandler fail = null;
                fail = (sender, e) =>
                {
                    form.Paint -= fail;
                    throw new InvalidOperationException(message);
                };
                form.Paint += fail;
                form.Invalidate();
            });
            // Returns once the dialog has closed (its modal loop ended).
            WaitUntil(() => OnUi(() => shown != null && !Application.OpenForms.OfType<ExceptionHandlerForm>().Any(dialog => dialog.Visible)));
            return shown;
        }
    }
}
