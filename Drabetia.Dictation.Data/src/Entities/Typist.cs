/*
 * A typist user whose UserType is fixed to Typist, so it does not depend on a loaded Login. It
 * adds permissions, audio and playbar settings, work totals and several last-seen timestamps on
 * top of User. The Groups list starts empty. Equality and hashing are passed up to User's Id,
 * SecurityCode and UserType comparison.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Entities
{
    public class Typist : User
    {
        public Typist()
        {
            // Groups starts as an empty list so callers can add to it right away; only an explicit
            // assignment through the setter can make it null.
            Groups = new List<TypistGroupMembership>();
        }

        /// <summary>
        /// Overriding this lets Typist skip User's Login lookup, so reading UserType works even
        /// when Login is null.
        /// </summary>
        public override UserType UserType
        {
            get { return UserType.Typist; }
        }

        public virtual bool CanSelectJob { get; set; }

        public virtual bool CanAllocateJobsToSelf { get; set; }

        public virtual TypistManagerType ManagerType { get; set; }

        /// <summary>
        /// The Last…Timestamp values are nullable longs, so null stands apart from zero.
        /// </summary>
        public virtual long? LastJobTimestamp { get; set; }

        public virtual long? LastTypistTimestamp { get; set; }

        public virtual long? LastTypistGroupTimestamp { get; set; }

        public virtual long? LastTypistGroupMembersTimestamp { get; set; }

        public virtual long? LastUpdate { get; set; }

        public virtual IList<TypistGroupMembership> Groups { get; set; }

        public virtual double? Rate { get; set; }

        public virtual bool CanRejectJobs { get; set; }

        public virtual JobRoutingRights JobRouting { get; set; }

        public virtual bool CanChangeJobDetails { get; set; }

        public virtual bool CanChangePassword { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays null rather than taking a TypistAudioDefaults value;
        /// nothing here applies those defaults.
        /// </summary>
        public virtual int? NormalRewindSpeed { get; set; }
        public virtual int? FastRewindSpeed { get; set; }
        public virtual int? PlaybackVolume { get; set; }
        /// <summary>
        /// Unlike the other audio settings this one is not nullable, so a new Typist starts at 0,
        /// not at TypistAudioDefaults.PlaybackSpeed.
        /// </summary>
        public virtual int PlaybackSpeed { get; set; }

        public virtual int? PlaybarTopPosition { get; set; }
        public virtual int? PlaybarLeftPosition { get; set; }

        public virtual string WordProcessor { get; set; }

        public virtual bool UseLocalDrive { get; set; }

        /// <summary>
        /// Still mapped, but any use raises a compiler warning.
        /// </summary>
        [Obsolete]
        public virtual DateTime? DateFirstAccessed { get; set; }

        public virtual string TimeUpdateTypingCompleted { get; set; }
        public virtual int? AverageSpeed { get; set; }
        public virtual int? TotalJobs { get; set; }
        public virtual int? TotalSeconds { get; set; }
        public virtual int? TotalBackLogJobs { get; set; }
        public virtual int? TotalBackLogSeconds { get; set; }
        public virtual int? JobsDone { get; set; }
        public virtual int? SecondsDone { get; set; }
        public virtual int? PauseRewindSeconds { get; set; }
        public virtual bool SyncSpeechRecognitionText { get; set; }
        public virtual bool InternetEnabled { get; set; }
        public virtual PhoneKeyMapping? PhoneKeyMapping { get; set; }
        public virtual string Keypad { get; set; }

        public virtual bool CanImportJobs { get; set; }
        public virtual bool? CanUseChat { get; set; }
        public virtual bool CanSplitJobs { get; set; }

        /// <summary>
        /// base.Equals with a Typist argument resolves to User's protected Equals(User), which
        /// compares Id, SecurityCode and UserType. The null check comes first because that method
        /// does not test for null.
        /// </summary>
        public virtual bool Equals(Typist other)
        {
            return other != null && base.Equals(other);
        }

        /// <summary>
        /// The "as" cast also accepts subclasses of Typist, unlike User's exact-type check, so a
        /// derived instance with the same three key values compares equal from this side.
        /// </summary>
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
            return Equals(obj as Typist);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal typists always share a hash.
            return base.GetHashCode();
        }
    }
}
