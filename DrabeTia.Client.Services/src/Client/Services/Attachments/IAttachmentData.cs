/*
 * Holds the author, department and job type ids plus a list of user field values for an
 * attachment.
 */
using System.Collections.Generic;

namespace Drabetia.Client.Services.Attachments
{
    public interface IAttachmentData
    {
        int Author { get; set; }
        int Department { get; set; }
        int JobType { get; set; }
        IList<object> UserFields{ get; } 
    }
}
