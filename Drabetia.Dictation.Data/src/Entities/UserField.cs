using System;

namespace Drabetia.Dictation.Data.Entities
{
    public class UserField
    {
        public virtual string Name { get; set; }
        public virtual UserFieldType Type { get; set; }
        public virtual int Length { get; set; }
        public virtual string Mask { get; set; }

        public static string ReplaceChars(string value)
        {
            // Null and empty input come back unchanged rather than as an empty string.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value
                .Replace(Convert.ToChar(28), '+')
                .Replace(Convert.ToChar(29), '%')
                .Replace(Convert.ToChar(30), '&')
                .Replace(Convert.ToChar(31), ' ');
        }
    }
}
