/*
 * One typist activity record, identified by the typist, the date and a one-character type. The
 * other fields are measurements that equality ignores, so two records with the same key but
 * different seconds or cost count as equal.
 */
using System;
using System.Runtime.CompilerServices;
using Drabetia.Dictation.Core;

namespace Drabetia.Dictation.Data.Entities
{
    public class TypistLog
    {
        public virtual int TypistId { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual char Type { get; set; }
        public virtual int InactivitySeconds { get; set; }
        public virtual int BreakSeconds { get; set; }
        public virtual int JobNumber { get; set; }
        public virtual int TypingSeconds { get; set; }
        public virtual int JobLength { get; set; }
        public virtual int TotalTimeSpent { get; set; }
        public virtual double Difficulty { get; set; }
        public virtual bool IsJobCompleted { get; set; }
        public virtual float JobCost { get; set; }

        public virtual bool Equals(TypistLog other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Date.Equals compares ticks, so records that differ by any fraction of a second stay
            // distinct.
            return other.TypistId == TypistId && other.Date.Equals(Date) && other.Type == Type;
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
            // An exact runtime type check, so a subclass instance never equals a plain TypistLog.
            if (obj.GetType() != typeof (TypistLog))
            {
                return false;
            }
            return Equals((TypistLog) obj);
        }

        /// <summary>
        /// Mixes the same three key fields that Equals compares. For TypistId 1 the seed becomes
        /// 397, which is then XORed with the date's hash, multiplied by 397 again and XORed with
        /// the type's hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Lets the multiplications wrap on overflow instead of throwing.
            unchecked
            {
                int result = TypistId;
                result = (result * 397) ^ Date.GetHashCode();
                result = (result * 397) ^ Type.GetHashCode();
                return result;
            }
        }
    }
}
