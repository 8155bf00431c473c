/*
 * Shows a modal popup for one achievement. Init stores the display, the achievement and an
 * optional unlockable, brings the popup to the front, fills it, pauses the game and gives it
 * focus. Update closes it on UI confirm and keeps it as the last sibling. OnButtonClicked
 * unpauses, asks the display for its next panel and destroys this popup, so each instance handles
 * one achievement.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;
using Backend;
using Modules;

public class UnlockAchievementUIBehaviour : MonoBehaviour
{
    [SerializeField] private Image achievementImage;
    [SerializeField] private TextMeshProUGUI achievementNameText;
    [SerializeField] private TextMeshProUGUI achievementDescriptionText;

    [SerializeField] private Image rewardImage;
    [SerializeField] private TextMeshProUGUI rewardTitle;
    [SerializeField] private TextMeshProUGUI rewardText;

    [SerializeField] private TextMeshProUGUI _textUnlockSubtitle;

    [SerializeField] private GameObject panelUnlock;
    [SerializeField] private GameObject panelNoUnlock;
    
    [SerializeField] private Image achievementImageNoUnlock;
    [SerializeField] private TextMeshProUGUI achievementNameTextNoUnlock;
    [SerializeField] private TextMeshProUGUI achievementDescriptionTextNoUnlock;

    [Header("Unlockable Icons")]
    [SerializeField] private Sprite _iconContract;
    [SerializeField] private Sprite _iconEvent;
    [SerializeField] private Sprite _iconModule;
    [SerializeField] private Sprite _iconPack;
    [SerializeField] private Sprite _iconPilot;

    AchievementDisplay _currentAchievementDisplay;
    Achievement achievementToUnlock;
    IUnlockable elementToUnlock;

    public void Start()
    {
        // Start only sets the subtitle, with a colon appended to the localized text.
        string subtitle = LocalizationManager.GetLocalizedValue("unlock_next_runs", _textUnlockSubtitle);
        _textUnlockSubtitle.SetText(subtitle + ":");
    }
    public void Init(AchievementDisplay currentAchievementDisplay, Achievement _achievementToUnlock, IUnlockable _elementToUnlock)
    {
        _currentAchievementDisplay = currentAchievementDisplay;
        achievementToUnlock = _achievementToUnlock;
        elementToUnlock = _elementToUnlock;

        // As the last sibling it draws above the other children of its parent; Update enforces
        // this every frame.
        transform.SetAsLastSibling();

        Refresh();
        // Pausing happens here and is undone only in OnButtonClicked.
        MasterController.Instance.IsGamePaused = true;
        MasterUI.Instance.FadePause();

        // Focus moves to the popup only when input is not from the mouse, so non-mouse confirm
        // input reaches it.
        if (InputManager.instance.IsControllingWithMouse == false)
            MasterUI.Instance.SetNewUISelectedGO(this.gameObject);

    }
    void Update()
    {
        if (InputManager.instance.GetUiAcceptPressed())
        {
            OnButtonClicked();
        }

        // If another child is added after this popup, the popup is pulled back to the front on the
        // next frame.
        if (transform.GetSiblingIndex() != transform.parent.childCount - 1)
            transform.SetAsLastSibling();

    }

    public void Refresh()
    {
        achievementImage.sprite = RepresentationPool.instance.GetAchievementsSpritesRepresentation(achievementToUnlock.ID);
        string achievementName = LocalizationManager.GetLocalizedValue(achievementToUnlock.name, achievementNameText);
        // $Value in the localized name is replaced by achievementValue.
        achievementNameText.SetText(LocalizationManager.ParseContent(achievementName, "$Value", achievementToUnlock.achievementValue));
        string achievementDescription = LocalizationManager.GetLocalizedValue(achievementToUnlock.description, achievementDescriptionText);
        // For this ID the description's $Value is fixed to 3 instead of achievementValue; the name
        // still uses achievementValue.
        if(achievementToUnlock.ID == "ach_allMechsOverheated_ID")
        {
            achievementDescriptionText.SetText(LocalizationManager.ParseContent(achievementDescription, "$Value", 3));
        } else
        {
            achievementDescriptionText.SetText(LocalizationManager.ParseContent(achievementDescription, "$Value", achievementToUnlock.achievementValue));
        }

        if (elementToUnlock != null)
        {

            // Event unlocks use the fixed unlock_event text. The titles are literal strings, not
            // localized, and an unlock type not listed keeps the prefab's image and title.
            switch (elementToUnlock.UnlockableType)
            {
                case IgnitedSteelUnlocks.UnlockType.Event:
                    rewardImage.sprite = _iconEvent;
                    rewardTitle.text = "NEW EVENT";
                    rewardText.SetText(
                        LocalizationManager.GetLocalizedValue("unlock_event", rewardText));
                    break;

                case IgnitedSteelUnlocks.UnlockType.Pilot:
                    rewardTitle.text = "NEW PILOT";
                    rewardImage.sprite = _iconPilot;
                    break;

                case IgnitedSteelUnlocks.UnlockType.Module:
                    rewardTitle.text = "NEW MODULE";
                    rewardImage.sprite = _iconModule;
                    break;

                case IgnitedSteelUnlocks.UnlockType.Pack:
                    rewardTitle.text = "NEW PACK";
                    rewardImage.sprite = _iconPack;
                    break;
            }

            // Non-event unlocks show the localized name that the element reports.
            if (elementToUnlock.UnlockableType != IgnitedSteelUnlocks.UnlockType.Event)
            {
                rewardText.SetText(
                    LocalizationManager.GetLocalizedValue(elementToUnlock.GetName(), rewardText));
            }
        }
        else
        {
            // Without an unlockable, the no-unlock panel replaces the unlock panel and repeats the
            // achievement's image, name and description, with the same $Value rule.
            panelUnlock.SetActive(false);
            panelNoUnlock.SetActive(true);
            achievementImageNoUnlock.sprite = RepresentationPool.instance.GetAchievementsSpritesRepresentation(achievementToUnlock.ID);
            achievementNameTextNoUnlock.SetText(LocalizationManager.ParseContent(achievementName, "$Value", achievementToUnlock.achievementValue));

            if (achievementToUnlock.ID == "ach_allMechsOverheated_ID")
            {
                achievementDescriptionTextNoUnlock.SetText(LocalizationManager.ParseContent(achievementDescription, "$Value", 3));
            }
            else
            {
                achievementDescriptionTextNoUnlock.SetText(LocalizationManager.ParseContent(achievementDescription, "$Value", achievementToUnlock.achievementValue));
            }
        }
    }

    public void OnButtonClicked()
    {


        MasterController.Instance.IsGamePaused = false;
        MasterUI.Instance.FadeResume();
        // ShowNextUIPanel runs before Destroy, and Unity destroys the object only after the
        // current frame's update, so this popup still exists during that call.
        _currentAchievementDisplay.ShowNextUIPanel();

        Destroy(gameObject);
    }
}
