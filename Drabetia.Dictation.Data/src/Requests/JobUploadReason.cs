/*
 * Reasons run 1 to 7, so a default value of 0 names none of them.
 */
namespace Drabetia.Dictation.Data.Requests
{
  public enum JobUploadReason : int
  {
    NewJob = 1,
    ReviewedJob = 2,
    Import = 3,
    AnyFile = 4,
    ResubmitReviewedJob = 5,
    ReviewedJobAPI = 6,
    ResubmitReviewedJobAPI = 7
  }
}
