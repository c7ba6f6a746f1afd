namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// An interface to expose a SetValue() method.
	/// </summary>
	/// <typeparam name="T">The argument type of SetValue(T value)</typeparam>
	public interface ISetter<in T>
	{
		/// <summary>
		/// Contravariant, so an ISetter of a base type accepts derived values.
		/// </summary>
		void SetValue(T value);
	}
}
