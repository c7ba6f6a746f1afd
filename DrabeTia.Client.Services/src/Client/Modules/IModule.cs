namespace Drabetia.Client.Modules
{
    /// <summary>
    /// A startable unit of the client; Run begins its work.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Start the module.
        /// </summary>
        void Run();
    }
}
