/*
 * wsSourceTelephone is zero, so an unset JobSource reads as telephone.
 */
namespace Drabetia.Dictation.Data.Entities
{

  public enum JobSource : int
  {
    wsSourceTelephone = 0,
    wsSourcePC = 1,
    wsSourceManual = 2,
    wsSourceInternet = 3,
    wsSourceInternetImporter = 4
  }
}
