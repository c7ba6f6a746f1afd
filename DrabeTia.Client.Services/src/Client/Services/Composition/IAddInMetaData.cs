namespace Drabetia.Client.Services.Composition
{
    /// <summary>
    /// Provides metadata for MEF AddIn registration.
    /// </summary>
    public interface IAddInMetaData
    {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Metadata read from an add-in's export without creating the add-in itself.
        /// </summary>
        string Publisher { get; }
        string Version { get; }
        string Description { get; }
    }
}
