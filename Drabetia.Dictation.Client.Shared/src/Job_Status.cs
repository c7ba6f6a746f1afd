namespace DrabeTia.Client
{
	/// <summary>
	/// A job's status (J_STATUS) on the typist's path, as the server numbers it.
	/// </summary>
	public enum Job_Status
	{
		Awaiting_typing = 5,
		Assigned = 7,
		Being_typed = 8
	}
}
