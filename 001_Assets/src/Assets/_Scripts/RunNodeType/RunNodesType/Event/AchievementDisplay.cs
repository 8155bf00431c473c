using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Modules;

/// <summary>
/// Shows achievement panels one at a time, in the order they were enqueued.
/// </summary>
public class AchievementDisplay : MonoBehaviour
{
    private UnlockAchievementUIBehaviour currentAchievementUI;
    private readonly Queue<Achievement> achievementsQueueToShowPanel = new Queue<Achievement>();

    public void Awake()
    {
        achievementsQueueToShowPanel.Clear();
    }

    private void OnDestroy()
    {
        achievementsQueueToShowPanel.Clear();
    }

    public void Enqueue(Achievement achievementToCheck)
    {
        achievementsQueueToShowPanel.Enqueue(achievementToCheck);
        // While a panel is up, new achievements only wait in the queue. The next one appears when
        // ShowNextUIPanel is called again.
        if(currentAchievementUI == null) //We first check that there is no current achievement in progress.
        {
            ShowNextUIPanel();
        }
    }

    public void ShowNextUIPanel()
    {
        if (achievementsQueueToShowPanel.Count > 0) //If queue is not empty, we simpy get the next achievement, instantiate a panel, and init it.
        {
            Achievement achievementToShow = achievementsQueueToShowPanel.Dequeue();
            IUnlockable elementToShow = Backend.IgnitedSteelUnlocks.GetUnlockable(achievementToShow.GetElementToUnlockID);
            currentAchievementUI = Instantiate(RepresentationPool.instance.Prefab_UnlockAchievementUI, MasterUI.Instance.transform).GetComponent<UnlockAchievementUIBehaviour>();
            currentAchievementUI.Init(this, achievementToShow, elementToShow);
            
        }
        else //The queue is empty, therefore there are no popups left, and we can set our UI controller to null;
        {
            // Resetting to null is what lets the next Enqueue show its panel at once instead of
            // waiting.
            currentAchievementUI = null;
        }
    }
}
