using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DrabeTia.Client;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using DrabeTia.Tests.Settings;
using wsiEvents;

namespace DrabeTia.Tests.App
{
    /// <summary>The program's update check, remote control, chat, error dialog and reports, as the extras tests drive them.</summary>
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

        /// <summary>What the update view's layout hid (Hidden), its versions beside their labels.</summary>
        public string[] UpdateHidden { get; private set; }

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
                    UpdateHidden = Hidden(form, false, "localVersionLabel", "localVersion", "serverVersionLabel", "serverVersion").ToArray();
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

        /// <summary>Two requests another program sends that many milliseconds apart, each as Remote sends it.</summary>
        public void Remote(int first, int second, int millisecondsApart)
        {
            OnUi(() =>
            {
                var info = new clsObject { strInfo = "" };
                clsEvents.Running.GetData(first, ref info);
                System.Threading.Thread.Sleep(millisecondsApart);
                info = new clsObject { strInfo = "" };
                clsEvents.Running.GetData(second, ref info);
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

        /// <summary>
        /// Makes a report as the typist does once the lookup tables are loaded: Home > Reports >
        /// Productivity opens the wizard, where what to report on (its caption) is chosen, those
        /// entries ticked and Finish clicked (with nothing ticked, the message it brings up is
        /// answered with OK); returns the Reports submenu then.
        /// </summary>
        public string[] MakeReport(string reportOn, params string[] entries)
        {
            WaitUntil(() => OnUi(() => Field<DataSet>("dsLocalLookupData")?.Tables["TRANGRP"] != null));
            if (entries.Length == 0)
            {
                Expect(driver.Answer("OK"));
            }
            Click("barButtonItemReportProductivity");
            OnUi(() =>
            {
                var wizard = Application.OpenForms.OfType<ReportWizardForm>().Single();
                ((ComboBox)wizard.Controls.Find("reportOn", true).Single()).SelectedItem = reportOn;
                var list = (CheckedListBox)wizard.Controls.Find("entries", true).Single();
                for (var i = 0; i < list.Items.Count; i++)
                {
                    list.SetItemChecked(i, entries.Contains(list.GetItemText(list.Items[i])));
                }
                ((Button)wizard.Controls.Find("finish", true).Single()).PerformClick();
            });
            return Reports();
        }

        /// <summary>The Reports submenu's items once it lists that many (the saved ones come after logon).</summary>
        public string[] WaitForReports(int count)
        {
            return WaitFor(() =>
            {
                var reports = Reports();
                return reports.Length == count ? reports : null;
            });
        }

        /// <summary>The Reports submenu's items: each one's caption and description.</summary>
        private string[] Reports()
        {
            return OnUi(() => Field<BarSubItem>("barSubItemReports").ItemLinks.Select(link => (link.Item.Caption + " " + link.Item.Description).Trim()).ToArray());
        }

        /// <summary>
        /// Clicks the Reports submenu's item at that place; the rows of the chart it opens, or null
        /// when it opens none.
        /// </summary>
        public string[] OpenReport(int index)
        {
            var chart = OnUi(() =>
            {
                Field<BarSubItem>("barSubItemReports").ItemLinks[index].Item.PerformClick();
                return Application.OpenForms.OfType<ChartingForm>().LastOrDefault();
            });
            return chart == null ? null : WaitFor(() => OnUi(() =>
            {
                var rows = ((DataGridView)chart.Controls.Find("figures", true).Single()).Rows.Cast<DataGridViewRow>().ToArray();
                return rows.Length == 0 ? null : rows.Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.FormattedValue))).ToArray();
            }));
        }
    }
}
