namespace DrabeTia.Client.Aspects.Interceptors
{
    /// <summary>
    /// Interface for a class whose member acts as a getter.
    /// </summary>
    /// <typeparam name="T">The returned type of the getter.</typeparam>
    public interface IGetter<out T>
    {
        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns>The value of the property.</returns>
        T GetValue();
    }
}
