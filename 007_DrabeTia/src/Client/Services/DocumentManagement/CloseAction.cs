namespace DrabeTia.Client.Services.DocumentManagement
{
    /// <summary>
    /// How an open document is closed; Custom pairs with the customAction string passed to Close.
    /// </summary>
    public enum CloseAction
    {
        Save,
        Discard,
        Delete,
        Custom,
        // The names the typist's job closes its document with: both keep the typed work.
        SaveDocument = Save,
        ReloadSaved = Save,
    }
}
