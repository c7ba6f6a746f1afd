/*
 * None is zero and is the default; these members carry no Description or display-name attributes,
 * unlike several sibling enums.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Enums
{
  [TypeConverter(typeof(LocalizableEnumConverter))]
  [ResourcesAttribute(typeof(Resources))]
  public enum ForegroundRecognition
  {
      None = 0,
      Immediate = 1,
      Display = 2
  }
}
