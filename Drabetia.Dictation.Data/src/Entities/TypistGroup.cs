/*
 * A named group of typists, holding its jobs, its member links and cached workload totals.
 * Identity rests only on Id, for both equality and hashing.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Entities
{
    public class TypistGroup : INamedEntity
    {
        /// <summary>
        /// Both lists start empty so that adding to them never needs a null check after
        /// construction.
        /// </summary>
        public TypistGroup()
        {
            Jobs = new List<Job>();
            Members = new List<TypistGroupMembership>();
        }

        #region INamedEntity Members

        public virtual int Id { get; set; }
        public virtual string Name { get; set; }

        #endregion

        public virtual IList<Job> Jobs { get; set; }
        public virtual IList<TypistGroupMembership> Members { get; set; }

        /// <summary>
        /// Plain stored totals: nothing here recomputes them from Jobs or Members, so they can fall
        /// out of step with those lists.
        /// </summary>
        public virtual int TotalJobs { get; set; }
        public virtual int TotalSeconds { get; set; }
        public virtual int TotalBackLogJobs { get; set; }
        public virtual int TotalBackLogSeconds { get; set; }

        public virtual int? TotalMembers { get; set; }
        public virtual int TotalAllocatedJobs { get; set; }
        public virtual int TotalAllocatedSeconds { get; set; }
        public virtual long? LastUpdate { get; set; }

        public virtual bool Equals(TypistGroup other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Only Id is compared, so two unsaved groups that both still have Id 0 count as equal
            // even if their names differ.
            return other.Id == Id;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj as TypistGroup);
        }

        /// <summary>
        /// The hash is the Id itself. If a group is placed in a HashSet before its Id is assigned,
        /// it goes into the wrong bucket once the Id changes.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }
    }
}
