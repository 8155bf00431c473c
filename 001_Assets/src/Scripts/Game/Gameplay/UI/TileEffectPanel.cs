/*
 * Fills a panel for one tile effect once, at Init: the icon is looked up by the effect's Id, then
 * the localized description and remaining turns are written, and nothing here updates the turn
 * count afterwards.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

namespace States
{
    public class TileEffectPanel : MonoBehaviour
    {
        [SerializeField] private Image tileEffectImage;

        [Space(10)]

        [SerializeField] private TextMeshProUGUI currentRemainingTurnText;
        [SerializeField] private TextMeshProUGUI effectDescriptionText;

        public TileEffectState tileEffectInPanel;

        public void Init(TileEffectState _tileEffectInPanel)
        {
            tileEffectInPanel = _tileEffectInPanel;

            tileEffectImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(tileEffectInPanel.Id);
            effectDescriptionText.SetText(LocalizationManager.GetLocalizedValue(tileEffectInPanel.description, effectDescriptionText));

            // The number shown is the remaining turns at the moment Init runs.
            currentRemainingTurnText.SetText(tileEffectInPanel.remainingTurns.ToString());
        }
    }
}
