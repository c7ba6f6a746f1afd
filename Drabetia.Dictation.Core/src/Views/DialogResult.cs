namespace Drabetia.Dictation.Core.Views
{
    /// <summary>
    /// How a dialog was closed, free of any UI toolkit; the numbers are those of Windows Forms, so
    /// a form's result converts by a cast.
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
