/*
 * None is zero and FolderStorage is 1. Each key follows the WordTemplates-plus-member-name
 * pattern, alongside a fixed Description text.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
    [TypeConverter(typeof(LocalizableEnumConverter))]
    [ResourcesAttribute(typeof(Resources))]
    public enum WordTemplates
    {
        [Description("None"), LocalizedDisplayName("WordTemplatesNone")]
        None = 0,

        [Description("Folder Storage"), LocalizedDisplayName("WordTemplatesFolderStorage")]
        FolderStorage = 1,
    }
}
