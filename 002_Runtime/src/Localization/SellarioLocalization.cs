using System;
using System.Xml.Serialization;

namespace BraraVio.Unity.Runtime.Localization
{
    internal readonly struct LocalizedStringVariant
    {
        public readonly string Id;
        public readonly string Type;
        public readonly string Text;
    }

    /// <summary>
    /// Values count up from 0 in declaration order. Inserting or reordering an entry shifts the
    /// number of every later language, so stored numbers would read as a different language.
    /// </summary>
    public enum LanguageIso : uint
    {
        Af,    // Afrikaans
        Ar,    // Arabic
        Eu,    // Basque
        Be,    // Belarusian
        Bg,    // Bulgarian
        Ca,    // Catalan
        Zh,    // Chinese (Simplified)
        Zht,   // Chinese (Traditional)
        Cs,    // Czech
        Da,    // Danish
        Nl,    // Dutch
        En,    // English
        Et,    // Estonian
        Fo,    // Faroese
        Fi,    // Finnish
        Fr,    // French
        De,    // German
        El,    // Greek
        He,    // Hebrew
        Hu,    // Hungarian
        Is,    // Icelandic
        Id,    // Indonesian
        It,    // Italian
        Ja,    // Japanese
        Ko,    // Korean
        Lv,    // Latvian
        Lt,    // Lithuanian
        No,    // Norwegian
        Pl,    // Polish
        Pt,    // Portuguese
        Br,    // Portuguese (Brazil)
        Ro,    // Romanian
        Ru,    // Russian
        Sr,    // Serbo-Croatian
        Sk,    // Slovak
        Sl,    // Slovenian
        Es,    // Spanish
        Sv,    // Swedish
        Th,    // Thai
        Tr,    // Turkish
        Uk,    // Ukrainian
        Vi,    // Vietnamese
        /// <summary>
        /// Unknown stays last, after every real language.
        /// </summary>
        Unknown
    }
}
