/*
 * Serializable snapshot of a user's password-change and lockout state.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts.Speech
{
	[DataContract]
	public class UserAuthenticationStatusContract
	{
		[DataMember]
		public virtual DateTime? DatePasswordChanged { get; set; }
		[DataMember]
		public virtual DateTime? DateLockedOut { get; set; }
		[DataMember]
		public virtual int FailedLoginCount { get; set; }
		[DataMember]
		public virtual bool HasUserEverChangedPassword { get; set; }
        /// <summary>
        /// Unlike the members above, this property is not virtual, so a subclass cannot override
        /// it.
        /// </summary>
        [DataMember]
        public bool PasswordChangeRequired { get; set; }
	}
}
