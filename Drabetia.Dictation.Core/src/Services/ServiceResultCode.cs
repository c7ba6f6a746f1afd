namespace Drabetia.Dictation.Core.Services
{
    /// <summary>
    /// How a call to a service ended.
    /// </summary>
    public enum ServiceResultCode
    {
        Success,
        Failed,
        Error,
        /// <summary>
        /// An error the service reports with its own, more specific, result.
        /// </summary>
        SpecializedError
    }
}
