using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    /// <summary> WARNING: Using Comparer is much slower than the == overloads WARNING </summary>

    public static class Equality
    {
        /// <summary>
        /// This is the most performant was to compare objects.
        /// It won't cause the compiler to invoke the == operator overloads, only reference checks.
        /// </summary>
        public static bool IsEqual(object originalValue, object newValue)
        {
            // Both parameters are typed object, so this is a reference check. Two nulls count as
            // equal.
            if (originalValue == newValue) //STILL OBJECT COMPARE HERE but it's a reference compare
            {
                return true;
            }

            // Past the reference check, one null means unequal. Equals is only called on a
            // non-null value.
            if (originalValue == null || newValue == null)
            {
                return false;
            }

            return originalValue.Equals(newValue);
        }

        /// <summary>
        /// This is the most performant was to compare objects.
        /// It won't cause the compiler to invoke the == operator overloads, only reference checks.
        /// </summary>        
        public static bool IsNotEqual(object originalValue, object newValue)
        {
            return !IsEqual(originalValue, newValue);
        }

		/// <param name="compare">Pass in some static comparer like EqualityComparer&lt;T&gt;.Default or StringComparer.OrdinalIgnoreCase</param>
        public static bool IsEqual<T>(T originalValue, T newValue, IEqualityComparer<T> compare = null)
        {
            // Casting to object allows a reference check without an operator constraint on T.
            // Value types are boxed separately, so they never match here and go on to Equals.
            if ((object)originalValue == (object)newValue) // <--STILL OBJECT COMPARE HERE but it's a reference compare
            {
                return true;
            }

            if ((object)originalValue == null || (object)newValue == null)
            {
                return false;
            }

            if (compare == null)
            {
                // Without a comparer, T's own Equals override decides.
                return originalValue.Equals(newValue);
            }

            return compare.Equals(originalValue, newValue);
        }

		/// <param name="compare">Pass in some static comparer like EqualityComparer&lt;T&gt;.Default or StringComparer.OrdinalIgnoreCase</param>
        public static bool IsNotEqual<T>(T originalValue, T newValue, IEqualityComparer<T> compare = null)
        {
            return !IsEqual<T>(originalValue,newValue,compare);
        }
    }
}
