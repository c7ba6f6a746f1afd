namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// The credentials a user signs in with, at one facility; the user kind of an author comes
    /// from here.
    /// </summary>
    public class UserLogin : IEntity
    {
        public virtual int Id { get; set; }
        public virtual string Password { get; set; }
        public virtual string EmailAddress { get; set; }
        public virtual Facility Facility { get; set; }
        public virtual UserType UserType { get; set; }
    }
}
