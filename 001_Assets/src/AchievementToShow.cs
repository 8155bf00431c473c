/*
 * Fills one achievement entry in a list. Init reads the unlock state from the backend, localizes
 * the name and description with the achievement value, and sets a reward line only for unlocked
 * achievements whose unlockable exists. It then shows the earned sprite or the locked sprite. A
 * "new" badge appears when the backend reports a first showing, and that flag is flushed in the
 * same call.
 */
using System.Text;
using TMPro;
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class AchievementToShow : MonoBehaviour
{
    Achievement myAchievement;

    public Image achievementImage;
    public TextMeshProUGUI achievementNameText;
    public TextMeshProUGUI achievementDescriptionText;
    public TextMeshProUGUI achievementUnlockText;
    public GameObject rewardBackground;
    public GameObject achievementBackground;
    public GameObject achievementNewFeedback;

    private string unlockableElement;

    [HideInInspector]
    public int buttonPosition;

    /// <summary>
    /// Must run before buttonPosition is read, since it is only assigned as the last step.
    /// </summary>
    public void Init(Achievement _myAchievement, int _buttonPosition)
    {
        myAchievement = _myAchievement;
        bool isItUnlocked = Backend.IgnitedSteelAchievements.IsUnlocked(myAchievement.ID);

        //Localization
        string localizedName = LocalizationManager.GetLocalizedValue(myAchievement.name, achievementNameText);
        string localizedDescription = LocalizationManager.GetLocalizedValue(myAchievement.description, achievementDescriptionText);

        // ParseContent gets the "$Value" token and achievementValue, so one localized text can
        // carry the achievement's number.
        achievementNameText.SetText(LocalizationManager.ParseContent(localizedName, "$Value", myAchievement.achievementValue));

        achievementDescriptionText.SetText(LocalizationManager.ParseContent(localizedDescription, "$Value", myAchievement.achievementValue));

        if (isItUnlocked)
        {
            IUnlockable unlockable = Backend.IgnitedSteelUnlocks.GetUnlockable(myAchievement.GetElementToUnlockID);

            if (unlockable != null)
            {
                // Event unlockables share the fixed "unlock_event" key instead of their own name,
                // so every event reward shows the same localized label.
                if (unlockable is EventWeightData)
                {
                    unlockableElement = "unlock_event";
                }
                else
                {
                    unlockableElement = unlockable.GetName();
                }

                StringBuilder sb = new StringBuilder();
                // TextMeshPro rich-text color tag that colors only the localized "reward" label;
                // the closing tag comes before the unlocked element's name.
                sb.Append("<#FFA253>");
                sb.Append(LocalizationManager.GetLocalizedValue("reward", achievementUnlockText));
                sb.Append(": </color>");
                sb.Append(LocalizationManager.GetLocalizedValue(unlockableElement, achievementUnlockText));

                achievementUnlockText.SetText(sb.ToString());
                rewardBackground.SetActive(true);
            }
            else
            {
                achievementUnlockText.SetText(string.Empty);
                rewardBackground.SetActive(false);
            }
        }
        else
        {
            achievementUnlockText.SetText("");
        }

        if (isItUnlocked)
        {
            achievementBackground.SetActive(false);
            achievementImage.sprite = RepresentationPool.instance.GetAchievementsSpritesRepresentation(myAchievement.ID);
        }
        else
        {
            achievementBackground.SetActive(true);
            achievementImage.sprite = RepresentationPool.instance.uiSpr_achievement_locked;
        }

        // The badge is shown first, then the flag is flushed, so the current entry still shows it.
        if (Backend.IgnitedSteelAchievements.IsFirstTimeShowing(myAchievement.ID))
        {
            achievementNewFeedback.SetActive(true);
            Backend.IgnitedSteelAchievements.FlushFirstTimeShowing(myAchievement.ID);
        }
        else
        {
            achievementNewFeedback.SetActive(false);
        }

        buttonPosition = _buttonPosition;
    }
}
