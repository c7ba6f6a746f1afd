/*
 * Builds an options page with a check box and a method list for each of six kinds of new job, plus
 * the general switch, the reminder settings and the sender address, and moves their values between
 * these controls and a TypistSettings object. InitializeControlValues must run first: it stores
 * the settings object that SaveSettings later writes back to, fills the controls and only then
 * wires the page's Changed event to the dialog's Apply button. A kind's index is shared by the
 * label list, both control arrays and the property order in load and save, so the six must stay in
 * the same order everywhere.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Resources;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the new-job notifications: which kinds of new jobs the typist
    /// is told of and how (Notify_Method: a desktop alert, an e-mail or both), the reminders and the
    /// address the e-mails come from.
    /// </summary>
    public class NotificationSettings : XtraOptionsPane
    {
        private TypistSettings typistSettings;
        private readonly CheckEdit checkNewWork;
        private readonly CheckEdit[] checkKinds = new CheckEdit[6];
        private readonly ComboBoxEdit[] cboMethods = new ComboBoxEdit[6];
        private readonly CheckEdit checkReminder;
        private readonly SpinEdit spinReminderInterval;
        private readonly SpinEdit spinReminderCount;
        private readonly TextEdit txtEmailFrom;

        public NotificationSettings()
        {
            AutoScroll = true;
            checkNewWork = AddSetting(LangStrings.Notification, new CheckEdit { Name = "checkNewWork" });
            // Entry i names checkKinds[i] and cboMethods[i]; for each kind, the check box and the
            // method list are added under the same label.
            string[] kinds = { "My jobs", "My priority jobs", "My overdue jobs", "Other jobs", "Other priority jobs", "Other overdue jobs" };
            for (int i = 0; i < kinds.Length; i++)
            {
                checkKinds[i] = AddSetting(kinds[i], new CheckEdit { Name = "checkNotify" + i });
                cboMethods[i] = AddSetting(kinds[i], new ComboBoxEdit { Name = "cboNotifyMethod" + i });
                // With the text editor disabled, the user can only pick one of the enum names, and
                // Method parses that name back.
                cboMethods[i].Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                cboMethods[i].Properties.Items.AddRange(Enum.GetNames(typeof(Notify_Method)));
            }
            checkReminder = AddSetting(LangStrings.Reminder, new CheckEdit { Name = "checkReminder" });
            spinReminderInterval = AddSetting(LangStrings.Reminder + " (minutes)", new SpinEdit { Name = "spinReminderInterval" });
            spinReminderCount = AddSetting(LangStrings.Reminder + " (count)", new SpinEdit { Name = "spinReminderCount" });
            txtEmailFrom = AddSetting("E-mail from", new TextEdit { Name = "txtEmailFrom" });
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog, Dictionary<int, string> departments, Dictionary<int, string> authors)
        {
            this.typistSettings = typistSettings;
            checkNewWork.Checked = typistSettings.NewWorkNotification;
            bool[] notify = { typistSettings.NotifyMyJobs, typistSettings.NotifyMyPriorityJobs, typistSettings.NotifyMyOverdueJobs, typistSettings.NotifyOtherJobs, typistSettings.NotifyOtherPriorityJobs, typistSettings.NotifyOtherOverdueJobs };
            int[] methods = { typistSettings.NotifyMyJobsMethod, typistSettings.NotifyMyPriorityJobsMethod, typistSettings.NotifyMyOverdueJobsMethod, typistSettings.NotifyOtherJobsMethod, typistSettings.NotifyOtherPriorityJobsMethod, typistSettings.NotifyOtherOverdueJobsMethod };
            for (int i = 0; i < notify.Length; i++)
            {
                checkKinds[i].Checked = notify[i];
                // ToString gives the member name, or the digits when no member has that value;
                // Method's Enum.TryParse accepts either form.
                cboMethods[i].Text = ((Notify_Method)methods[i]).ToString();
            }
            checkReminder.Checked = typistSettings.NotifyReminder;
            // The reminder interval and count are stored as text and pass through
            // Utility.GetSafeInt before they reach the spin editors.
            spinReminderInterval.Value = Utility.GetSafeInt(typistSettings.NotifyReminderInterval);
            spinReminderCount.Value = Utility.GetSafeInt(typistSettings.NotifyReminderCount);
            txtEmailFrom.Text = typistSettings.EmailFrom;
            // Cleared after the controls are filled, so the values just loaded count as unchanged;
            // the Apply handler is attached only after this, so filling the controls never enables
            // Apply through it.
            IsDirty = false;
            Changed += (sender, e) => dialog.EnableApplyButton(true);
            return true;
        }

        public bool SaveSettings()
        {
            // Needs the settings object stored by InitializeControlValues; without that call
            // typistSettings is null and this first assignment throws.
            typistSettings.NewWorkNotification = checkNewWork.Checked;
            typistSettings.NotifyMyJobs = checkKinds[0].Checked;
            typistSettings.NotifyMyPriorityJobs = checkKinds[1].Checked;
            typistSettings.NotifyMyOverdueJobs = checkKinds[2].Checked;
            typistSettings.NotifyOtherJobs = checkKinds[3].Checked;
            typistSettings.NotifyOtherPriorityJobs = checkKinds[4].Checked;
            typistSettings.NotifyOtherOverdueJobs = checkKinds[5].Checked;
            typistSettings.NotifyMyJobsMethod = Method(0);
            typistSettings.NotifyMyPriorityJobsMethod = Method(1);
            typistSettings.NotifyMyOverdueJobsMethod = Method(2);
            typistSettings.NotifyOtherJobsMethod = Method(3);
            typistSettings.NotifyOtherPriorityJobsMethod = Method(4);
            typistSettings.NotifyOtherOverdueJobsMethod = Method(5);
            typistSettings.NotifyReminder = checkReminder.Checked;
            // The spin value is cut to a whole number before it is stored back as text: 12.9
            // minutes becomes "12".
            typistSettings.NotifyReminderInterval = ((int)spinReminderInterval.Value).ToString();
            typistSettings.NotifyReminderCount = ((int)spinReminderCount.Value).ToString();
            typistSettings.EmailFrom = txtEmailFrom.Text.Trim();
            IsDirty = false;
            return true;
        }

        private int Method(int kind)
        {
            Notify_Method method;
            // Returns the member chosen in list kind as its number; empty or unrecognised text
            // falls back to 0.
            return Enum.TryParse(cboMethods[kind].Text, out method) ? (int)method : 0;
        }

        /// <summary>Stops a notification sound the page is playing as a sample (the page plays none).</summary>
        public void CancelPlaying()
        {
        }
    }
}
