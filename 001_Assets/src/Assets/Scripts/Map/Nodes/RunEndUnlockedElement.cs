/*
 * Fills one row of the run-end unlocks list from an unlock entry, choosing an icon and a localized
 * label by the entry's type. It also hooks the row's own ScrollRect to the shared list, so
 * scrolling over a row moves the whole list. A null entry removes the row instead.
 */
using Backend;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RunEndUnlockedElement : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI elementText;

    [SerializeField]
    Image unlockedIcon;

    ScrollRect scrollRect;

    public void Init(IgnitedSteelUnlocks.UnlockableEntry unlockableElement, Scrollbar scrollBar, RectTransform rect, RectTransform content)
    {
        // Needs a ScrollRect on the same GameObject. Its viewport, scrollbar and content are
        // pointed at the list owner's objects, not at anything inside the row.
        scrollRect = GetComponent<ScrollRect>();
        scrollRect.viewport = rect;
        scrollRect.verticalScrollbar = scrollBar;
        scrollRect.content = content;

        if (unlockableElement != null)
        {
            // Event unlocks all share one fixed icon and the fixed "unlock_event" label, instead
            // of using the entry's own name.
            if (unlockableElement.Type == IgnitedSteelUnlocks.UnlockType.Event)
            {
                unlockedIcon.sprite = RepresentationPool.instance.uiSpr_eventRewardIcon;

                elementText.SetText(LocalizationManager.GetLocalizedValue("unlock_event", elementText));
            }
            else
            {
                // Pilot and Module icons are looked up by the unlockable's ID in two different
                // sprite sets. Pack uses a fixed icon, and any other type keeps the sprite the
                // prefab already has.
                if (unlockableElement.Type == IgnitedSteelUnlocks.UnlockType.Pilot)
                {
                    unlockedIcon.sprite = RepresentationPool.instance.GetUISpritesRepresentation(unlockableElement.Unlockable.GetID());
                }
                else if (unlockableElement.Type == IgnitedSteelUnlocks.UnlockType.Module)
                {
                    unlockedIcon.sprite = RepresentationPool.instance.GetMechaUISprites(unlockableElement.Unlockable.GetID());
                }
                else if (unlockableElement.Type == IgnitedSteelUnlocks.UnlockType.Pack)
                {
                    unlockedIcon.sprite = RepresentationPool.instance.uiSpr_packRewardIcon;
                }

                // The unlockable's name is used as the localization key for the label.
                elementText.SetText(LocalizationManager.GetLocalizedValue(unlockableElement.Unlockable.GetName(), elementText));
            }

        }
        else
        {
            // With no entry there is nothing to show, so the row destroys itself.
            Destroy(gameObject);
        }
    }

}
