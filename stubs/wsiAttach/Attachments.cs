namespace Drabetia.Dictation.Client.Attach
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Stands in for the wsiAttach.Attachments COM class, late-bound by wsClient's Attach: it lets the
    /// typist choose the files to attach to a job and opens an attachment in the program the
    /// desktop has for it. The client itself keeps the job's attachments (its zip, uploaded to the
    /// server with the job).
    /// </summary>
    [ComVisible(true)]
    [ProgId("wsiAttach.Attachments")]
    public class Attachments
    {
        public bool SupportsAttachments
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the attachment with the desktop's program for its kind (the shell on Windows,
        /// xdg-open elsewhere) and returns its path.
        /// </summary>
        public string OpenAttachment(string zipFilePath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The client's paths may hold Windows separators, which only Mono maps.
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + zipFilePath.Replace('\\', '/') + "\"") { UseShellExecute = false });
            }
            else
            {
                Process.Start(new ProcessStartInfo(zipFilePath) { UseShellExecute = true });
            }
            return zipFilePath;
        }

        /// <summary>
        /// Lets the typist choose the files to attach. Returns the full path of one file, or the
        /// folder followed by each file's name, separated by NUL characters; empty when the typist
        /// cancels. The job's details (author, department, job type, user fields) stay as given.
        /// </summary>
        public string SelectAttachment(ref object attachmentDetails)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, CheckFileExists = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                if (dialog.FileNames.Length == 1)
                {
                    return dialog.FileName;
                }
                return Path.GetDirectoryName(dialog.FileNames[0]) + "\0" + string.Join("\0", dialog.FileNames.Select(Path.GetFileName));
            }
        }
    }
}
