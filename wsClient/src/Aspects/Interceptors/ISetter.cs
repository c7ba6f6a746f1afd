namespace DrabeTia.Client.Aspects.Interceptors
{
    /// <summary>
    /// Interface for a class whose member acts as a setter.
    /// </summary>
    /// <typeparam name="T">The type of the parameter of the setter.</typeparam>
    public interface ISetter<in T>
    {
        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="value">The value to set.</param>
        void SetValue(T value);
    }
}
