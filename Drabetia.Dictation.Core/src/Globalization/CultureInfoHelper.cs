/*
 * Maps between free-text language names, two-letter codes, the SupportedLanguages enum and
 * CultureInfo objects. A name is cut to its first word, lowercased and matched against a fixed
 * list of names in several languages plus the ISO code. The resulting enum value is turned into a
 * neutral culture. An unmatched name becomes None, which the culture mapping rejects by throwing.
 * A reverse helper turns a culture back into an English language name, and a separate helper picks
 * a specific culture for regional formatting from the current thread settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Drabetia.Dictation.Core.Globalization
{
    public static class CultureInfoHelper
    {
        /// <summary>
        /// This will try translate based on a known set of language names and short codes.
        /// It would try to strip stuff like "English (British)" back to "English",
        /// as well as the short codes: en, fr, de
        /// </summary>
        /// <param name="language"></param>
        /// <exception cref="ArgumentOutOfRangeException">If language is not recognized</exception>
        public static CultureInfo GetCultureInfo(string language)
        {
            // The string is first resolved to an enum value; an unrecognised name comes back as
            // None and then hits the throwing default branch of the enum overload.
            return GetCultureInfo(GetSupportedLanguage(language));
        }

        /// <summary>
        /// Returns the first non-neutral culture among CurrentCulture and CurrentUICulture, since a
        /// neutral culture such as plain "fr" has no region. For example, a neutral current culture
        /// with UI culture en-GB yields en-GB; if both are neutral, or reading them throws, en-US
        /// is used.
        /// </summary>
        public static CultureInfo GetSytemRegionalFormatingCultureInfo()
        {
            try
            {
                if (!CultureInfo.CurrentCulture.IsNeutralCulture)
                    return CultureInfo.CurrentCulture;
            }
            catch
            {
            }

            try
            {
                if (!CultureInfo.CurrentUICulture.IsNeutralCulture)
                    return CultureInfo.CurrentUICulture;
            }
            catch
            {
            }

            return CultureInfo.GetCultureInfo("en-us");
        }

        /// <summary>
        /// Each supported language maps to its neutral two-letter culture; None and any other value
        /// fall to the default branch and throw.
        /// </summary>
        public static CultureInfo GetCultureInfo(SupportedLanguages supportedLanguage)
        {
            switch (supportedLanguage)
            {
                case SupportedLanguages.English:
                    return CultureInfo.GetCultureInfo("en");
                case SupportedLanguages.French:
                    return CultureInfo.GetCultureInfo("fr");
                case SupportedLanguages.German:
                    return CultureInfo.GetCultureInfo("de");
                case SupportedLanguages.Dutch:
                    return CultureInfo.GetCultureInfo("nl");
                case SupportedLanguages.Danish:
                    return CultureInfo.GetCultureInfo("da");
                case SupportedLanguages.Swedish:
                    return CultureInfo.GetCultureInfo("sv");
                case SupportedLanguages.Italian:
                    return CultureInfo.GetCultureInfo("it");
                case SupportedLanguages.Spanish:
                    return CultureInfo.GetCultureInfo("es");
                case SupportedLanguages.Polish:
					return CultureInfo.GetCultureInfo("pl");
                case SupportedLanguages.Portuguese:
                    return CultureInfo.GetCultureInfo("pt");
                default:
                    throw new ArgumentOutOfRangeException("language", "Unsupported language");
            }
        }

		/// <summary>
		/// Builds one culture per enum name except None by parsing the name back to its value and
		/// passing it through the enum overload; an enum member with no case there would make this
		/// throw.
		/// </summary>
		public static IEnumerable<CultureInfo> GetSupportedCultures()
		{
			List<string> names = Enum.GetNames(typeof(SupportedLanguages)).ToList();
			// None has no culture, so it must be removed before mapping or the default branch
			// would throw.
			names.Remove("None");

			var cultures = new List<CultureInfo>(names.Count);
			foreach (var name in names)
			{
				var value = (SupportedLanguages)Enum.Parse(typeof (SupportedLanguages), name);
				cultures.Add(GetCultureInfo(value));
			}
			return cultures;
		}

        /// <summary>
        /// Only the text before the first space is matched. For example, "English (British)" is cut
        /// at index 7 to "English", lowercased to "english", and returns English. A null name
        /// throws at IndexOf.
        /// </summary>
        public static SupportedLanguages GetSupportedLanguage(string Language)
        {
            var idx = Language.IndexOf(' ');

            // The idx > 0 test leaves a string that starts with a space untouched, so " en" keeps
            // its space, matches no case and returns None.
            if (idx > 0) Language = Language.Substring(0, idx);

            // Matching uses the invariant lowercase form, so "FR" and "Français" both reach their
            // lowercase cases; anything unlisted returns None rather than throwing.
            switch (Language.ToLowerInvariant())
            {
                case "english":
                case "englisch":
                case "anglais":
                case "engels":
                case "engelska":
                case "engelsk":
                case "inglese":
                case "en":
                    return SupportedLanguages.English;
				case "french":
				case "französisch":
				case "français":
				case "frans":
				case "franska":
				case "fransk":
				case "francese":
				case "fr":
					return SupportedLanguages.French;
				case "german":
				case "deutsch":
				case "allemand":
				case "duits":
				case "tyska":
				case "tysk":
				case "tedesco":
				case "de":
				    return SupportedLanguages.German;
                case "dutch":
                case "niederländisch":
                case "hollandais":
                case "nederlands":
                case "holländska":
                case "hollandsk":
                case "olandese":
                case "nl":
                    return SupportedLanguages.Dutch;
                case "danish":
                case "dänisch":
                case "danois":
                case "deens":
                case "dansk":
                case "danska":
                case "danese":
				case "da":
                    return SupportedLanguages.Danish;
                case "swedish":
                case "schwedisch":
                case "suédois":
                case "zweeds":
                case "svenska":
                case "svedese":
                case "sv":
                    return SupportedLanguages.Swedish;
				case "italian":
				case "italienisch":
				case "italien":
				case "italiaanse":
				case "italiano":
				case "italiensk":
				case "italienska":
				case "włoski":
				case "it":
					return SupportedLanguages.Italian;
                case "spanish":
                case "spanisch":
                case "espanol":
                case "spagnolo":
                case "es":
                    return SupportedLanguages.Spanish;
				case "polish":
				case "polnisch":
				case "polonais":
				case "polacco":
				case "pl":
					return SupportedLanguages.Polish;
                case "portuguese":
                case "portuges":
                case "portugiesisch":
                case "portoghese":
                case "pt":
                    return SupportedLanguages.Portuguese;
                default:
                    return SupportedLanguages.None;
            }
        }

        /// <summary>
        /// Reverse lookup on the culture's two-letter ISO code. The result starts as "English", so
        /// English itself and any unlisted code, such as "ja", come back as "English". A null
        /// culture throws.
        /// </summary>
        public static string CultureInfoToEnglishName(CultureInfo culture)
        {
            var language = "English";
            switch (culture.TwoLetterISOLanguageName)
            {
                case "fr":
                    language = "French";
                    break;
                case "de":
                    language = "German";
                    break;
                case "nl":
                    language = "Dutch";
                    break;
                case "da":
                    language = "Danish";
                    break;
                case "sv":
                    language = "Swedish";
                    break;
				case "it":
					language = "Italian";
					break;
				case "es":
					language = "Spanish";
					break;
				case "pl":
					language = "Polish";
					break;
				case "pt":
					language = "Portuguese";
					break;
            }
            return language;
        }
    }
}
