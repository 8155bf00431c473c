using System.Runtime.CompilerServices;
using Cysharp.Text;

namespace BraraVio.Unity.Runtime.Localization
{
    /// <summary>
    /// Helper class for splitting, refining, and formatting localized strings.
    /// </summary>
    public class StringBaker
    {
        /// <summary>
        /// The capturing group makes Regex.Split keep each placeholder as its own element, e.g. "Hi
        /// $Name$!" splits into "Hi ", "$Name$", "!".
        /// </summary>
        private const string PATTERN = "(\\$[A-Za-z0-9\\-_]+\\$)";

        // The split string
        private readonly string[] _split;

        /// <summary>
        /// Constructs a new StringBaker from the given input string.
        /// </summary>
        /// <param name="str">String to bake.</param>
        internal StringBaker(string str)
        {
            _split = System.Text.RegularExpressions.Regex.Split(str, PATTERN);
        }

        /// <summary>
        /// Recombines the modified string array back into a single complete string.
        /// </summary>
        /// <returns>Baked string.</returns>
        public string Bake()
        {
            return ZString.Join("", _split);
        }

        /// <summary>
        /// Replaces pre-determined special generalized macro strings, e.g. "$Macro$",
        /// with their localized counterparts, defined in the loaded language's macros.
        /// </summary>
        /// <returns></returns>
        public StringBaker SolveMacros()
        {
            for (var i = 0; i < _split.Length; i++)
            {
                var str = _split[i];

                // Split yields empty pieces around edge placeholders, e.g. "$A$" gives "", "$A$",
                // "". The length check skips those before indexing, and a macro with no entry
                // leaves its placeholder unchanged.
                if (str.Length <= 2
                    || str[0] != '$'
                    || str[str.Length - 1] != '$'
                    || !SellarioLoc.TryGetMacro(str.Trim('$'), out var macro))
                    continue;

                _split[i] = macro;
            }

            return this;
        }

        /// <summary>
        /// Replaces every placeholder of the form $valueId$ with the given value.
        /// </summary>
        /// <param name="valueId"></param>
        /// <param name="value"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public StringBaker ReplaceValue(string valueId, int value) => ReplaceValue(valueId, value.ToString());
        /// <summary>
        /// Replacement writes into the shared pieces, so each placeholder can be filled once; a
        /// second call for the same id finds nothing.
        /// </summary>
        public StringBaker ReplaceValue(string valueId, string value)
        {
            for (var i = 0; i < _split.Length; i++)
            {
                var str = _split[i];

                if (str.Length <= 2
                    || str[0] != '$'
                    || str[str.Length - 1] != '$'
                    || str.Trim('$') != valueId)
                    continue;

                _split[i] = value;
            }

            return this;
        }
    }
}
