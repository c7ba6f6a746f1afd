namespace Drabetia.Dictation.Data.Requests
{
	/// <summary>
	/// One flag in slot 7 chooses between adding and removing.
	/// </summary>
	public class TypistGroupParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public int TypistId { get; set; }

		[Parameter(6)]
		public int TypistGroupId { get; set; }

		/// <summary>
		/// True to add to the group - false to remove from group.
		/// </summary>
		[Parameter(7)]
		public bool AddToGroup { get; set; }
	}
}
