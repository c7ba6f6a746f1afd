/*
 * Reasons run 1 to 8 with no zero member, so a default value matches none of them.
 */
namespace Drabetia.Dictation.Data.Requests
{
  public enum JobRequestReason : int
  {
    ForAuthoring = 1,
    ForReview = 2,
    ForReviewReadOnly = 3,
    ForTyping = 4,
    NewJob = 5,
    ForTypingReadOnly = 6,
	ForReviewAPI = 7,
	ForReviewReadOnlyAPI = 8
  }
}
