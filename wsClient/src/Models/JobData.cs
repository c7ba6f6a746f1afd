namespace DrabeTia.Client.Models
{
    using System;
    using System.Data;

    /// <summary>
    /// The fields of a job row that the job actions (reject, hold, move, split) decide on.
    /// </summary>
    public class JobData
    {
        public JobData(DataRow row)
        {
            JobNumber = Convert.ToInt32(row["J_JNUMBER"]);
            JobLength = GetInt(row, "J_LENGTH");
            JobSplit = row.Table.Columns.Contains("J_SPLIT") ? Convert.ToString(row["J_SPLIT"]) : string.Empty;
            JobSrStatus = (Constants.JobSrStatus)GetInt(row, "J_SRSTATUS");
            JobStatus = (Constants.JobStatus)GetInt(row, "J_STATUS");
            OnHold = row.Table.Columns.Contains("J_ONHOLD") && !row.IsNull("J_ONHOLD") && Convert.ToBoolean(row["J_ONHOLD"]);
            Password = GetInt(row, "J_PASSWORD");
            TypistGroup = GetInt(row, "J_TGROUP");
            TypistId = row.Table.Columns.Contains("J_TRANS") && !row.IsNull("J_TRANS") ? Convert.ToInt32(row["J_TRANS"]) : (int?)null;
        }

        public int JobNumber { get; private set; }

        /// <summary>The length of the job's audio in seconds.</summary>
        public int JobLength { get; private set; }

        /// <summary>Empty, or the parent (8 characters) or child (12) split key.</summary>
        public string JobSplit { get; private set; }

        public Constants.JobSrStatus JobSrStatus { get; private set; }

        public Constants.JobStatus JobStatus { get; private set; }

        public bool OnHold { get; private set; }

        /// <summary>The job's security level.</summary>
        public int Password { get; private set; }

        public int TypistGroup { get; private set; }

        /// <summary>The typist the job is allocated to; null when it is not allocated.</summary>
        public int? TypistId { get; private set; }

        private static int GetInt(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? Convert.ToInt32(row[column]) : 0;
        }
    }
}
