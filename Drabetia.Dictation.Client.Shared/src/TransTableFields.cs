namespace DrabeTia.Client
{
	/// <summary>
	/// Column names for the typist table; each value matches the database column exactly.
	/// </summary>
	public class TransTableFields
	{
		public const string T_ID = "T_ID";
		public const string T_LOGGEDON = "T_LOGGEDON";
		public const string T_LOGGEDONCOMPUTER = "T_LOGGEDONCOMPUTER";
		public const string T_NAME = "T_NAME";
	}
}
