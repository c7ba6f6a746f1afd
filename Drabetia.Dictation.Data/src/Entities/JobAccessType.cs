/*
 * wsNoAccess is zero, so a default value grants no access.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum JobAccessType : int
  {
    wsNoAccess = 0,
    wsReadOnly = 1,
    wsReadWrite = 2,
  }
}
