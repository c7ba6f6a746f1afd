using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace DrabeTia.Client
{
    /// <summary>
    /// Splash screen that supports image override file selection
    /// and allows override files to be downloaded from the server.
    /// </summary>
    public partial class SplashScreen : Form
    {
        #region Constants

        // Supported image formats in order of precedence.
        private static readonly string[] imageExtensions = new[] { "bmp", "png", "jpg" };

        /// <summary>
        /// Gets the image override file name.
        /// </summary>
        private const string overrideFilename = "SplashScreen";

        #endregion Constants

        #region Static Properties

        /// <summary>
        /// Built lazily by the Instance getter on first access and shared by every static member.
        /// </summary>
        private static SplashScreen instance;

        /// <summary>
        /// Gets the single static instance of the form.
        /// </summary>
        public static SplashScreen Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SplashScreen();
                }
                return instance;
            }
            // Assigning null makes the next read of Instance build a new form.
            internal set { instance = value; }
        }

        #endregion Static Properties

        private SplashScreen()
        {
            InitializeComponent();
        }

        #region Public Static Methods

        /// <summary>
        /// Update the current status message and progress bar.
        /// </summary>
        /// <param name="message">A descriptive message about the current activity.</param>
        /// <param name="percent">The activity's completion percentage.</param>
        public static void SetStatus(string message, int percent)
        {
            // Goes through Instance, so calling this before the form exists creates it.
            Instance.UpdateStatus(message, percent);
        }

        /// <summary>
        /// Make this form appear in front of all other forms.
        /// </summary>
        /// <param name="topMost"></param>
        public static void SetTopMost(bool topMost)
        {
            Instance.UpdateTopMost(topMost);
        }

        #endregion Public Static Methods

        #region Event Handlers

        internal void SplashScreen_Load(object sender, EventArgs e)
        {
            // Appears in the bottom right of the splash screen.
            var info = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            // A non-empty SpecialBuild string in the version resource takes over both the window
            // title and the product label.
            this.Text = info.IsSpecialBuild ? info.SpecialBuild : Application.ProductName;
            lblProduct.Text = this.Text;
            lblVersion.Text = Application.ProductVersion;

            // Set the initial status.
            lblStatus.Text = "Loading...";

            // Runs at load, replacing the designer's resource image only when a matching override
            // file is found.
            ProcessBackgroundImageOverrides();
        }

        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Extensions are compared case-sensitively against the lowercase list, so
        /// "SplashScreen.PNG" is skipped.
        /// </summary>
        private void ProcessBackgroundImageOverrides()
        {
            // List the SplashScreen*.* files in the startup folder.
            var dir = new DirectoryInfo(Application.StartupPath);
            var files = dir.GetFiles("SplashScreen*.*", SearchOption.TopDirectoryOnly)
                .Where(info => imageExtensions.Any(s => s.Equals(info.Extension.Substring(1))));

            string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // With culture "de", "SplashScreen.de.png" wins; otherwise any candidate with no
            // period before its extension, such as "SplashScreen.png".
            var file = files.FirstOrDefault(info => info.Name.EndsWith("." + culture + info.Extension,
                StringComparison.OrdinalIgnoreCase))
                ?? files.FirstOrDefault(info => Path.GetFileNameWithoutExtension(info.Name).IndexOf('.') < 0);
            if (file == null)
                return;

            // A locale-specific match for the culture can be preceded by a language ID.
            string lcl = file.Name.Substring(0, file.Name.Length - file.Extension.Length);
            int periodPos = lcl.LastIndexOf('.');
            // A trailing period leaves no segment to compare, and names with no period pass
            // unchanged.
            if (periodPos > -1 && periodPos < lcl.Length - 1)
            {
                // Cut off the language ID to compare with the culture.
                string language = lcl.Substring(periodPos + 1);
                if (!language.Equals(culture, StringComparison.OrdinalIgnoreCase))
                    file = null;
            }

            // Image.FromFile keeps the file locked until the image is disposed, so it cannot be
            // overwritten while shown.
            if (file != null)
                this.BackgroundImage = Image.FromFile(file.FullName);
        }

        /// <summary>
        /// Update the written status message.
        /// </summary>
        /// <param name="message"></param>
        private void UpdateStatus(string message, int percent)
        {
            // Updates after the form is disposed are dropped rather than touching a dead form.
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the update.
                Invoke(new Action<string, int>(this.UpdateStatus), new object[] { message, percent });
            }
            else
            {
                Instance.lblStatus.Text = message; // Set the status message.
                // The bar keeps its default 0..100 range; other values throw
                // ArgumentOutOfRangeException.
                Instance.pbProgress.Value = percent; // Update progress bar position.
                // Painted now: the splash may share its thread with the loading main form (Mono).
                Instance.Refresh();
            }
        }

        /// <summary>
        /// Update the TopMost property of the form.
        /// </summary>
        /// <param name="topMost"></param>
        private void UpdateTopMost(bool topMost)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.UpdateTopMost), new object[] { topMost });
            }
            else
            {
                this.TopMost = topMost;
            }
        }

        #endregion Private Methods

        #region Other Locale-Specific Image Override Support

        /// <summary>
        /// Each name fills {0} in both formats; an exception from the downloader stops the
        /// remaining downloads.
        /// </summary>
        public static void DownloadOverridesFromServer(Action<string, string> downloader, string sourceFormat, string destinationFormat)
        {
            var overrides = SplashScreen.GetOverridesList();

            foreach (var filename in overrides)
            {
                downloader.Invoke(
                    string.Format(sourceFormat, filename),
                    string.Format(destinationFormat, filename));
            }
        }

        /// <summary>
        /// The culture-specific name comes first, then the plain name.
        /// </summary>
        internal static IList<string> GetOverrideFilenameList()
        {
            return new List<string>
            {
                overrideFilename + "." + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                overrideFilename
            };
        }

        internal static IList<string> GetSupportedExtensionsList()
        {
            // Returns a copy so callers cannot change the shared array.
            return new List<string>(imageExtensions);
        }

        /// <summary>
        /// Every name paired with every extension; for culture "de" this gives six entries,
        /// "SplashScreen.de.bmp" through "SplashScreen.jpg".
        /// </summary>
        public static IList<string> GetOverridesList()
        {
            var overrideFilenames = GetOverrideFilenameList();
            var extensions = GetSupportedExtensionsList();
            var overrides = new List<string>();
            foreach (var filename in overrideFilenames)
                foreach (var extension in extensions)
                    overrides.Add(filename + "." + extension);
            return overrides;
        }

        #endregion Other Locale-Specific Image Override Support

        public static void ActivateForm()
        {
            if (Instance.InvokeRequired)
            {
                Instance.Invoke(new Action(Instance.Activate));
            }
            else
                Instance.Activate();
        }
    }
}
