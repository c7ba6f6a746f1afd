namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Whether a dictation file holds a verbal comment.
	/// </summary>
	public enum VerbalCommentStatus
	{
		NotIncluded = 0,
		Included = 1
	}
}
