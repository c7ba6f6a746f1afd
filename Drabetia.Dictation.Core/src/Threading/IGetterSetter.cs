namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// An interface to expose a GetValue(), SetValue() method.
	/// </summary>
	/// <typeparam name="T">The return type, as well as the argument type.</typeparam>
	public interface IGetterSetter<T> : IGetter<T>, ISetter<T>
    {
    }
}
