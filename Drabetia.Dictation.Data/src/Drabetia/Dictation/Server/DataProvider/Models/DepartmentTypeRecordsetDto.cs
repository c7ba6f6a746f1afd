/*
 * One row that pairs a department with a job type and carries an optional typist group and three
 * length-limited strings, each tagged with a DT_-prefixed DisplayName.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class DepartmentTypeRecordsetDto
    {
        [DisplayName("DT_DEPTID")]
        public int Department { get; set; }

        [DisplayName("DT_JOBTYPE")]
        public int JobType { get; set; }

        /// <summary>
        /// Nullable, unlike Department and JobType, so a row can have no typist group.
        /// </summary>
        [DisplayName("DT_TRANGRP")]
        public int? TypistGroup { get; set; }

        [DisplayName("DT_MACRO")]
        [StringLength(36)]
        public string Macro { get; set; }

        [DisplayName("DT_SRTOPIC")]
        [StringLength(128)]
        public string SRTopic { get; set; }

        [DisplayName("DT_SRTOPIC2")]
        [StringLength(128)]
        public string SRTopic2 { get; set; }
    }
}
