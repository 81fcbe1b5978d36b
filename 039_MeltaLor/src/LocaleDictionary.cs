/*
 * Holds one process-wide translation table keyed by integer text IDs, together with the language's
 * name, code and font multiplier. Until SetLocaleDictionary succeeds, GetLocaleText returns the
 * caller's own text unchanged.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public static class LocaleDictionary
    {
        private static Dictionary<int, string> _LanguageDictionary;

        private static string _LanguageName;
        public static string LanguageName => _LanguageName;

        private static string _LanguageCode;
        public static string LanguageCode => _LanguageCode;

        /// <summary>
        /// Stays 0 until a locale is set.
        /// </summary>
        private static float _FontMultiplier;
        public static float FontMultiplier => _FontMultiplier;

        private static bool _Enabled;
        public static bool Enabled => _Enabled;

        static LocaleDictionary()
        {
            _LanguageDictionary = new Dictionary<int, string>();
            _Enabled = false;
        }

        /// <summary>
        /// Does nothing if the dictionary, name or code is null, leaving any earlier locale in
        /// place; otherwise it keeps the caller's dictionary instance and turns translation on for
        /// good.
        /// </summary>
        public static void SetLocaleDictionary(Dictionary<int, string> LanguageDictionary, string LanguageName, string LanguageCode, float FontMultiplier)
        {
            if (LanguageDictionary != null && LanguageName != null && LanguageCode != null)
            {
                _LanguageDictionary = LanguageDictionary;

                _LanguageName = LanguageName;

                _LanguageCode = LanguageCode;

                _FontMultiplier = FontMultiplier;

                _Enabled = true;
            }
        }

        /// <summary>
        /// Returns the translation for Key, or CurrentText when no locale is set or the key is
        /// missing; e.g. with {5: "X"}, key 5 gives "X" and key 6 gives CurrentText.
        /// </summary>
        public static string GetLocaleText(string CurrentText, int Key)
        {
            if (_Enabled)
            {
                if (_LanguageDictionary.ContainsKey(Key))
                {
                    return _LanguageDictionary[Key];
                }
                else
                {
                    return CurrentText;
                }
            }
            else
            {
                return CurrentText;
            }
        }
    }
}
