/*
 * Localizes description text through LocalizationHelper.Localize when the attribute is built, and
 * adds an Enum extension that reads that text back for a value, falling back to the member name
 * when the attribute is absent.
 */
namespace Drabetia.Dictation.Data
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using Drabetia.Dictation.Core;
    using Drabetia.Dictation.Data.Configuration;

    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string displayName)
            : base(LocalizationHelper.Localize(displayName))
        {
        }
    }

    public static class LocalizedDescriptionAttributeExtensions
    {
        public static string GetLocalizedDescription(this Enum value)
        {
            var type = value.GetType();
            // Enum.GetName returns null for a value with no defined member, such as a cast
            // out-of-range number, so GetField would then throw ArgumentNullException.
            var name = Enum.GetName(type, value);
            var memberInfo = type.GetField(name);

            var attribute = memberInfo.GetAttribute<LocalizedDescriptionAttribute>();

            return attribute != null
               ? attribute.Description
               : memberInfo.Name;
        }
    }
}
