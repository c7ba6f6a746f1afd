/*
 * High is zero, so an unset JobPriority defaults to High.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum JobPriority : int
  {
    High = 0,
    Normal = 1
  }
}
