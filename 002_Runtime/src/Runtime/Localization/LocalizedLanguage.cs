using System.Collections.Generic;
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Localization
{
    /// <summary>
    /// A locally stored and formatted language.
    /// </summary>
    internal class LocalizedLanguage
    {
        // Language this corresponds to
        private readonly LanguageIso _iso;

        // Mapping of all the locale macros values
        private readonly Dictionary<string, string> _macros;

        // Mapping of all the locale strings values
        private readonly Dictionary<string, string> _strings;

        /// <summary>
        /// Constructs a new LocalizedLanguage, representing a loaded Language.
        /// </summary>
        /// <param name="iso">Localized locale identifer.</param>
        /// <param name="macros">Collection of pre-resolved locale macros for future macro processing.</param>
        /// <param name="strings">Collection of unprocessed culture-specific strings, ready for macro processing.</param>
        internal LocalizedLanguage(LanguageIso iso, Dictionary<string, string> macros,
            Dictionary<string, string> strings)
        {
            // The caller's dictionaries are stored as they are, so later changes to them show up
            // in lookups.
            _iso = iso;
            _macros = macros;
            _strings = strings;
        }

        /// <summary>
        /// Returns a pre-processed macro, useful for building StringBakers.
        /// </summary>
        /// <param name="macroId">Macro to resolve.</param>
        /// <returns>Fully processed macro keyValue</returns>
        internal string GetMacro(string macroId)
        {
            // A missing id logs an error and returns the id itself, so the key text appears
            // instead of a failure. A null id throws ArgumentNullException from the dictionary.
            if (_macros.TryGetValue(macroId, out var result))
                return result;

            SellarioLogger.LogError($"Macro not found: {macroId}");
            return macroId;
        }

        /// <summary>
        /// Unlike GetMacro this logs nothing on a miss. SellarioLoc.TryGetMacro forwards here, so
        /// StringBaker.SolveMacros leaves unknown placeholders untouched without logging.
        /// </summary>
        internal bool TryGetMacro(string macroId, out string macro)
        {
            return _macros.TryGetValue(macroId, out macro);
        }

        /// <summary>
        /// Returns a formattable and moldable StringBaker from the loaded string ID.
        /// </summary>
        /// <param name="stringId">String ID to find.</param>
        /// <returns>StringBaker containing unrefined string contents.</returns>
        internal StringBaker GetString(string stringId)
        {
            // A new StringBaker is built on each call, since baking changes its pieces in place.
            if (_strings.TryGetValue(stringId, out var result))
                return new StringBaker(result);

            SellarioLogger.LogError($"String not found: {stringId}");
            return new StringBaker(stringId);
        }

        /// <summary>
        /// Returns a raw version of the loaded string ID, with no processing done on it's contents.
        /// </summary>
        /// <param name="stringId">String ID to find.</param>
        /// <returns>Raw string contents.</returns>
        internal string GetStringRaw(string stringId)
        {
            if (_strings.TryGetValue(stringId, out var result))
                return result;

            SellarioLogger.LogError($"String not found: {stringId}");
            return stringId;
        }
    }
}
