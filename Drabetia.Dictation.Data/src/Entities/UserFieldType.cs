/*
 * Values are character codes: Alpha is 65 ('A'), Numeric is 84 ('T') and Voice is 86 ('V').
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum UserFieldType : int
  {
    None = 0,
    Alpha = (int)'A',		// A
    Numeric = (int)'T',		// T
    Voice = (int)'V' 		// V
  }
}
