/*
 * Translates locale identifier strings into LanguageIso values, and LanguageIso values into
 * display names written in each language itself. FromIsoString normalizes its input first, so
 * matching ignores case and treats underscores and hyphens alike. It then picks the enum member
 * from a table of two-letter, three-letter and region-tagged codes. Anything unmatched is logged
 * as an error and yields LanguageIso.Unknown. GetLanguageName goes the other way for display and
 * returns "Unknown" for any member it has no case for, including Unknown itself.
 */
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Localization
{
    /// <summary>
    /// Simple handler of LanguageIso enumerator with added methods.
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Converts a string into a LanguageIso value.
        /// </summary>
        /// <param name="iso">the iso of a Locale to convert to a LanguageIso enum.</param>
        /// <returns></returns>
        public static LanguageIso FromIsoString(string iso)
        {
            // Lowercasing first lets every lowercase label below match whatever casing arrives,
            // e.g. "EN-GB" becomes "en-gb". A null iso throws here before any lookup.
            iso = iso.ToLower();
            // Underscore separators, as in "pt_BR", become hyphens so they reach the same "pt-br"
            // label; without this step those forms would fall to the default branch.
            iso = iso.Replace('_', '-');

            // Labels are exact whole-string matches: an unlisted region tag such as "de-at" does
            // not fall back to its base language "de" and ends in the default branch.
            switch (iso)
            {
                case "af": return LanguageIso.Af; // Afrikaans
                case "ar": return LanguageIso.Ar; // Arabic
                // Stacked labels fall through to one return, so every alias in a group yields the
                // same member; "es-eu" lands on Basque, not Spanish.
                case "es-eu":
                case "eve":
                case "eus":
                case "baq":
                case "eu": return LanguageIso.Eu; // Basque
                case "be":
                case "bel": return LanguageIso.Be; // Belarusian
                case "bg":
                case "bul": return LanguageIso.Bg; // Bulgarian
                case "es-ca":
                case "cat":
                case "ca": return LanguageIso.Ca; // Catalan
                // Chinese is split by script: "zh", "zh-cn" and "zh-hans" give Zh, while "zht",
                // "zh-tw" and "zh-hant" below give the separate Zht member.
                case "zh":
                case "zwh":
                case "zho":
                case "zh-cn":
                case "zh-hans": return LanguageIso.Zh; // Chinese (Simplified)
                case "zht":
                case "zh-tw":
                case "zh-hant": return LanguageIso.Zht; // Chinese (Traditional)
                case "cs": return LanguageIso.Cs; // Czech
                case "da": return LanguageIso.Da; // Danish
                case "nl": return LanguageIso.Nl; // Dutch
                // All listed English region variants collapse into the single En member.
                case "en":
                case "en-us":
                case "en-br":
                case "en-gb": return LanguageIso.En; // English
                case "et": return LanguageIso.Et; // Estonian
                case "fo":
                case "fao": return LanguageIso.Fo; // Faroese
                case "fi": return LanguageIso.Fi; // Finnish
                case "fr":
                case "fr-ca":
                case "fra": return LanguageIso.Fr; // French
                case "de":
                case "deu":
                case "ger": return LanguageIso.De; // German
                case "el":
                case "ell":
                case "grc":
                case "gre": return LanguageIso.El; // Greek
                case "he":
                case "heb": return LanguageIso.He; // Hebrew
                case "hu":
                case "huo": return LanguageIso.Hu; // Hungarian
                case "is":
                case "isl": return LanguageIso.Is; // Icelandic
                case "id":
                case "ind": return LanguageIso.Id; // Indonesian
                case "it":
                case "ita": return LanguageIso.It; // Italian
                case "ja":
                case "jp":
                case "jpn": return LanguageIso.Ja; // Japanese
                case "ko":
                case "kor": return LanguageIso.Ko; // Korean
                case "lv": return LanguageIso.Lv; // Latvian
                case "lt": return LanguageIso.Lt; // Lithuanian
                case "no": return LanguageIso.No; // Norwegian
                case "pl": return LanguageIso.Pl; // Polish
                // Plain Portuguese codes give Pt, while "pt-br" and "br" below give the distinct
                // Br member, so the two are not merged.
                case "pt":
                case "por": return LanguageIso.Pt; // Portuguese
                case "pt-br":
                case "br": return LanguageIso.Br; // Portuguese, Brazilian
                case "ro":
                case "rum": return LanguageIso.Ro; // Romanian
                case "ru": return LanguageIso.Ru; // Russian
                case "sr":
                case "srp": return LanguageIso.Sr; // Serbian
                case "sk":
                case "slk":
                case "slo": return LanguageIso.Sk; // Slovak
                case "sl":
                case "slv": return LanguageIso.Sl; // Slovenian
                // Only these two codes give Es; "es-ca" maps to Catalan above.
                case "es":
                case "es-419": return LanguageIso.Es; // Spanish
                case "sv":
                case "swe": return LanguageIso.Sv; // Swedish
                case "th":
                case "tha": return LanguageIso.Th; // Thai
                case "tr":
                case "tur": return LanguageIso.Tr; // Turkish
                case "uk":
                case "ukr": return LanguageIso.Uk; // Ukrainian
                case "vi":
                case "vie": return LanguageIso.Vi; // Vietnamese
                default:
                    // The message shows the normalized form, e.g. input "Xx_YY" is reported as
                    // 'xx-yy'.
                    SellarioLogger.LogError($"Could not find LanguageIso for string '{iso}'!");
                    // Unknown is the failure result; passing it to GetLanguageName yields the
                    // English word "Unknown".
                    return LanguageIso.Unknown;
            }
        }

        /// <summary>
        /// Gets name of provided LanguageIso in native language.
        /// </summary>
        /// <param name="iso"></param>
        /// <returns></returns>
        public static string GetLanguageName(LanguageIso iso)
        {
            // Each name is written in that language's own script, e.g. Ja gives 日本語, so a list of
            // them reads natively to each speaker; Zh and Zht, and Pt and Br, get distinct names.
            switch (iso)
            {
                case LanguageIso.Af: return "Afrikaans";
                case LanguageIso.Ar: return "العربية";
                case LanguageIso.Eu: return "Euskera";
                case LanguageIso.Be: return "Беларуская мова";
                case LanguageIso.Bg: return "Български език";
                case LanguageIso.Ca: return "Català";
                case LanguageIso.Zh: return "中文(简体)";
                case LanguageIso.Zht: return "繁體正文";
                case LanguageIso.Cs: return "Čeština";
                case LanguageIso.Da: return "Dansk";
                case LanguageIso.Nl: return "Vlaams";
                case LanguageIso.En: return "English";
                case LanguageIso.Et: return "Eesti";
                case LanguageIso.Fo: return "Føroyskt";
                case LanguageIso.Fi: return "Suomi";
                case LanguageIso.Fr: return "Français";
                case LanguageIso.De: return "Deutsch";
                case LanguageIso.El: return "Ελληνικά";
                case LanguageIso.He: return "עברית";
                case LanguageIso.Hu: return "Magyar";
                case LanguageIso.Is: return "Íslenska";
                case LanguageIso.Id: return "Bahasa Indonesia";
                case LanguageIso.It: return "Italiano";
                case LanguageIso.Ja: return "日本語";
                case LanguageIso.Ko: return "한국어";
                case LanguageIso.Lv: return "Latviešu valoda";
                case LanguageIso.Lt: return "Lietuvių kalba";
                case LanguageIso.No: return "Norsk";
                case LanguageIso.Pl: return "Polski";
                case LanguageIso.Pt: return "Português";
                case LanguageIso.Br: return "Português Brasileiro";
                case LanguageIso.Ro: return "Română";
                case LanguageIso.Ru: return "Руccкий";
                case LanguageIso.Sr: return "Cрпски језик";
                case LanguageIso.Sk: return "Slovenčina";
                case LanguageIso.Sl: return "Slovenščina";
                case LanguageIso.Es: return "Español";
                case LanguageIso.Sv: return "Svenska";
                case LanguageIso.Th: return "ไทย";
                case LanguageIso.Tr: return "Türkçe";
                case LanguageIso.Uk: return "Українська";
                case LanguageIso.Vi: return "Tiếng Việt";
                // Reached by Unknown and by any member without a case; the text is English, not
                // localized.
                default: return "Unknown";
            }
        }
    }
}
