/*
 * Import stages of a job, numbered in ascending order from 0 up to 100 for the final outcomes.
 */
namespace ImportToMobileWebServiceAddIn
{
    public enum JobImportStatus
    {
        Started = 0,
        PreChecksCompleted = 10,
        Decrypted = 20,
        Converted = 50,
        Uploaded = 90,
        Completed = 100,
        Error = 100,
        Canceled = 100
    }
}
