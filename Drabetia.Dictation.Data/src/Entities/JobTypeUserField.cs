namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// A user field of a job type, with the prompts played for it; null means no prompt.
    /// </summary>
    public class JobTypeUserField : UserField
    {
        public virtual int? GetPrompt { get; set; }
        public virtual int? SayPrompt { get; set; }
    }
}
