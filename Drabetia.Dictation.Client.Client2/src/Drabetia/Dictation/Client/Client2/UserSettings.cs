namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// Values of the typist's AllowedToManage right (the server's T_MANAGER): 0 manages nothing,
	/// 1 manages the typist's own groups, 2 manages every group.
	/// </summary>
	public static class UserSettings
	{
		public const int ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO = 0;

		public const int ALLOWANCE_MANAGER_FOR_ALL_GROUPS_YES = 2;
	}
}
