/*
 * Values are character codes, so High (72) sorts below Low (76) and Medium (77).
 */
namespace Drabetia.Dictation.Data.Entities
{

  public enum AuthorJobPriority : int
  {
    None = 0,
    Low = (int)'L',   // L
    Medium = (int)'M', // M
    High = (int)'H'  // H

  }
}
