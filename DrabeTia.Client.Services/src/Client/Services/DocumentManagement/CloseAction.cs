/*
 * Ways to close a document; Custom goes with Close's customAction string.
 */
namespace DrabeTia.Client.Services.DocumentManagement
{
    public enum CloseAction
    {
        Save,
        Discard,
        Delete,
        Custom,
    }
}
