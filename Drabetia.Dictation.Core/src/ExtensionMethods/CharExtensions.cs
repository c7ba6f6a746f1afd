/*
 * Reports whether a character equals any of the given characters; an empty list gives false.
 */
using System.Linq;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    public static class CharExtensions
    {
        public static bool IsOfAny(this char @char,params char[] list)
        {
            return list.Any(ch => @char == ch);
        }
    }
}
