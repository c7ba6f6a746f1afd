/*
 * Flat row that joins department, job type, typist and typist group values; every key except
 * GroupId is nullable, so a row can lack a department, job type or typist.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class FullTypistListDto
    {
        [DisplayName("DT_DEPTID")]
        public int? Department { get; set; }

        [DisplayName("DT_JOBTYPE")]
        public int? DepartmentJobType { get; set; }

        [DisplayName("ID")]
        public int? Id { get; set; }

        [DisplayName("NAME")]
        [StringLength(61)]
        public string Name { get; set; }

        [DisplayName("TG_DESC")]
        [StringLength(30)]
        public string GroupName { get; set; }
        
        [DisplayName("TG_ID")]
        public int GroupId { get; set; }
        
        /// <summary>
        /// Nullable bool, so an unknown state stays separate from false.
        /// </summary>
        [DisplayName("T_LOGGEDON")]
        public bool? LoggedOn { get; set; }
    }
}
