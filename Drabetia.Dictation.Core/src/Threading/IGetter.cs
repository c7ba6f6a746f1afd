namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// An interface to expose a GetValue() method.
	/// </summary>
	/// <typeparam name="T">The return type of GetValue()</typeparam>
	public interface IGetter<out T>
	{
		/// <summary>
		/// Covariant out parameter, so an IGetter of a derived type can be used as an IGetter of
		/// its base type.
		/// </summary>
		T GetValue();
	}
}
