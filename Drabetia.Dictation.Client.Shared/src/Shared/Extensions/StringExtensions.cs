/*
 * Adds an emptiness test that treats null, empty and whitespace-only strings alike.
 */
namespace DrabeTia.Client.Shared.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // For example, "  " trims to "", so the result is true.
            return value.Trim().Length == 0;
        }
    }
}
