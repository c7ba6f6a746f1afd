namespace DrabeTia.Client.HelperMethods
{
    using System;
    using System.Data;

    /// <summary>
    /// One membership of a typist in a typist group (a TRANGRPM row).
    /// </summary>
    public class GroupData
    {
        public GroupData(int groupId, int typistId)
        {
            GroupId = groupId;
            TypistId = typistId;
        }

        public GroupData(DataRow row)
            : this(Convert.ToInt32(row["TGM_GROUP"]), Convert.ToInt32(row["TGM_TRANID"]))
        {
        }

        public int GroupId { get; private set; }

        public int TypistId { get; private set; }
    }
}
