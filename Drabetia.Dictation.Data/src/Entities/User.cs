/*
 * Abstract base for user entities: contact details, login state and lockout fields, plus a
 * UserType read through Login. Under the data contract, only Department is a DataMember, so
 * DataContractSerializer writes only that field, and Author is registered as a known subtype.
 * Equality requires the same runtime type and the same Id, SecurityCode and UserType.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Entities
{
    [KnownType(typeof(Author))]
    [DataContract]
    public abstract class User : IUser
    {
        #region IUser Members

        public virtual int Id { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string Email { get; set; }
        public virtual string SecurityCode { get; set; }
        public virtual string Language { get; set; }
        public virtual string UserName { get; set; }
        public virtual string SpeechRecognitionLanguage { get; set; }
        public virtual string SpeechRecognitionLanguage2 { get; set; }

        public virtual string NtUser { get; set; }
        public virtual DateTime? DatePasswordChanged { get; set; }
        public virtual DateTime? DateLockedOut { get; set; }
        public virtual int FailedLoginCount { get; set; }
        public virtual bool PasswordChanged { get; set; }
        public virtual int Access { get; set; }
        public virtual bool LoggedOn { get; set; }
        public virtual string LoggedOnComputer { get; set; }
        public virtual DateTime? LastAccessDate { get; set; }

        [DataMember]
        public virtual Department Department { get; set; }
        /// <summary>
        /// Reads through Login, so a null Login throws here; Typist overrides this to avoid that.
        /// </summary>
        public virtual UserType UserType
        {
            get { return Login.UserType; }
        }
        public virtual UserLogin Login { get; set; }
        public virtual string WorkPhone { get; set; }
        public virtual string Mobile { get; set; }
        public virtual string Fax { get; set; }
        public virtual string Pager { get; set; }
        public virtual string Notes { get; set; }
        public virtual int? Mailbox { get; set; }

        public virtual string DmpeUserId { get; set; }
        public virtual string DmpePassword { get; set; }

        public virtual int? SpeechKitPartnerId { get; set; }
        
        #endregion

        public override string ToString()
        {
            // The doubled braces are literal, so a typist with Id 12 prints as "{Typist 12}".
            return string.Format("{{{0} {1}}}", UserType, Id);
        }

        /// <summary>
        /// There is no null check here: Equals(object) and Typist's Equals screen out null before
        /// calling it. string.Equals treats two null SecurityCodes as equal.
        /// </summary>
        protected bool Equals(User other)
        {
            return Id == other.Id && string.Equals(SecurityCode, other.SecurityCode) && UserType == other.UserType;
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
            // An exact type match keeps an Author from ever equaling a Typist that has the same
            // Id.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((User) obj);
        }

        /// <summary>
        /// A null SecurityCode contributes 0. The fields match Equals, so equal users share a hash.
        /// Because UserType is read here, a base User with a null Login would throw.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = Id;
                result = (result*397) ^ (SecurityCode != null ? SecurityCode.GetHashCode() : 0);
                result = (result*397) ^ UserType.GetHashCode();
                return result;
            }
        }

    }
}
