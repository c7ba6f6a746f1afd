namespace DrabeTia.Client.Aspects
{
    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    /// <typeparam name="TA">The type of the argument 1.</typeparam>
    public delegate void MethodBehavior<in TA>(TA arument1);
}
