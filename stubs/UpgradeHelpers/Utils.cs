// Stand-in for the VB6 upgrade helper library (UpgradeHelpers.VB6.Utils): the conversions,
// formatting, array and error-handling helpers that the upgraded code calls.
using System;
using System.Globalization;
using System.Reflection;

namespace UpgradeHelpers.VB6.Utils
{
	public static class ReflectionHelper
	{
		/// <summary>
		/// The value itself, with the object reference unwrapped from the ref temporary.
		/// </summary>
		public static object GetPrimitiveValue(object value)
		{
			return value;
		}

		/// <summary>
		/// The value converted to T the way VB converts a Variant (null gives T's default).
		/// </summary>
		public static T GetPrimitiveValue<T>(object value)
		{
			if (value == null || value is DBNull)
			{
				return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
			}
			if (value is T)
			{
				return (T)value;
			}
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.CurrentCulture);
		}
	}

	public static class StringsHelper
	{
		/// <summary>
		/// VB's Format: a number (or numeric text) through the format pattern, e.g. 42 with
		/// "000000" gives "000042"; other values as their text.
		/// </summary>
		public static string Format(object value, string format)
		{
			if (value is string text)
			{
				double number;
				if (!double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
				{
					return text;
				}
				value = number;
			}
			var formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value);
		}

		/// <summary>
		/// The text as a double, 0 when it is not a number.
		/// </summary>
		public static double ToDoubleSafe(string value)
		{
			double number;
			return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number) ? number : 0;
		}
	}

	public static class ArraysHelper
	{
		/// <summary>
		/// An array of the given length whose strings start empty, as VB's do.
		/// </summary>
		public static T[] InitializeArray<T>(int length)
		{
			var result = new T[length];
			if (typeof(T) == typeof(string))
			{
				for (int i = 0; i < length; i++)
				{
					result[i] = (T)(object)string.Empty;
				}
			}
			return result;
		}
	}

	public static class MemoryHelper
	{
		/// <summary>
		/// Hands back the new object for the field; the old one is left to the garbage collector.
		/// </summary>
		public static T ReleaseAndCleanObject<T>(T oldValue, T newValue)
		{
			return newValue;
		}

		public static void ReleaseAndCleanObject(object value)
		{
		}

		public static void ReleaseMemory()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Copies the text into the fixed-length char array, padding the rest with nulls.
		/// </summary>
		public static void CopyValueToArray(char[] target, string value)
		{
			value = value ?? string.Empty;
			for (int i = 0; i < target.Length; i++)
			{
				target[i] = i < value.Length ? value[i] : '\0';
			}
		}
	}

	public static class ErrorHandlingHelper
	{
		/// <summary>
		/// VB's On Error Resume Next: runs each step in turn, going on past any that fails.
		/// </summary>
		public static void ResumeNext(params Action[] steps)
		{
			foreach (var step in steps)
			{
				try
				{
					step();
				}
				catch
				{
				}
			}
		}
	}

	public static class AssemblyHelper
	{
		/// <summary>
		/// The assembly's title attribute, or its name when it has none.
		/// </summary>
		public static string GetTitle(Assembly assembly)
		{
			var title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
			return title != null && title.Title.Length > 0 ? title.Title : assembly.GetName().Name;
		}
	}
}
