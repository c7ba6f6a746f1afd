/*
 * Finds spell-check dictionary files in a Dictionaries folder beside the executable and loads
 * those for a requested culture into DevExpress dictionary objects. Initialize must run first: it
 * groups extensionless file paths under a culture name read from the start of each file name.
 * GetCultureSpecificDictionaries validates the culture and reloads only when it differs from the
 * last culture loaded successfully. It returns one shared list that each reload clears and
 * refills. Null or unknown culture names are logged and yield a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraSpellChecker;
using Drabetia.Dictation.Core.Services.Logging;
using Application = System.Windows.Forms.Application;

namespace DrabeTia.Client.Modules.SpeechRecognition.SpellChecker.DevExpress
{
    public sealed class DevExpressDictionaryService
    {
        private const string DictionaryFolder = "Dictionaries";

        /// <summary>
        /// Maps a culture name such as en-US or de to the extensionless paths of its files; one
        /// culture can have several.
        /// </summary>
        private readonly Dictionary<string, IList<string>> _dictionaryFilePaths;
        private string _currentCulture;

        /// <summary>
        /// This one list instance is handed to callers, and a later reload clears and refills it in
        /// place, so callers holding it see the change.
        /// </summary>
        private readonly IList<ISpellCheckerDictionary> _cultureSpecificDictionaries;

        private ILogger _logger;
        private readonly string _workingDir;

        private ILogger Logger => _logger ?? (_logger = LogManager.GetLogger());

        /// <summary>
        /// Creates a new instance of the <see cref="DevExpressDictionaryService"/>
        /// </summary>
        public DevExpressDictionaryService()
        {
            // Dictionaries are looked up relative to the executable's folder, not the process's
            // current directory.
            _workingDir = Path.GetDirectoryName(Application.ExecutablePath);
            _dictionaryFilePaths = new Dictionary<string, IList<string>>();
            _cultureSpecificDictionaries = new List<ISpellCheckerDictionary>();
        }

        /// <summary>
        /// Initalizes the service
        /// </summary>
        public void Initialize()
        {
            ReadDictionaryList();
        }

        /// <summary>
        /// Reads all the available dictionaries stored at the <see cref="DictionaryFolder"/>
        /// and builds a list with names and filepaths
        /// </summary>
        private void ReadDictionaryList()
        {
            var directoryInfo = new DirectoryInfo(Path.Combine(_workingDir, DictionaryFolder));
            if (!directoryInfo.Exists)
            {
                throw new DirectoryNotFoundException(directoryInfo.Name);
            }

            // Each kept name loses its last four characters, the dot and extension, so for example
            // C:\App\Dictionaries\en-US.txt becomes C:\App\Dictionaries\en-US.
            var dictionaryFilePaths = from x in directoryInfo.EnumerateFiles()
                                      where x.Name != "custom.txt" && (x.Extension == ".txt" ||
                                                                      x.Extension == ".aff" || x.Extension == "dic")
                                      select x.FullName.Substring(0, x.FullName.Length - 4);

            // Distinct collapses base names that occurred with more than one extension, so each
            // path is added once.
            foreach (var path in dictionaryFilePaths.Distinct())
            {
                var name = ExtractCultureName(path);
                if (!_dictionaryFilePaths.ContainsKey(name))
                {
                    _dictionaryFilePaths.Add(name, new List<string>());
                }

                _dictionaryFilePaths[name].Add(path);
            }
        }

        private void LoadCultureSpecificDictionaries(string cultureName)
        {
            // Cleared before the lookup, so an unknown culture leaves the list empty.
            // _currentCulture is reset to null in that case, so the next request tries again.
            _cultureSpecificDictionaries.Clear();
            _currentCulture = null;

            if (!_dictionaryFilePaths.ContainsKey(cultureName))
                return;

            foreach (var item in _dictionaryFilePaths[cultureName])
            {
                var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(cultureName);
                // A path containing _Oo is loaded as a Hunspell pair of .dic and .aff files
                // sharing that base name. Any other path is loaded as a case-sensitive word list
                // from its .txt file.
                if (item.IndexOf("_Oo", System.StringComparison.InvariantCulture) > 0)
                {
                    var dict = new HunspellDictionary(item + ".dic", item + ".aff", cultureInfo);
                    dict.Load();
                    _cultureSpecificDictionaries.Add(dict);
                }
                else
                {
                    var dict = new SpellCheckerDictionary(item + ".txt", cultureInfo) { CaseSensitive = true };
                    dict.Load();
                    _cultureSpecificDictionaries.Add(dict);
                }
            }

            // Set only after every dictionary loaded. If a Load throws, this stays null and
            // the culture is retried on the next request.
            _currentCulture = cultureName;
        }

        private string ExtractCultureName(string fileName)
        {
            // The name starts after the last backslash, or at 0 if there is none. Five characters
            // are taken when the third is a hyphen, otherwise two, so en-US gives en-US and
            // de_DE_Oo gives de; a base name shorter than two characters makes Substring throw.
            var index = fileName.LastIndexOf('\\') + 1;
            var hasCountry = fileName.Length > index + 2 && fileName[index + 2] == '-';
            var length = hasCountry ? 5 : 2;
            return fileName.Substring(index, length);
        }

        /// <summary>
        /// Returns the corresponding <see cref="ISpellCheckerDictionary"/>
        /// </summary>
        public IList<ISpellCheckerDictionary> GetCultureSpecificDictionaries(string spellCheckerSelectedCulture)
        {
            try
            {
                // This call only validates the name: null throws ArgumentNullException and an
                // unknown name throws CultureNotFoundException, and both are caught below before
                // any reload.
                System.Globalization.CultureInfo.GetCultureInfo(spellCheckerSelectedCulture);
                if (_currentCulture != spellCheckerSelectedCulture)
                    LoadCultureSpecificDictionaries(spellCheckerSelectedCulture);

                // The shared list is empty when the culture is valid but has no files in the
                // folder.
                return _cultureSpecificDictionaries;
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex, "spellCheckerSelectedCulture must be specified");
            }
            catch (CultureNotFoundException ex)
            {
                Logger.Error(ex, "[{0}] is not a valid culture name", spellCheckerSelectedCulture);
            }

            // Reached only after a logged failure, and it returns a fresh empty list, so the
            // shared list and the loaded culture stay as they were.
            return new List<ISpellCheckerDictionary>();
        }
    }
}
