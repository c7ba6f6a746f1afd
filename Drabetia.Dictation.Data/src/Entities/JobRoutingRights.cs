/*
 * None is zero, so a default value grants no routing rights.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum JobRoutingRights : int
  {
    None = 0,
    CanChangeJobRouting = 1,
    AdvancedJobRouting = 2,
  }
}
