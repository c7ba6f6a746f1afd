/*
 * Reports whether attachments are supported, selects one from given details as a string, and opens
 * a file by name.
 */
using Drabetia.Dictation.Core.Services;

namespace Drabetia.Client.Services.Attachments
{
    public interface IAttachmentService
    {
        bool SupportsAttachments { get; }
        string SelectAttachment(object attachmentDetails);
        bool OpenAttachment(string filename);
    }
}
