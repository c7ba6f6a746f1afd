/*
 * Wraps a single value in a one-element array, list or queryable; the list and the queryable are
 * both built from that array.
 */
using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
	public static class TExtensions
	{
		public static IQueryable<T> AsSingleQueryable<T>(this T value)
		{
			return value.AsSingleArray().AsQueryable();
		}

		public static IList<T> AsSingleList<T>(this T value)
		{
			return value.AsSingleArray().ToList();
		}

		public static T[] AsSingleArray<T>(this T value)
		{
			return new[] { value };
		}
	}
}
