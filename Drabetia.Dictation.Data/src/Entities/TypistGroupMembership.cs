namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// One typist's membership of one typist group.
    /// </summary>
    public class TypistGroupMembership
    {
    }
}
