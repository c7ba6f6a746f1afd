/*
 * A DisplayNameAttribute, allowed on any target, whose text is localized through
 * LocalizationHelper.Localize once at construction and stays fixed after that.
 */
namespace Drabetia.Dictation.Data
{
    using System;
    using System.ComponentModel;
    using Drabetia.Dictation.Data.Configuration;

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string displayName)
            : base(LocalizationHelper.Localize(displayName)) { }
    }
}
