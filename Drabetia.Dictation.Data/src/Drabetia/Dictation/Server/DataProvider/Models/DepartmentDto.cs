/*
 * Flat department record holding integer counters, a name capped at 30 characters and a nullable
 * PrName, with each property tagged by an upper-case DisplayName that differs from its property
 * name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class DepartmentDto
    {
        [DisplayName("D_ID")]
        public int Id { get; set; }

        [DisplayName("D_DESC")]
        [StringLength(30)]
        public string Name { get; set; }

        [DisplayName("D_TOTJOBS")]
        public int TotalJobs { get; set; }

        [DisplayName("D_TOTSECS")]
        public int TotalSeconds { get; set; }

        [DisplayName("D_BLJOBS")]
        public int BlJobs { get; set; }

        [DisplayName("D_BLSECS")]
        public int BlSecs { get; set; }

        /// <summary>
        /// PrName is the only nullable member here, so null stays distinct from 0.
        /// </summary>
        [DisplayName("D_PRNAME")]
        public int? PrName { get; set; }
    }
}
