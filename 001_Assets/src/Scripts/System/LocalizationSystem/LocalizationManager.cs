/*
 * Keeps one in-memory table of localized strings, read from a semicolon-separated CSV TextAsset.
 * SetUp must run first: it stores the file, empties the table and marks the language as Unknown.
 * LoadStrings maps a language to its header ID and rebuilds the table from that column. It skips
 * the rebuild when that language is already loaded. GetLocalizedValue returns the translation, or
 * the key itself when there is none, and ParseContent puts a value in place of each placeholder in
 * a string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using BraraVio.Unity.Runtime.Localization;
using System.Text.RegularExpressions;
using Cysharp.Text;
public static class LocalizationManager
{
    /// <summary>
    /// Zh is not in this list, although LoadStrings accepts it.
    /// </summary>
    public static readonly LanguageIso[] SUPPORTED_LANGUAGES = { LanguageIso.En, LanguageIso.Es };

    /// <summary>
    /// The language the table currently holds. It is Unknown after SetUp, so the first valid
    /// LoadStrings call always loads.
    /// </summary>
    private static LanguageIso _currentIso;
    private static Dictionary<string, string> _strings;

    private static TextAsset csvLocalizationFile;

    public static void SetUp(TextAsset localizationFile)
    {
        LocalizationManager.csvLocalizationFile = localizationFile;

        _currentIso = LanguageIso.Unknown;
        _strings = new Dictionary<string, string>();

    }

    public static void LoadStrings(LanguageIso iso)
    {
        if (iso == _currentIso)
        { return; }

        string languageID = null;

        switch (iso)
        {
            case LanguageIso.En:
                languageID = "En";
                break;

            case LanguageIso.Es:
                languageID = "Es";
                break;

            case LanguageIso.Zh:
                // The CSV header for Chinese is looked up as "Ch", not "Zh".
                languageID = "Ch";
                break;

            default:
                {
                    Debug.LogError("Trying to load unknown language ISO: '" + iso + "'");
                    // An unsupported language leaves both the table and _currentIso unchanged.
                    return;
                }
        }

        LoadStringsToDictionary(languageID);
        // This is set only after a successful rebuild, so the early return above stays accurate.
        _currentIso = iso;
    }

    public static string GetLocalizedValue(string _key, TextMeshProUGUI _text = null)
    {
        if (_text != null)
        {
            if (_currentIso == LanguageIso.Zh)
            {
                // The font is swapped only while Chinese is loaded. This method never swaps it
                // back for other languages.
                _text.font = RepresentationPool.instance.chineseFontAsset;
                _text.fontStyle = FontStyles.Normal;
            }
        }

        string value;

        if (!_strings.TryGetValue(_key, out value))
        {
            value = _key;
            bool isNumber = Int32.TryParse(value, out int result);
            // Keys such as "XP", "12" or "3/5" are expected to be missing, so they log at info
            // level instead of as errors. Either way the key itself is returned.
            if (value != "XP" && isNumber == false && !value.Contains("/"))
            {
                Debug.LogError("No se ha encontrado la key : " + _key);
            }
            else
            {
                Debug.Log("No se ha encontrado la key pero era un número o XP");
            }
        }

        if(_text != null)
        {
            _text.UpdateFontAsset();
        }
        return value;
    }

    /// <summary>
    /// Splits the key at its first space into a prefix and the rest. For "Fire Damage", if "Damage"
    /// translates to "Daño", the result is "&lt;#FFA253&gt;Fire&lt;/color&gt; Daño". If it does not
    /// translate, "Fire" is translated and " Damage" is appended. With no space, IndexOf gives -1,
    /// so +1 selects the whole key and there is no prefix.
    /// </summary>
    public static string GetLocalizedValue(string _key, TextMeshProUGUI _text, bool _ShouldCutStringIfKeyNotFound)
    {
        string _ExcedededString = null;
        int lastIndexOfBlankSpace = _key.IndexOf(" ");

        if (lastIndexOfBlankSpace >= 0)
        {
            _ExcedededString = _key.Substring(0, lastIndexOfBlankSpace);
        }

        string _finalString = _key.Substring(_key.IndexOf(' ')+1);
        string localizedValue = GetLocalizedValue(_finalString, _text);

        // A missing key comes back unchanged, so equality is the test for "not found". A
        // translation that is identical to its key is treated the same way.
        if(localizedValue == _finalString)
        {
            if(_ExcedededString != null)
            {
                localizedValue = GetLocalizedValue(_ExcedededString, _text);
                if(localizedValue != null)
                {
                    return localizedValue + " " + _key.Substring(_key.IndexOf(' ')+1);
                }
                else
                {
                    return localizedValue;
                }

            }
            else
            {
                return localizedValue;
            }
            
        }
        else
        {
            if (_ExcedededString != null)
            {
                // The prefix is left untranslated and wrapped in a TextMeshPro color tag.
                return "<#FFA253>" + _ExcedededString + "</color> " + localizedValue;
            }
            else
            {
                return localizedValue;
            }
        }
        
        
    }



    private static void LoadStringsToDictionary(string ID)
    {
        _strings.Clear();
        // Rows must be separated by "\r\n". The first row is the header, which names the language
        // columns.
        string[] lines = Regex.Split(csvLocalizationFile.text, "\r\n");

        int languageColumnIndex = -1;
        string[] language = Regex.Split(lines[0], ";");

        for (int i = 0; i < language.Length; i++)
        {
            // This is a substring match, so the first header cell that contains the ID wins.
            if (language[i].Contains(ID))
            {
                languageColumnIndex = i;
                break;
            }
        }

        for (int i = 1; i < lines.Length; i++)
        {
            string[] columns = Regex.Split(lines[i], ";");

            // If no column matched, the index stays -1 and the table stays empty. Rows too short
            // to reach the column are skipped.
            if (languageColumnIndex >= 0 && languageColumnIndex < columns.Length)
            {
                string key = columns[0];

                // When a key is duplicated, its first row is kept.
                if (!_strings.ContainsKey(key))
                {
                    string value = columns[languageColumnIndex];
                    _strings.Add(key, value);
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static string ParseContent(string _rawContent, string _searchString, string _textInKey)
    {
        return ParseContent<string>(_rawContent, _searchString, _textInKey);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static string ParseContent(string _rawContent, string _searchString, int _textInKey)
    {
        return ParseContent<int>(_rawContent, _searchString, _textInKey);
    }

    /// <summary>
    /// Handles at most 20 placeholders. The text on each side of a placeholder is trimmed and the
    /// value is joined with single spaces. For "Deal {x} damage" with "{x}" and 5, the result is
    /// "Deal " + "5" + " damage" = "Deal 5 damage".
    /// </summary>
    static string ParseContent<T>(string _rawContent, string _searchString, T _textInKey)
    {
        string _currentLocalisationString = _rawContent;
        var _currentUpdatedLocalizationText = "";

        var _indexOfVariable = _currentLocalisationString.IndexOf(_searchString);

        int maxIterations = 20;
        int currentIteration = 0;

        while (currentIteration < maxIterations)
        {
            currentIteration++;
            if (_indexOfVariable == -1)
            {
                //There are no more variables in the string
                break;
            }

            //Find the section before the variable and append it to the Destination string
            var sectionBeforeVariable = _currentLocalisationString.Substring(0, _indexOfVariable).Trim();

            _currentLocalisationString = _currentLocalisationString.Substring(
                _indexOfVariable + _searchString.Length,
                _currentLocalisationString.Length - _indexOfVariable - _searchString.Length).Trim();

            _currentUpdatedLocalizationText = ZString.Concat(_currentUpdatedLocalizationText, sectionBeforeVariable, " ", _textInKey, " ");

            _indexOfVariable = _currentLocalisationString.IndexOf(_searchString);

            if (_indexOfVariable == -1)
            {
                //There is not another variable, add the rest string
                _currentUpdatedLocalizationText = ZString.Concat(_currentUpdatedLocalizationText, _currentLocalisationString);
                break;
            }
        }

        // If no placeholder was found, nothing was built, so the raw text is returned.
        if (_currentUpdatedLocalizationText == "")
        {
            return _rawContent;
        }

        return _currentUpdatedLocalizationText;
    }
}
