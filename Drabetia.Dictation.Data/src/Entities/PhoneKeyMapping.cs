/*
 * Drabetia is zero, so an unset PhoneKeyMapping selects that mapping.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum PhoneKeyMapping : int
  {
    Drabetia = 0,
    CPhone = 1,
    Lfh4060 = 2,
    VoiceWrite = 3
  }
}
