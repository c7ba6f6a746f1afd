/*
 * A shorter author record than AuthorRecordsetDto. It holds identity, contact, department, job
 * type and typist fields under the same A_ keys.
 */
namespace Drabetia.Dictation.Server.DataProvider.Models
{
    using System.ComponentModel;

    using System.ComponentModel.DataAnnotations;

    public class AuthorListDto
    {
        [DisplayName("A_ID")]
        public int Id { get; set; }

        /// <summary>
        /// Capped at 92 characters here, against 72 for A_NAME in AuthorJobRecordsetDto.
        /// </summary>
        [DisplayName("A_NAME")]
        [StringLength(92)]
        public string Name { get; set; }

        [DisplayName("A_MOBILE")]
        [StringLength(20)]
        public string Mobile { get; set; }

        [DisplayName("A_EMAIL")]
        [StringLength(100)]
        public string Email { get; set; }

        [DisplayName("A_DEPT")]
        public int Department { get; set; }

        [DisplayName("A_JOBTYPE")]
        public int? JobType { get; set; }

        [DisplayName("A_PREF_TYPIST")]
        public int? PreferredTypist { get; set; }

        [DisplayName("A_ALT_TYPIST")]
        public int? AltTypist { get; set; }
    }
}
