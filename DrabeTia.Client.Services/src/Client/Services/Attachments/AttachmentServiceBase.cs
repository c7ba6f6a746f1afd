using System;
using System.Diagnostics;
using System.IO;

namespace Drabetia.Client.Services.Attachments
{
    /// <summary>
    /// Describes and implements an attachment service.
    /// </summary>
    public abstract class AttachmentServiceBase : IAttachmentService
    {
        /// <summary>
        /// Returns a value indicating whether this attachment service provider
        /// supports attachments.
        /// </summary>
        public virtual bool SupportsAttachments
        {
            // Derived services override this to turn attachments off.
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Launches the default associated attachment viewer specified by the provided
        /// <paramref name="filename"/>.
        /// </summary>
        /// <param name="filename">The file path to an attachment.</param>
        /// <returns>Whether the attachment file could be successfully opened.</returns>
        public virtual bool OpenAttachment(string filename)
        {
            // A null name throws, but a missing file only returns false, so callers can tell a bad
            // call from an absent attachment.
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (!File.Exists(filename))
            {
                return false;
            }

            // Shell execute opens the file with the viewer associated with its type, not as an
            // executable path.
            var startInfo = new ProcessStartInfo(filename) { UseShellExecute = true };
            // The Process handle is disposed at once; the viewer keeps running and is not tracked.
            using (Process.Start(startInfo))
            {
                return true;
            }
        }
        
        /// <summary>
        /// Shows the user interface for selecting an attachment to open.
        /// </summary>
        /// <param name="attachmentDetails">Additional attachment information.</param>
        /// <returns>The file path of the attachment or an empty string if the process is cancelled.</returns>
        public abstract string SelectAttachment(object attachmentDetails);
    }
}
