namespace DrabeTia.Client.Aspects
{
    /// <summary>
    /// A delegate that represents the setter of a property.
    /// </summary>
    /// <typeparam name="T">The type of the parameter of the setter.</typeparam>
    /// <param name="arument1">The value to pass into to the Setter</param>
    public delegate void MethodSetter<in T>(T arument1);
}
