namespace DrabeTia.Client.Aspects
{
    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    /// <typeparam name="TA">The type of the argument 1.</typeparam>
    /// <typeparam name="TR">The type of the result.</typeparam>
    public delegate TR MethodBehavior<in TA, out TR>(TA arument);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    /// <typeparam name="TA1">The type of the argument 1.</typeparam>
    /// <typeparam name="TA2">The type of the argument 2.</typeparam>
    /// <typeparam name="TR">The type of the result.</typeparam>
    public delegate TR MethodBehavior<in TA1, in TA2, out TR>(TA1 argument1, TA2 argument2);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    /// <typeparam name="TA1">The type of the argument 1.</typeparam>
    /// <typeparam name="TA2">The type of the argument 2.</typeparam>
    /// <typeparam name="TA3">The type of the argument 3.</typeparam>
    /// <typeparam name="TR">The type of the result.</typeparam>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, out TR>(TA1 argument1, TA2 argument2, TA3 argument3);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    /// <typeparam name="TA1">The type of the argument 1</typeparam>
    /// <typeparam name="TA2">The type of the argument 2</typeparam>
    /// <typeparam name="TA3">The type of the argument 3</typeparam>
    /// <typeparam name="TA4">The type of the argument 4</typeparam>
    /// <typeparam name="TR">The type of the result</typeparam>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, out TR>(
        TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, out TR>(
        TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, out TR>(
        TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, in TA7, out TR>(
        TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6, TA7 argument7);

    /// <summary>
    /// Delegate that wraps around a method.
    /// </summary>
    public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, in TA7, in TA8, out TR>(
        TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6, TA7 argument7,
        TA8 argument8);
}
