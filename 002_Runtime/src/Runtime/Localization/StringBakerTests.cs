/*
 * Loads the English localization file from streaming assets on start, then logs each configured
 * string ID after macro substitution and baking.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Localization
{
    
    public class StringBakerTests : MonoBehaviour
    {
        [SerializeField] private string[] _strings;
        
        public void Start()
        {
            SellarioLoc.Load(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "Localization", "deckrx_en.xml")), LanguageIso.En);
            
            foreach (var str in _strings)
                Debug.LogWarning(SellarioLoc.GetString(str).SolveMacros().Bake());
        }
    }
}
