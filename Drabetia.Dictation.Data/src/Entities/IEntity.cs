/*
 * Gives each entity a readable and writable integer Id.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public interface IEntity
  {
    int Id { get; set; }
  }
}
