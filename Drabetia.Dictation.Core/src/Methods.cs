using System;
namespace Drabetia.Dictation.Core
{
	/// <summary>
	/// General Delegate for all void Methods with no arguments passed.
	/// </summary>
	public delegate void MethodBehavior();
	/// <summary>
	/// General Delegate for all void Methods with one argument passed.
	/// </summary>
	/// <typeparam name="TA">First type passed.</typeparam>
	public delegate void MethodBehavior<in TA>(TA arument1);
	/// <summary>
	/// General Delegate for all Methods with one argument passed.
	/// </summary>
	/// <typeparam name="TA">First type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA, out TR>(TA arument);
	/// <summary>
	/// General Delegate for all Methods with two arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, out TR>(TA1 argument1, TA2 argument2);
	/// <summary>
	/// General Delegate for all Methods with three arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, out TR>(TA1 argument1, TA2 argument2, TA3 argument3);
	/// <summary>
	/// General Delegate for all Methods with four arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TA4">Fourth type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, out TR>(TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4);
	/// <summary>
	/// General Delegate for all Methods with five arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TA4">Fourth type passed.</typeparam>
	/// <typeparam name="TA5">Fifth type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, out TR>(TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5);
	/// <summary>
	/// General Delegate for all Methods with six arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TA4">Fourth type passed.</typeparam>
	/// <typeparam name="TA5">Fifth type passed.</typeparam>
	/// <typeparam name="TA6">Sixth type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, out TR>(TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6);
	/// <summary>
	/// General Delegate for all Methods with seven arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TA4">Fourth type passed.</typeparam>
	/// <typeparam name="TA5">Fifth type passed.</typeparam>
	/// <typeparam name="TA6">Sixth type passed.</typeparam>
	/// <typeparam name="TA7">Seventh type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, in TA7, out TR>(TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6, TA7 argument7);
	/// <summary>
	/// General Delegate for all Methods with eight arguments passed.
	/// </summary>
	/// <typeparam name="TA1">First type passed.</typeparam>
	/// <typeparam name="TA2">Second type passed.</typeparam>
	/// <typeparam name="TA3">Third type passed.</typeparam>
	/// <typeparam name="TA4">Fourth type passed.</typeparam>
	/// <typeparam name="TA5">Fifth type passed.</typeparam>
	/// <typeparam name="TA6">Sixth type passed.</typeparam>
	/// <typeparam name="TA7">Seventh type passed.</typeparam>
	/// <typeparam name="TA8">Eighth type passed.</typeparam>
	/// <typeparam name="TR">The delegate's return type.</typeparam>
	public delegate TR MethodBehavior<in TA1, in TA2, in TA3, in TA4, in TA5, in TA6, in TA7, in TA8, out TR>(TA1 argument1, TA2 argument2, TA3 argument3, TA4 argument4, TA5 argument5, TA6 argument6, TA7 argument7, TA8 argument8);

	/// <summary>
	/// General delegate for getter calls.
	/// </summary>
	/// <typeparam name="T">The getter's return type.</typeparam>
	public delegate T MethodGetter<out T>();
	/// <summary>
	/// General delegate for setter calls.
	/// </summary>
	/// <typeparam name="T">The setter's first argument type.</typeparam>
	public delegate void MethodSetter<in T>(T arument1);
}
