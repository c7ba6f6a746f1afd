namespace DrabeTia.Client
{
	/// <summary>
	/// Column names for the table linking typist groups to typists.
	/// </summary>
	public class TranGrpMTableFields
	{
        public const string TGM_GROUP = "TGM_GROUP";
        public const string TGM_TRANID = "TGM_TRANID";
	}
}
