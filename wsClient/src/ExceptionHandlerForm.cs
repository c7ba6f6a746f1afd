/*
 * Shows an error dialog for an exception and builds a plain-text report of it. The constructor
 * logs the exception and fills the system list and module list through GetSystemInfo and
 * GetModules. Each of those also appends lines to the shared errors builder, so the on-screen
 * lists and the copied report stay in step. The report has three sections in fixed order: system
 * details, exception details and loaded modules. The advanced button toggles between a short fixed
 * dialog and a tall resizable one, while the other buttons copy the report, open the log file or
 * close the form.
 */
namespace DrabeTia.Client
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;

	using DrabeTia.Libraries.Diagnostics;

	public partial class ExceptionHandlerForm : Form
    {
        /// <summary>
        /// Heights in pixels applied by SetWindowMode; the width stays as laid out, so switching
        /// modes only changes the height, for example from 100 to 640.
        /// </summary>
        private const int HeightForAdvancedMode = 640;
        private const int HeightForNormalMode = 100;
        /// <summary>
        /// Accumulates the plain-text report; it is filled once in the constructor and read only by
        /// the clipboard copy.
        /// </summary>
        private readonly StringBuilder errors;

        public ExceptionHandlerForm(Exception exception)
        {
            this.Exception = exception;

            // Must run before SetWindowMode and the label and text box assignments below, which
            // use controls it creates.
            this.InitializeComponent();

            Logger.Error("Unhandled exception: " + exception.Message, exception);

            // Created before GetSystemInfo and GetModules, which append to it.
            this.errors = new StringBuilder();

            this.SetWindowMode(WindowMode.Normal);

            // The same caption is shown in the label and repeated in the report's exception
            // section.
            var caption = string.Format(CultureInfo.CurrentUICulture, "There was an error in {0}: {1}", Application.ProductName, exception.Message);
            this.lblExceptionMessage.Text = caption;
            this.txtExceptionDetails.Text = exception.ToString();

            this.errors.AppendLine("System Details").AppendLine("==============");
            // Each name/value pair goes both into the system list view and into the report as
            // "name: value".
            this.GetSystemInfo();

            this.errors.AppendLine().AppendLine("Exception Details").AppendLine("=================");
            this.errors.AppendLine(caption).AppendLine();
            this.errors.AppendLine(this.txtExceptionDetails.Text).AppendLine();

            this.errors.AppendLine("Loaded Modules").AppendLine("==============");
            this.GetModules();
         }

        public Exception Exception { get; set; }

 
        /// <summary>
        /// Normal mode uses a fixed dialog border, which btnAdvanced_Click reads back to decide
        /// which mode to switch to next.
        /// </summary>
        private void SetWindowMode(WindowMode mode)
        {
            switch (mode)
            {
                case WindowMode.Normal:
                    this.FormBorderStyle = FormBorderStyle.FixedDialog;
                    this.Size = new System.Drawing.Size(this.Size.Width, HeightForNormalMode);
                    this.btnAdvanced.Text = "Show Advanced Details >>";
                   
                      break;

                // Any value other than Normal, that is Advanced, takes this branch.
                default:
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.ControlBox = false;
                    this.Size = new System.Drawing.Size(this.Size.Width, HeightForAdvancedMode);
                    this.btnAdvanced.Text = "<< Hide Advanced Details";
                    break;
            }
        }


        /// <summary>
        /// Fills the module list and appends one report line per module loaded in the current
        /// process.
        /// </summary>
        private void GetModules()
        {
            var currentProcess = Process.GetCurrentProcess();
            // Copied into a list so the modules can be sorted by file name.
            var modules = new List<ProcessModule>(currentProcess.Modules.Count);

            foreach (ProcessModule module in currentProcess.Modules)
            {
                modules.Add(module);
            }

            // Ordered by file name alone, ignoring the directory, so a module at C:\b\a.dll sorts
            // before one at C:\a\b.dll.
            modules.Sort((x, y) => string.Compare(Path.GetFileName(x.FileName), Path.GetFileName(y.FileName)));

            foreach (var module in modules)
            {
                var fileInfo = new FileInfo(module.FileName);
                // The first column is the file name; the eleven subitems that follow fill the
                // remaining columns in the same order as the headers added to lvModules.
                var lvi = this.lvModules.Items.Add(fileInfo.Name);
                lvi.SubItems.Add(module.FileVersionInfo.FileVersion);
                lvi.SubItems.Add(module.ModuleMemorySize.ToString());
                lvi.SubItems.Add(fileInfo.FullName);
                lvi.SubItems.Add(module.FileVersionInfo.FileDescription);
                lvi.SubItems.Add(module.FileVersionInfo.IsDebug.ToString());
                lvi.SubItems.Add(module.FileVersionInfo.ProductName);
                lvi.SubItems.Add(module.FileVersionInfo.ProductVersion);
                lvi.SubItems.Add(module.FileVersionInfo.CompanyName);
                lvi.SubItems.Add(module.FileVersionInfo.InternalName);
                lvi.SubItems.Add(module.FileVersionInfo.OriginalFilename);
                lvi.SubItems.Add(module.FileVersionInfo.Comments);

                // The report keeps only the name, file version and full path, separated by spaces.
                this.errors.AppendFormat(CultureInfo.CurrentUICulture, "{0} {1} {2}", fileInfo.Name, module.FileVersionInfo.FileVersion, fileInfo.FullName)
                    .AppendLine();
            }
        }

        private void GetSystemInfo()
        {
            AddSystemInfo("Application", Application.ProductName);
            AddSystemInfo("Version", Application.ProductVersion);
            AddSystemInfo("Date", DateTime.Now.ToString());
            AddSystemInfo("Computer Name", SystemInformation.ComputerName);
            AddSystemInfo("User Name", SystemInformation.UserName);
            AddSystemInfo("OS", Environment.OSVersion.ToString());
            AddSystemInfo("Culture", CultureInfo.CurrentCulture.Name);
            AddSystemInfo("Resolution", SystemInformation.PrimaryMonitorSize.ToString());
            // Time elapsed since the process started, written in TimeSpan form such as
            // 00:05:12.3456789.
            AddSystemInfo(
                "App up time",
                (DateTime.Now - Process.GetCurrentProcess().StartTime).ToString());
        }

        private void AddSystemInfo(string name, string value)
        {
            // Adds a row whose first column is the name and whose second column is the value.
            this.lvSystem.Items.Add(name).SubItems.Add(value);
            this.errors.AppendFormat(CultureInfo.CurrentUICulture, "{0}: {1}", name, value).AppendLine();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnLog_Click(object sender, EventArgs e)
        {
            // The log is looked for at a fixed path under the user's local application data
            // folder.
            var file = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrabeTia\\logs\\Client.log"));
            if (!file.Exists)
            {
                MessageBox.Show(this, string.Format("Couldn't find the log file at {0}", file.FullName));
                return;
            }

            // Opens the file through the shell, so whichever program is associated with .log files
            // shows it.
            Process.Start(new ProcessStartInfo(file.FullName));
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // FixedDialog means Normal mode is showing, so Advanced is chosen; any other border
            // style switches back to Normal.
            this.SetWindowMode(this.FormBorderStyle == FormBorderStyle.FixedDialog ? WindowMode.Advanced : WindowMode.Normal);
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            // If called off the UI thread, re-enters this handler on it and stops.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(btnCopyToClipboard_Click), sender, e);
                return;
            }

            // The clipboard needs a single-threaded apartment thread, so the copy runs on a new
            // thread set to STA.
            Thread thread = new Thread(() => Clipboard.SetText(this.errors.ToString()));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits for the copy to finish, so the handler returns only after the clipboard has
            // been set.
            thread.Join();
        }


    }
}
