/*
 * Statuses run from 1 to 11 with no zero member, so a default JobStatus holds 0, which matches no
 * named status.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum JobStatus : int
  {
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
