/*
 * Holds the DT_ field names as string constants, each one's value spelled exactly like its own
 * name.
 */
namespace DrabeTia.Client
{
    public class DeptTypeTableFields
    {
        public const string DT_DEPTID = "DT_DEPTID"; 
        public const string DT_JOBTYPE = "DT_JOBTYPE";
        public const string DT_MACRO = "DT_MACRO";
        public const string DT_TRANGRP = "DT_TRANGRP";
        public const string DT_SRTOPIC = "DT_SRTOPIC";
        public const string DT_SRTOPIC2 = "DT_SRTOPIC2";
    }
}
