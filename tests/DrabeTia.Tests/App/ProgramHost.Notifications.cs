using System.Linq;
using System.Windows.Forms;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client;

namespace DrabeTia.Tests.App
{
    /// <summary>The reminders the program raises as desktop alerts.</summary>
    public sealed partial class ProgramHost
    {
        /// <summary>
        /// Turns the reminder of the typist's own jobs on, as a desktop alert, lets the program's
        /// reminder run and returns the caption and text of the alert it shows.
        /// </summary>
        public string[] Remind()
        {
            return OnUi(() =>
            {
                var settings = Field<TypistSettings>("clsTypistSettings");
                settings.NotifyReminder = true;
                settings.NotifyMyJobs = true;
                settings.NotifyMyJobsMethod = (int)Notify_Method.A_Desktop_Alert;
                Call("ReminderJobs");
                var alert = Application.OpenForms.OfType<DevExpress.XtraBars.Alerter.AlertForm>().Single();
                return new[] { alert.Text, alert.Controls.OfType<Label>().Single().Text };
            });
        }
    }
}
