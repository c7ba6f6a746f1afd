namespace Drabetia.Dictation.Core.Globalization
{
    /// <summary>
    /// The languages the client is translated into; None stands for an unrecognised language.
    /// </summary>
    public enum SupportedLanguages
    {
        None,
        English,
        French,
        German,
        Dutch,
        Danish,
        Swedish,
        Italian,
        Spanish,
        Polish,
        Portuguese
    }
}
