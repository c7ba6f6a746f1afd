/*
 * Workflow states of a job, numbered 0 through 11, running from outbox and authoring through
 * review, waiting and typing stages to completed.
 */
namespace ImportToMobileWebServiceAddIn
{
    public enum JobStatus
    {
        wsStatusOutbox = 0,
        wsStatusAuthoring = 1,
        wsStatusOpen = 2,
        wsStatusWaitPreTypeReview = 3,
        wsStatusPreTypeReview = 4,
        wsStatusWaitForTyping = 5,
        wsStatusWaitFurtherInfo = 6,
        wsStatusInTypistQueue = 7,
        wsStatusBeingTyped = 8,
        wsStatusWaitPostTypeReview = 9,
        wsStatusPostTypeReview = 10,
        wsStatusCompleted = 11
    }
}
