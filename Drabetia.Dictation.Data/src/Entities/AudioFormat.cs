/*
 * None is zero, so an unset or default AudioFormat reads as None.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum AudioFormat : int
  {
    None = 0,
    Vox8K = 1,
    Gsm8K = 2,
    Gsm11K = 3,
    Gsm22K = 4,
    SpeexLow = 5,
    SpeexMedium = 6,
    SpeexHigh = 7,
  }
}
