/*
 * A CategoryAttribute whose category text is run through LocalizationHelper.Localize once, when
 * the attribute is constructed.
 */
namespace Drabetia.Dictation.Data
{
    using System.ComponentModel;
    using Drabetia.Dictation.Data.Configuration;
    
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string categoryName)
            : base(LocalizationHelper.Localize(categoryName))
        {
        }
    }
}
