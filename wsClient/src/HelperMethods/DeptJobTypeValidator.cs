namespace DrabeTia.Client
{
    using System;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Whether a job type belongs to a department: the lookup table DEPTTYPE pairs them.
    /// </summary>
    public static class DeptJobTypeValidator
    {
        public static bool IsValidDeptJobTypeCombo(DataSet lookupData, int deptId, int jobTypeId)
        {
            var deptTypes = lookupData?.Tables["DEPTTYPE"];
            if (deptTypes == null) return false;
            return deptTypes.Rows.Cast<DataRow>().Any(row =>
                Convert.ToInt32(row["DT_DEPTID"]) == deptId && Convert.ToInt32(row["DT_JOBTYPE"]) == jobTypeId);
        }
    }
}
