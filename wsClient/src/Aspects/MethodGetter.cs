namespace DrabeTia.Client.Aspects
{
    /// <summary>
    /// A delegate that represents the getter of a property.
    /// </summary>
    /// <typeparam name="T">The return type of the getter.</typeparam>
    public delegate T MethodGetter<out T>();
}
