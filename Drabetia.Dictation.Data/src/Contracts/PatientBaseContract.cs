/*
 * Site-scoped patient identity made up of an id, three name parts, an optional birth date and a
 * sex.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class PatientBaseContract : SiteSpecificContract
    {
        [DataMember]
        public virtual string Id { get; set; }

        /// <summary>
        /// StringLength(30) is checked only by DataAnnotations validation, not by serialization. A
        /// 31-character name fails validation, while null passes.
        /// </summary>
        [DataMember]
        [StringLength(30)]
        public virtual string FirstName { get; set; }

        [DataMember]
        [StringLength(30)]
        public virtual string MiddleName { get; set; }

        [DataMember]
        [StringLength(30)]
        public virtual string LastName { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date can be sent as no value.
        /// </summary>
        [DataMember]
        public virtual DateTime? DateOfBirth { get; set; }

        [DataMember]
        public virtual GenderContract Sex { get; set; }
    }
}
