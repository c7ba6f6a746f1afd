/*
 * Read-only details of one job that are passed to a document manager's Open: author contact data,
 * typist, job type and department with descriptions, macro, number, priority, user fields, notes
 * and recognized text.
 */
namespace DrabeTia.Client.Services.DocumentManagement
{
    public interface IJobInfo
    {
        int AuthorId { get; }
        string AuthorFirstName { get; }
        string AuthorLastName { get; }
        string AuthorTitle { get; }
        string AuthorMobile { get; }
        string AuthorSalutation { get; }
        string AuthorPhone { get; }
        string AuthorEmail { get; }

        int TypistId { get; }

        string TypistName { get; }

        int JobTypeId { get; }
        string JobTypeDescription { get; }

        int DepartmentId { get; }
        string DepartmentDescription { get; }

        string Macro { get; }
        int JobNumber { get; }
        int Priority { get; }
        /// <summary>
        /// User1 to User5 pair by number with User1Desc to User5Desc, which give each value's
        /// label.
        /// </summary>
        string User1 { get; }
        string User2 { get; }
        string User3 { get; }
        string User4 { get; }
        string User5 { get; }

        string User1Desc { get; }
        string User2Desc { get; }
        string User3Desc { get; }
        string User4Desc { get; }
        string User5Desc { get; }

        string KeyField { get; }
        string Notes { get; }
        string RecognizedText { get; }
        string Data1 { get; }
    }
}
