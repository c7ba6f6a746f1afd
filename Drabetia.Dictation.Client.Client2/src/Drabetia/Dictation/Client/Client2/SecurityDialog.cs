/*
 * A DevExpress dialog that lets a user change their security code and internet login, writing
 * accepted values back onto the UserSettings object for the caller to read after it closes. The
 * constructor builds the controls and applies a skin read from the registry. Load picks the
 * language, fills the fields and starts an inactivity timer. OK runs the code checks in a fixed
 * order, and any failure focuses a field, shows a message and returns with the dialog still open.
 * The timer and every keypress and button share the counter glb_lngTimerLoops, so the dialog
 * closes itself after the configured idle minutes.
 */
#pragma warning disable 108

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Client.Client2
{
    #region Imports

    using System.Text.RegularExpressions;

    using DevExpress.LookAndFeel;
    using DevExpress.Skins;

    using Drabetia.Dictation.Client.Client2.Properties;
    using Drabetia.Dictation.Client.Core;

    using DrabeTia.Client.Resources;
    #endregion
    /// <summary>
    /// Dialog for changing the security code and the internet login. UserSettings must be assigned
    /// before the form loads, because Load and both buttons use it without a null check.
    /// </summary>
    public class SecurityDialog : DevExpress.XtraEditors.XtraForm
    {

        #region Class Fields

        /// <summary>
        /// Source of the current code, the policy values and the stored login, and target of
        /// accepted changes; the caller reads NewSecurityCode, InternetUserName and
        /// InternetPassword back from it.
        /// </summary>
        internal IUserSettings UserSettings;
        /// <summary>
        /// Returns localized text by numeric id; every label and message box text comes from it
        /// once LoadLanguage has run in Load.
        /// </summary>
        private DrabeTia.Client.Resources.wsclsResource resource;

        // This regular expression is used to detect disallowed password characters.
        // We allow alphabetic characters (upper and lower cased), numbers and the
        // following special character:
        // - ! # $ ^ _
        internal const string PasswordInvalidCharactersRegexString = @"[^0-9A-Za-z!#$^_-]";

        /// <summary>
        /// Minutes of inactivity before the dialog closes; 0 means never.
        /// </summary>
        private int inactivityMins;
        /// <summary>
        /// Created in Load rather than in InitializeComponent, so it is not part of components.
        /// </summary>
        private System.Windows.Forms.Timer tmrAutologoff;

        #endregion

        /// <summary>
        /// UserSettings is not yet assigned while this runs, so nothing here may read it; the theme
        /// comes from the registry alone.
        /// </summary>
        public SecurityDialog()
        {

            // Created before InitializeComponent, but strings are loaded only in Load once the
            // user's language is known.
            resource = new DrabeTia.Client.Resources.wsclsResource();

            // Builds all controls and wires every handler, including Load, OK, Cancel and the six
            // KeyDown resets.
            InitializeComponent();

            this.CenterToParent();
            // Sets properties on UserLookAndFeel.Default, the shared default look-and-feel, so the
            // chosen skin and mask color also apply to other forms that use the default.
            this.SetUserTheme();
        }

        /// <summary>
        /// Every registry read passes "" as the default, so a missing value appears as an empty
        /// string and simply skips that step.
        /// </summary>
        private void SetUserTheme()
        {
            // Stays empty when any lookup in the per-author chain below finds nothing, which sends
            // the code to the general mask color.
            string skinStyle = "";
            // Theme settings are applied only when a last e-mail user is recorded; otherwise the
            // default look stays.
            string lastEmailUser = modGeneralFunctions.GetRegistryValue("LastAuthorEmailUserId", "Software\\Drabetia\\General\\", "");
            if (!string.IsNullOrEmpty(lastEmailUser))
            {
                // Lets the form's own border and title bar follow the skin as well as its
                // controls.
                SkinManager.EnableFormSkins();
                string skinName = modGeneralFunctions.GetRegistryValue("SkinName", "Software\\Drabetia\\General\\", "");
                if (!string.IsNullOrEmpty(skinName))
                {
                    UserLookAndFeel.Default.SkinName = skinName;
                }
                else
                {
                    UserLookAndFeel.Default.SkinName = "Office 2016 Colorful"; // Default latest available skin.
                }

                // This chains three lookups: the e-mail user id leads to that user's key, that key
                // gives the author id, and the author id selects a per-author mask color under
                // General. Convert.ToInt32 throws FormatException if a stored id is not an
                // integer.
                lastEmailUser = modGeneralFunctions.GetRegistryValue("LastAuthorEmailUserId", "Software\\Drabetia\\Users\\" + Convert.ToInt32(lastEmailUser).ToString("D6"), "");
                // An empty result here stops the chain. The D6 format pads ids to six digits, so a
                // stored id "42" opens the key ending in "000042".
                if (!string.IsNullOrEmpty(lastEmailUser))
                {
                    lastEmailUser = modGeneralFunctions.GetRegistryValue("LastAuthorId", "Software\\Drabetia\\Users\\" + Convert.ToInt32(lastEmailUser).ToString("D6"), "");
                }
                if (!string.IsNullOrEmpty(lastEmailUser))
                {
                    skinStyle = modGeneralFunctions.GetRegistryValue("SkinMaskColor", "Software\\Drabetia\\General\\" + Convert.ToInt32(lastEmailUser).ToString("D6"), "");
                }
                string skinMaskColor = skinStyle;
                // With no per-author color, fall back to the general mask color.
                if (string.IsNullOrEmpty(skinStyle))
                {
                    skinMaskColor = modGeneralFunctions.GetRegistryValue("SkinMaskColor", "Software\\Drabetia\\General\\", "");
                }
                if (!string.IsNullOrEmpty(skinMaskColor))
                {
                    // The stored value is a color name, so a value such as "Red" becomes that
                    // named color.
                    Color skinMaskColorColor = System.Drawing.Color.FromName(skinMaskColor);
                    if (skinMaskColorColor != Color.Empty)
                    {
                        UserLookAndFeel.Default.SkinMaskColor = skinMaskColorColor;
                    }
                }
            }
        }

        /// <summary>
        /// Read in Load, so it must be set before the form is shown.
        /// </summary>
        private bool HideInternetSecurityTabEnabled;
        /// <summary>
        /// Only hides the internet tab page in Load; the internet fields are still prefilled and
        /// OkClick still runs its internet block on them.
        /// </summary>
        public bool HideInternetSecurityTab
        {
            get
            {
                return HideInternetSecurityTabEnabled;
            }
            set
            {
                HideInternetSecurityTabEnabled = value;
            }
        }

        #region Control Events

        /// <summary>
        /// Cancel leaves the internet login untouched; only the pending new code is discarded.
        /// </summary>
        private void CancelClick(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Resets the inactivity counter, so closing here and a timeout cannot overlap in
            // counting.
            modGeneralFunctions.glb_lngTimerLoops = 0;

            // Clearing the new code tells the caller nothing is to be changed.
            UserSettings.NewSecurityCode = "";

            Close();
        }

        /// <summary>
        /// Runs three stages in order: the nothing-entered check, the security code checks, then
        /// the internet login. Every failure returns early, so Close is reached only when all
        /// checks pass.
        /// </summary>
        private void OkClick(System.Object eventSender, System.EventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;

            // Holds the new code exactly as typed; no trimming or case change is done.
            string normalizedNewSecurityCode;

            normalizedNewSecurityCode = newSecurityCode.Text;

            // Check to see if no change to current etc.
            if (currentSecurityCode.Text == "" && newSecurityCode.Text == "" && confirmNewSecurityCode.Text == "")
            {
                if (internetUsername.Text == "" || UserSettings.InternetUserName == internetUsername.Text)
                {
                    if (internetPassword.Text == "" || UserSettings.InternetPassword == internetPassword.Text)
                    {
                        // Because Load prefills the stored login, pressing OK without typing
                        // anything passes every test here and lands on this message.
                        if (internetConfirmPassword.Text == "")
                        {
                            // Each error path selects the owning tab, focuses the field to correct
                            // and then shows the message, so the user sees where the problem is.
                            drabetiaTab.Select();
                            newSecurityCode.Focus();
                            MessageBox.Show(resource.GetResourceString(1911), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            // Drabetia
            string passwordError = string.Empty;
            // These three hold values for the complex-security test only.
            string char1 = string.Empty;
            string rept = string.Empty;
            string fseq = string.Empty;
            // Any text in any of the three code boxes triggers the full set of code checks; the
            // internet block below runs in either case.
            if (currentSecurityCode.Text != "" || newSecurityCode.Text != "" || confirmNewSecurityCode.Text != "")
            {

                // Validate password - checks the new password against the pattern of
                // disallowed password characters. Passwords consist of upper and lower
                // case letters, numbers and the following special characters: - ! # $ ^ _
                var passwordRegex = new Regex(PasswordInvalidCharactersRegexString);

                // A match means at least one character outside the allowed set, so "abc@1" or
                // "pass word" is refused. An empty new code has no match and passes.
                if (passwordRegex.Match(normalizedNewSecurityCode).Success)
                {
                    drabetiaTab.Select();
                    newSecurityCode.Focus();
                    MessageBox.Show(resource.GetResourceString(3665), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Typing the current code again as the new one is refused before the confirmation
                // match is tested.
                if (confirmNewSecurityCode.Text == currentSecurityCode.Text)
                {
                    drabetiaTab.Select();
                    newSecurityCode.Focus();
                    MessageBox.Show(resource.GetResourceString(3666), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Checked after the current-code test, so entering the old code in both boxes gets
                // the message above rather than this one.
                if (newSecurityCode.Text != confirmNewSecurityCode.Text)
                {
                    drabetiaTab.Select();
                    confirmNewSecurityCode.Focus();
                    MessageBox.Show(resource.GetResourceString(1909), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A wrong current code is an error only when a new code was entered. The new code
                // is stored only when online; offline shows a message and goes on to the remaining
                // checks.
                if (currentSecurityCode.Text == UserSettings.SecurityCode)
                {
                    if (newSecurityCode.Text == "")
                    {
                        drabetiaTab.Select();
                        newSecurityCode.Focus();
                        MessageBox.Show(resource.GetResourceString(1911), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        // OnLine decides whether the new code is stored at all. The later checks
                        // read UserSettings.NewSecurityCode, which holds whatever value it already
                        // had when offline.
                        if (UserSettings.OnLine)
                        {
                            UserSettings.NewSecurityCode = newSecurityCode.Text;
                        }
                        else
                        {
                            MessageBox.Show(resource.GetResourceString(1912), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else if (newSecurityCode.Text != "")
                {
                    drabetiaTab.Select();
                    currentSecurityCode.Focus();
                    MessageBox.Show(resource.GetResourceString(1913), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A minimum of 0 or less turns the length check off. The confirm text is measured,
                // and it equals the new text by this point. With a minimum of 8, "abc123" (6
                // characters) is refused.
                if (UserSettings.MinimumSecurityLength > 0 && Strings.Len(confirmNewSecurityCode.Text) < UserSettings.MinimumSecurityLength)
                {
                    // The message is built as resource text, the minimum number, then more
                    // resource text, separated by single spaces.
                    MessageBox.Show(resource.GetResourceString(3651).ToString() + " " + UserSettings.MinimumSecurityLength.ToString() + " " + resource.GetResourceString(3652).ToString(), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (CheckPasswordHistory(UserSettings.UserId.ToString(), UserSettings.SecurityCode, UserSettings.NewSecurityCode))
                {
                    // Undoes the value stored above, so a refused code is not handed back to the
                    // caller.
                    UserSettings.NewSecurityCode = "";
                    MessageBox.Show(resource.GetResourceString(3653).ToString() + " " + UserSettings.PasswordHistory.ToString() + " " + resource.GetResourceString(3654).ToString(), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (CheckPasswordDuplicate(UserSettings.UserId.ToString(), UserSettings.SecurityCode, UserSettings.NewSecurityCode))
                {
                    // Same undo as for the history test, for a code rejected as a duplicate.
                    UserSettings.NewSecurityCode = "";
                    MessageBox.Show(resource.GetResourceString(3693).ToString(), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Only with ComplexSecurity enabled are the repeat, user id and digit-run
                    // tests applied.
                    if (UserSettings.ComplexSecurity == true)
                    {
                        // The run climbs to 9 and then falls back to 0, so descending sequences
                        // are caught as well as ascending ones.
                        fseq = "0123456789876543210";
                        // The guard is needed because char1[0] would throw on an empty string.
                        if (Strings.Len(confirmNewSecurityCode.Text) > 0)
                        {
                            char1 = Strings.Mid(confirmNewSecurityCode.Text, 1, 1);
                            // Mid is 1-based, so char1 is the first character. For "xxxx" the
                            // repeated string is also "xxxx" and the code is rejected.
                            rept = new string(char1[0], Strings.Len(confirmNewSecurityCode.Text));
                            // Rejects a code that is one repeated character ("aaaa"), equals the
                            // current code, contains the user id, or appears anywhere in the
                            // up-and-down digit run ("3456" or "8765"). At this point the new and
                            // confirm texts are already known to be equal.
                            if (rept == confirmNewSecurityCode.Text || currentSecurityCode.Text == newSecurityCode.Text || newSecurityCode.Text.IndexOf(UserSettings.UserId.ToString()) >= 0 || fseq.IndexOf(newSecurityCode.Text) >= 0)
                            {
                                // Clears the stored new code so the caller sees no pending change
                                // after this refusal.
                                UserSettings.NewSecurityCode = "";
                                MessageBox.Show(resource.GetResourceString(3655), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
            }

            // Internet
            if (internetUsername.Text != "" || UserSettings.InternetUserName != internetUsername.Text || (internetPassword.Text != "" && UserSettings.InternetPassword == internetPassword.Text || internetConfirmPassword.Text != ""))
            {
                // A mismatch is reported only when the password differs from the stored one, so an
                // unchanged password needs no confirmation.
                if (internetPassword.Text != UserSettings.InternetPassword && internetConfirmPassword.Text != internetPassword.Text)
                {
                    // Internet errors switch to the internet tab, mirroring the security code
                    // error paths.
                    internetTab.Select();
                    internetConfirmPassword.Focus();
                    MessageBox.Show(resource.GetResourceString(1910), resource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Both values are written whenever this block is entered, even when they equal the
                // stored ones.
                UserSettings.InternetUserName = internetUsername.Text;
                UserSettings.InternetPassword = internetPassword.Text;
            }

            // NewSecurityCode now holds the accepted code, or its earlier value if nothing was
            // changed or the user was offline.
            Close();

        }

        /// <summary>
        /// The result comes entirely from UserSettings.GetPasswordHistory(); true makes OkClick
        /// refuse the code with a message naming UserSettings.PasswordHistory.
        /// </summary>
        private bool CheckPasswordHistory(string userId, string password, string newPassword)
        {
            return UserSettings.GetPasswordHistory();
        }
        /// <summary>
        /// The result comes entirely from UserSettings.GetPasswordDuplicate(); true makes OkClick
        /// refuse the code.
        /// </summary>
        private bool CheckPasswordDuplicate(string userId, string password, string newPassword)
        {
            return UserSettings.GetPasswordDuplicate();
        }
        /// <summary>
        /// The language must be loaded first, because every GetResourceString call below depends on
        /// it. UserSettings must already be set, since it is read here without a check.
        /// </summary>
        private void SecurityDialogLoad(System.Object eventSender, System.EventArgs eventArgs)
        {
            resource.LoadLanguage(UserSettings.Language);

            // A local variable is needed because LoadLanguageStrings takes the form by ref, and
            // this cannot be passed by ref.
            System.Windows.Forms.Form form = this;
            modGeneralFunctions.LoadLanguageStrings(ref form);

            // Fields are reset on every load. The internet fields are prefilled with the stored
            // values, which is what the "unchanged" comparisons in OkClick rely on.
            this.internetTab.PageVisible = !HideInternetSecurityTab;
            currentSecurityCode.Text = "";
            newSecurityCode.Text = "";
            confirmNewSecurityCode.Text = "";
            internetUsername.Text = UserSettings.InternetUserName;
            internetPassword.Text = UserSettings.InternetPassword;
            internetConfirmPassword.Text = "";
            // These assignments come after LoadLanguageStrings, so the resource texts here are
            // what the user finally sees on these controls.
            this.Text = resource.GetResourceString(1901);
            currentSecurityCodeLabel.Text = resource.GetResourceString(1902);
            newSecurityCodeLabel.Text = resource.GetResourceString(1903);
            confirmNewSecurityCodeLabel.Text = resource.GetResourceString(1904);
            internetTab.Text = resource.GetResourceString(1905);
            internetUsernameLabel.Text = resource.GetResourceString(1906);
            internetPasswordLabel.Text = resource.GetResourceString(1907);
            internetConfirmPasswordLabel.Text = resource.GetResourceString(1908);
            Ok.Text = resource.GetResourceString(103);
            Cancel.Text = resource.GetResourceString(104);

            // Autologoff Timer
            inactivityMins = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("InactivityMins", "SOFTWARE\\DrabeTia\\Users\\" + UserSettings.UserId.ToString("D6"))));
            tmrAutologoff = new System.Windows.Forms.Timer();
            // 30000 ms is 30 seconds, which is why the tick handler doubles the minutes; changing
            // this interval means changing that factor too.
            tmrAutologoff.Interval = 30000;
            // Zero or a missing registry value leaves auto-close off.
            tmrAutologoff.Enabled = inactivityMins > 0;
            // The timer and its handler are created anew on each Load.
            tmrAutologoff.Tick += new System.EventHandler(tmrAutologoff_Tick);
        }

        /// <summary>
        /// Counts idle ticks and closes the dialog once the count reaches the limit. Closing this
        /// way goes through neither OK nor Cancel, so nothing new is written to UserSettings.
        /// </summary>
        private void tmrAutologoff_Tick(Object eventSender, EventArgs eventArgs)
        {
            int logoffMinutes;
            // glb_lngTimerLoops is a shared counter. Every keypress handler and both buttons reset
            // it to 0, so only idle time counts.
            modGeneralFunctions.glb_lngTimerLoops++;
            // This repeats the condition used to enable the timer, so the counter alone never
            // closes the dialog when auto-close is off.
            if (inactivityMins > 0)
            {
                // The timer ticks every 30 s, so the limit in ticks is minutes × 2. With 15
                // minutes, the dialog closes after 30 ticks without a keypress.
                logoffMinutes = inactivityMins * 2;
                if (modGeneralFunctions.glb_lngTimerLoops >= logoffMinutes) // every 30 seconds timer runs
                {
                    Close();
                }
            }

        }


        #endregion

        /// <summary>
        /// Each of the six text boxes has a KeyDown handler like this one that zeroes the shared
        /// idle counter, so typing in any field restarts the countdown.
        /// </summary>
        private void currentSecurityCode_KeyDown(Object eventSender,  KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        private void newSecurityCode_KeyDown(Object eventSender, KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        private void confirmNewSecurityCode_KeyDown(Object eventSender,  KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        private void internetUsername_KeyDown(Object eventSender,  KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        private void internetPassword_KeyDown(Object eventSender,  KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        private void internetConfirmPassword_KeyDown(Object eventSender, KeyEventArgs eventArgs)
        {
            modGeneralFunctions.glb_lngTimerLoops = 0;
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage drabetiaTab;
        private DevExpress.XtraTab.XtraTabPage internetTab;
        private DevExpress.XtraEditors.TextEdit confirmNewSecurityCode;
        private DevExpress.XtraEditors.LabelControl confirmNewSecurityCodeLabel;
        private DevExpress.XtraEditors.TextEdit newSecurityCode;
        private DevExpress.XtraEditors.LabelControl newSecurityCodeLabel;
        private DevExpress.XtraEditors.TextEdit currentSecurityCode;
        private DevExpress.XtraEditors.LabelControl currentSecurityCodeLabel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton Cancel;
        private DevExpress.XtraEditors.SimpleButton Ok;
        private System.Windows.Forms.TableLayoutPanel drabetiaPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl internetUsernameLabel;
        private DevExpress.XtraEditors.TextEdit internetUsername;
        private DevExpress.XtraEditors.TextEdit internetPassword;
        private DevExpress.XtraEditors.TextEdit internetConfirmPassword;
        private DevExpress.XtraEditors.LabelControl internetPasswordLabel;
        private DevExpress.XtraEditors.LabelControl internetConfirmPasswordLabel;

        /// <summary>
        /// Disposes components only when it exists; the child controls are disposed by base.Dispose
        /// as part of the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tab pages, each with a two-column, three-row table of labels and text boxes,
        /// plus a bottom panel holding OK and Cancel. All six text boxes, the username included,
        /// mask their input. The designer texts are placeholders replaced in Load. ControlBox is
        /// false, so the dialog has no title-bar buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDialog));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.drabetiaTab = new DevExpress.XtraTab.XtraTabPage();
            this.drabetiaPanel = new System.Windows.Forms.TableLayoutPanel();
            this.currentSecurityCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.currentSecurityCode = new DevExpress.XtraEditors.TextEdit();
            this.newSecurityCode = new DevExpress.XtraEditors.TextEdit();
            this.confirmNewSecurityCode = new DevExpress.XtraEditors.TextEdit();
            this.newSecurityCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.confirmNewSecurityCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.internetTab = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.internetUsernameLabel = new DevExpress.XtraEditors.LabelControl();
            this.internetUsername = new DevExpress.XtraEditors.TextEdit();
            this.internetPassword = new DevExpress.XtraEditors.TextEdit();
            this.internetConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.internetPasswordLabel = new DevExpress.XtraEditors.LabelControl();
            this.internetConfirmPasswordLabel = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Ok = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.drabetiaTab.SuspendLayout();
            this.drabetiaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentSecurityCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newSecurityCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNewSecurityCode.Properties)).BeginInit();
            this.internetTab.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.internetUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetConfirmPassword.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.drabetiaTab;
            this.tabControl.Size = new System.Drawing.Size(424, 149);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.drabetiaTab,
            this.internetTab});
            // 
            // drabetiaTab
            // 
            this.drabetiaTab.Controls.Add(this.drabetiaPanel);
            this.drabetiaTab.Name = "drabetiaTab";
            this.drabetiaTab.Size = new System.Drawing.Size(418, 121);
            this.drabetiaTab.Text = "Drabetia";
            // 
            // drabetiaPanel
            // 
            this.drabetiaPanel.ColumnCount = 2;
            this.drabetiaPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.drabetiaPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.drabetiaPanel.Controls.Add(this.currentSecurityCodeLabel, 0, 0);
            this.drabetiaPanel.Controls.Add(this.currentSecurityCode, 1, 0);
            this.drabetiaPanel.Controls.Add(this.newSecurityCode, 1, 1);
            this.drabetiaPanel.Controls.Add(this.confirmNewSecurityCode, 1, 2);
            this.drabetiaPanel.Controls.Add(this.newSecurityCodeLabel, 0, 1);
            this.drabetiaPanel.Controls.Add(this.confirmNewSecurityCodeLabel, 0, 2);
            this.drabetiaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drabetiaPanel.Location = new System.Drawing.Point(0, 0);
            this.drabetiaPanel.Name = "drabetiaPanel";
            this.drabetiaPanel.Padding = new System.Windows.Forms.Padding(15);
            this.drabetiaPanel.RowCount = 3;
            this.drabetiaPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.drabetiaPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.drabetiaPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.drabetiaPanel.Size = new System.Drawing.Size(418, 121);
            this.drabetiaPanel.TabIndex = 6;
            // 
            // currentSecurityCodeLabel
            // 
            this.currentSecurityCodeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentSecurityCodeLabel.Location = new System.Drawing.Point(18, 18);
            this.currentSecurityCodeLabel.Name = "currentSecurityCodeLabel";
            this.currentSecurityCodeLabel.Size = new System.Drawing.Size(188, 24);
            this.currentSecurityCodeLabel.TabIndex = 0;
            this.currentSecurityCodeLabel.Text = "Current security code";
            // 
            // currentSecurityCode
            // 
            this.currentSecurityCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentSecurityCode.Location = new System.Drawing.Point(212, 18);
            this.currentSecurityCode.Name = "currentSecurityCode";
            this.currentSecurityCode.Properties.UseSystemPasswordChar = true;
            this.currentSecurityCode.Size = new System.Drawing.Size(188, 20);
            this.currentSecurityCode.TabIndex = 1;
            this.currentSecurityCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.currentSecurityCode_KeyDown);
            // 
            // newSecurityCode
            // 
            this.newSecurityCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newSecurityCode.Location = new System.Drawing.Point(212, 48);
            this.newSecurityCode.Name = "newSecurityCode";
            this.newSecurityCode.Properties.UseSystemPasswordChar = true;
            this.newSecurityCode.Size = new System.Drawing.Size(188, 20);
            this.newSecurityCode.TabIndex = 3;
            this.newSecurityCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.newSecurityCode_KeyDown);
            // 
            // confirmNewSecurityCode
            // 
            this.confirmNewSecurityCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.confirmNewSecurityCode.Location = new System.Drawing.Point(212, 78);
            this.confirmNewSecurityCode.Name = "confirmNewSecurityCode";
            this.confirmNewSecurityCode.Properties.UseSystemPasswordChar = true;
            this.confirmNewSecurityCode.Size = new System.Drawing.Size(188, 20);
            this.confirmNewSecurityCode.TabIndex = 5;
            this.confirmNewSecurityCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.confirmNewSecurityCode_KeyDown);
            // 
            // newSecurityCodeLabel
            // 
            this.newSecurityCodeLabel.Location = new System.Drawing.Point(18, 48);
            this.newSecurityCodeLabel.Name = "newSecurityCodeLabel";
            this.newSecurityCodeLabel.Size = new System.Drawing.Size(88, 13);
            this.newSecurityCodeLabel.TabIndex = 2;
            this.newSecurityCodeLabel.Text = "New security code";
            // 
            // confirmNewSecurityCodeLabel
            // 
            this.confirmNewSecurityCodeLabel.Location = new System.Drawing.Point(18, 78);
            this.confirmNewSecurityCodeLabel.Name = "confirmNewSecurityCodeLabel";
            this.confirmNewSecurityCodeLabel.Size = new System.Drawing.Size(127, 13);
            this.confirmNewSecurityCodeLabel.TabIndex = 4;
            this.confirmNewSecurityCodeLabel.Text = "Confirm new security code";
            // 
            // internetTab
            // 
            this.internetTab.Controls.Add(this.tableLayoutPanel1);
            this.internetTab.Name = "internetTab";
            this.internetTab.Size = new System.Drawing.Size(418, 121);
            this.internetTab.Text = "Internet";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.internetUsernameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.internetUsername, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.internetPassword, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.internetConfirmPassword, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.internetPasswordLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.internetConfirmPasswordLabel, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(418, 121);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // internetUsernameLabel
            // 
            this.internetUsernameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internetUsernameLabel.Location = new System.Drawing.Point(18, 18);
            this.internetUsernameLabel.Name = "internetUsernameLabel";
            this.internetUsernameLabel.Size = new System.Drawing.Size(188, 24);
            this.internetUsernameLabel.TabIndex = 0;
            this.internetUsernameLabel.Text = "Username";
            // 
            // internetUsername
            // 
            this.internetUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internetUsername.Location = new System.Drawing.Point(212, 18);
            this.internetUsername.Name = "internetUsername";
            this.internetUsername.Properties.UseSystemPasswordChar = true;
            this.internetUsername.Size = new System.Drawing.Size(188, 20);
            this.internetUsername.TabIndex = 1;
            this.internetUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.internetUsername_KeyDown);
            // 
            // internetPassword
            // 
            this.internetPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internetPassword.Location = new System.Drawing.Point(212, 48);
            this.internetPassword.Name = "internetPassword";
            this.internetPassword.Properties.UseSystemPasswordChar = true;
            this.internetPassword.Size = new System.Drawing.Size(188, 20);
            this.internetPassword.TabIndex = 3;
            this.internetPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.internetPassword_KeyDown);
            // 
            // internetConfirmPassword
            // 
            this.internetConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internetConfirmPassword.Location = new System.Drawing.Point(212, 78);
            this.internetConfirmPassword.Name = "internetConfirmPassword";
            this.internetConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.internetConfirmPassword.Size = new System.Drawing.Size(188, 20);
            this.internetConfirmPassword.TabIndex = 5;
            this.internetConfirmPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.internetConfirmPassword_KeyDown);
            // 
            // internetPasswordLabel
            // 
            this.internetPasswordLabel.Location = new System.Drawing.Point(18, 48);
            this.internetPasswordLabel.Name = "internetPasswordLabel";
            this.internetPasswordLabel.Size = new System.Drawing.Size(46, 13);
            this.internetPasswordLabel.TabIndex = 2;
            this.internetPasswordLabel.Text = "Password";
            // 
            // internetConfirmPasswordLabel
            // 
            this.internetConfirmPasswordLabel.Location = new System.Drawing.Point(18, 78);
            this.internetConfirmPasswordLabel.Name = "internetConfirmPasswordLabel";
            this.internetConfirmPasswordLabel.Size = new System.Drawing.Size(86, 13);
            this.internetConfirmPasswordLabel.TabIndex = 4;
            this.internetConfirmPasswordLabel.Text = "Confirm password";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Cancel);
            this.panel1.Controls.Add(this.Ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 149);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 48);
            this.panel1.TabIndex = 2;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Cancel.Location = new System.Drawing.Point(337, 13);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // Ok
            // 
            this.Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Ok.Location = new System.Drawing.Point(247, 13);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 2;
            this.Ok.Text = "OK";
            this.Ok.Click += new System.EventHandler(this.OkClick);
            // 
            // SecurityDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 197);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityDialog";
            this.Text = "Security";
            this.Load += new System.EventHandler(this.SecurityDialogLoad);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.drabetiaTab.ResumeLayout(false);
            this.drabetiaPanel.ResumeLayout(false);
            this.drabetiaPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentSecurityCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newSecurityCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmNewSecurityCode.Properties)).EndInit();
            this.internetTab.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.internetUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetConfirmPassword.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
