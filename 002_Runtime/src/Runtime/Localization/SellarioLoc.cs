using BraraVio.Unity.Runtime.Common.Logging;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BraraVio.Unity.Runtime.Localization
{
    /// <summary>
    /// Provides all the necessary details for Localization tools, such as getting and returning strings and macros.
    /// </summary>
    public static class SellarioLoc
    {
        /// <summary>
        /// Null until a Load succeeds. Every getter below dereferences it, so calling them first
        /// throws NullReferenceException; IsLanguageInitialized reports this state.
        /// </summary>
        private static LocalizedLanguage _lang;

        /// <summary>
        /// Loads a XML file containing string locale information.
        /// </summary>
        /// <param name="content">The contents of the XML file.</param>
        /// <param name="iso">Locale identifier.</param>
        public static void Load(string content, LanguageIso iso)
        {
            // The file's iso attribute must equal the enum member name in lowercase, e.g.
            // LanguageIso.Zht requires iso="zht", with case ignored on the file side.
            var target = iso.ToString().ToLower();
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };
            using (var xml = XmlReader.Create(
                       new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)), settings))
            {
                while (xml.Read())
                {
                    // Only the first language element is considered. On a mismatch the method
                    // returns and the previously loaded language stays active.
                    if (xml.NodeType != XmlNodeType.Element || xml.Name != "language")
                        continue;

                    xml.MoveToAttribute("iso");

                    if (xml.Value.ToLower() != target)
                    {
                        SellarioLogger.LogError(
                            $"SellarioLoc::Load The file content does not match the language iso {iso}");
                        return;
                    }

                    LoadLanguage(xml, iso);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a moldable and formattable StringBaker.
        /// </summary>
        /// <param name="stringId">string ID to find</param>
        /// <returns>StringBaker that hasn't been molded.</returns>
        public static StringBaker GetString(string stringId)
        {
            return _lang.GetString(stringId);
        }

        /// <summary>
        /// Returns a raw string with no baking.
        /// </summary>
        /// <param name="stringId">String ID to find.</param>
        /// <returns>The unchanged string's value.</returns>
        public static string GetStringRaw(string stringId)
        {
            return _lang.GetStringRaw(stringId);
        }

        /// <summary>
        /// returns the contents of the macro id keyValue.
        /// </summary>
        /// <param name="macroId">MacroId to find.</param>
        /// <returns>The macros contents.</returns>
        public static string GetMacro(string macroId)
        {
            return _lang.GetMacro(macroId);
        }

        /// <summary>
        /// Attempts to get the contents of the macroId keyValue.
        /// </summary>
        /// <param name="macroId">MacroId to find.</param>
        /// <param name="macro">Contents of the found macro, if any, null if not found.</param>
        /// <returns>True if success, else false.</returns>
        internal static bool TryGetMacro(string macroId, out string macro)
        {
            return _lang.TryGetMacro(macroId, out macro);
        }

        /// <summary>
        /// Loads a language from an XMLReader.
        /// </summary>
        /// <param name="xml">Xml file containing language info to load.</param>
        /// <param name="iso">Locale identifer.</param>
        private static void LoadLanguage(XmlReader xml, LanguageIso iso)
        {
            // Entries go into fresh dictionaries, and _lang is replaced only after the closing
            // language tag, so an exception midway leaves the old language in place.
            var strings = new Dictionary<string, string>();
            var macros = new Dictionary<string, string>();
            while (xml.Read())
            {
                if (xml.NodeType == XmlNodeType.EndElement && xml.Name == "language")
                    break;

                if (xml.NodeType != XmlNodeType.Element)
                    continue;

                if (xml.Name == "macro")
                {
                    xml.MoveToAttribute("macroId");
                    var k = xml.Value;
                    var v = xml.ReadString();
                    CleanUpContent(ref v);

                    // A duplicate macroId or stringId makes Dictionary.Add throw
                    // ArgumentException, which aborts the whole load.
                    macros.Add(k, v);
                }
                else if (xml.Name == "string")
                {
                    xml.MoveToAttribute("stringId");
                    var k = xml.Value;
                    var v = xml.ReadString();
                    CleanUpContent(ref v);

                    strings.Add(k, v);
                }
            }

            _lang = new LocalizedLanguage(iso, macros, strings);
        }

        /// <summary>
        /// Runs basic operations on an input string such as directive conversions.
        /// </summary>
        /// <param name="content">The string to operate on.</param>
        private static void CleanUpContent(ref string content)
        {
            // Runs after XML entity decoding, so text written as "&amp;lt;b&amp;gt;" arrives as
            // "&lt;b&gt;" and ends as "<b>". A literal backslash followed by n becomes a newline.
            content = content.Replace("\\n", "\n");
            content = content.Replace("&lt;", "<");
            content = content.Replace("&gt;", ">");
        }

        /// <summary>
        /// Whether or not the localization module has been loaded.
        /// </summary>
        /// <returns></returns>
        public static bool IsLanguageInitialized()
        {
            return _lang != null;
        }
    }
}
