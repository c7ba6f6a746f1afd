namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// A department with its job totals and backlog (BlJobs, BlSecs).
    /// </summary>
    public class Department : INamedEntity
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int? PrName { get; set; }
        public virtual int TotalJobs { get; set; }
        public virtual int TotalSeconds { get; set; }
        public virtual int BlJobs { get; set; }
        public virtual int BlSecs { get; set; }
    }
}
