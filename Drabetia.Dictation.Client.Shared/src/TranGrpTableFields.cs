namespace DrabeTia.Client
{
    /// <summary>
    /// Column names for the typist group table; values must match the database columns.
    /// </summary>
    public class TranGrpTableFields
    {
        public const string TG_DESC="TG_DESC";
        public const string TG_ID="TG_ID";
    }
}
