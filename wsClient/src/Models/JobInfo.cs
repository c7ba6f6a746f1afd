/*
 * A data holder for a job record implementing IJobInfo. It covers author contact details, typist,
 * job type, department, job number and priority, five user values with their descriptions, a key
 * field, notes, a macro, recognized text and one data field. Values are set by assigning the
 * public fields directly, and each property returns its field's current value without copying.
 */
namespace DrabeTia.Client.Models
{
    using DrabeTia.Client.Services.DocumentManagement;

    public class JobInfo : IJobInfo
    {
        /// <summary>
        /// All fields are public and writable, while the matching properties below only read them,
        /// so assigning a field is the only way to set a value.
        /// </summary>
        public int authorId = 0;
        public string authorEmail = string.Empty;
        public string authorFirstName = string.Empty;
        public string authorLastName = string.Empty;
        public string authorPhone = string.Empty;
        public string authorSalutation = string.Empty;
        public string authorTitle = string.Empty;
        public string authorMobile = string.Empty;
        public string data1 = string.Empty;
        /// <summary>
        /// departmentId, jobNumber, typistId and jobTypeId have no initializer and start at 0, like
        /// authorId.
        /// </summary>
        public int departmentId;
        public string departmentDescription = string.Empty;
        public string jobTypeDescription = string.Empty;
        public string keyField = string.Empty;
        public string macro = string.Empty;
        public string notes = string.Empty;
        public int jobNumber;
        /// <summary>
        /// Starts at 1, so a job whose priority is never assigned reports Priority 1 rather than 0.
        /// </summary>
        public int priority = 1;
        public string recognizedtext = string.Empty;
        public string typistName = string.Empty;
        public int typistId;
        public int jobTypeId;
        /// <summary>
        /// The five user values pair with user1Desc through user5Desc by number: User3 reads user3
        /// and User3Desc reads user3Desc.
        /// </summary>
        public string user1 = string.Empty;
        public string user2 = string.Empty;
        public string user3 = string.Empty;
        public string user4 = string.Empty;
        public string user5 = string.Empty;
        public string user1Desc = string.Empty;
        public string user2Desc = string.Empty;
        public string user3Desc = string.Empty;
        public string user4Desc = string.Empty;
        public string user5Desc = string.Empty;

        /// <summary>
        /// Each getter reads the field on every call, so later assignments to the fields show
        /// through IJobInfo at once.
        /// </summary>
        public int AuthorId { get { return this.authorId; } }
        public string AuthorFirstName { get { return this.authorFirstName; } }
        public string AuthorLastName { get { return this.authorLastName; } }
        public string AuthorTitle { get{return this.authorTitle; } }
        public string AuthorMobile { get{return this.authorMobile; } }
        public string AuthorSalutation { get{return this.authorSalutation; } }
        public string AuthorPhone { get {return this.authorPhone; } }
        public string AuthorEmail { get {return this.authorEmail; } }

        public int TypistId { get { return this.typistId; } }
        public string TypistName { get { return this.typistName; } }
        public int JobTypeId { get { return this.jobTypeId; } }
        public string JobTypeDescription { get { return this.jobTypeDescription; } }

        public int DepartmentId { get { return this.departmentId;} }
        public string DepartmentDescription { get { return this.departmentDescription; } }

        public string Macro { get{return this.macro; } }
        public int JobNumber { get { return this.jobNumber; } }
        public int Priority { get { return this.priority; } }

        public string User1 { get { return this.user1; } }
        public string User2 { get { return this.user2; } }
        public string User3 { get { return this.user3; } }
        public string User4 { get { return this.user4; } }
        public string User5 { get { return this.user5; } }

        public string User1Desc { get { return this.user1Desc; } }
        public string User2Desc { get { return this.user2Desc; } }
        public string User3Desc { get { return this.user3Desc; } }
        public string User4Desc { get { return this.user4Desc; } }
        public string User5Desc { get { return this.user5Desc; } }
        public string KeyField { get { return this.keyField; } }
        public string Notes { get { return this.notes; } }

        /// <summary>
        /// Reads the lower-case recognizedtext field; the string fields default to empty, not null.
        /// </summary>
        public string RecognizedText { get { return this.recognizedtext; } }

        public string Data1 { get { return this.data1; } }
    }
}
