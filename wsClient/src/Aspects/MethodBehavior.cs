namespace DrabeTia.Client.Aspects
{
    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    public delegate void MethodBehavior();
}
