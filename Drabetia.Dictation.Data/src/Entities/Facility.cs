namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// The site a login belongs to; identities show its name.
    /// </summary>
    public class Facility : INamedEntity
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
    }
}
