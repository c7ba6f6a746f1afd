namespace Drabetia.Dictation.Core.Views
{
	/// <summary>
	/// How a dialog was closed, independent of the UI toolkit; the numbers match the Windows
	/// Forms values.
	/// </summary>
	public enum DialogResult
	{
		None = 0,
		OK = 1,
		Cancel = 2,
		Abort = 3,
		Retry = 4,
		Ignore = 5,
		Yes = 6,
		No = 7
	}
}
