namespace Drabetia.Dictation.Client.Attach
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Stands in for the wsiAttach.Attachments COM class, late-bound by 024's Attach. This
    /// stand-in handles no attachments: SupportsAttachments answers false, so the client tells the
    /// typist attachments are not available, and the other calls return no file.
    /// </summary>
    [ComVisible(true)]
    [ProgId("wsiAttach.Attachments")]
    public class Attachments
    {
        public bool SupportsAttachments
        {
            get { return false; }
        }

        public string OpenAttachment(string zipFilePath)
        {
            return string.Empty;
        }

        public string SelectAttachment(ref object attachmentDetails)
        {
            return string.Empty;
        }
    }
}
