using System.Collections.Generic;

namespace Drabetia.Client.Services.Attachments
{
    /// <summary>
    /// Describes attachment data information.
    /// </summary>
    public class AttachmentData : IAttachmentData
    {
        #region Properties

        /// <summary>
        /// Gets or sets the author for the attachment.
        /// </summary>
        public int Author
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the department for the attachment.
        /// </summary>
        public int Department
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the job type for the attachment.
        /// </summary>
        public int JobType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the user fields.
        /// </summary>
        public IList<object> UserFields
        {
            // The private setter is never called here, so this stays null unless set elsewhere in
            // the class; callers should not assume a list exists.
            get;
            private set;
        }

        #endregion
    }
}
