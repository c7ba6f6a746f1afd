using System;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Reads and writes one mapped property of a model.
	/// </summary>
	public interface IPropertyAccessor
	{
		string Name { get; }

		bool CanWrite { get; }

		bool CanRead { get; }

		Type PropertyType { get; }

		object DeclaringType { get; }

		void SetValue(object target, object value, object[] index);

		object GetValue(object target, object[] index);
	}
}
