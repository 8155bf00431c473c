/*
 * Shows a given title and description in the shared tooltip while this button has focus, placed by
 * serialized offsets, and hides it on focus loss. The strings are captured at Init, and a second
 * Init replaces the handlers.
 */
using DeckRX.ZaltaVio;
using UnityEngine;

public class StatsTooltip : MonoBehaviour
{
    private MbsButton statsButton;
	
    [SerializeField]
    private float horizontalOffset;
    [SerializeField]
    private float verticalOffset;
	
    public void Init(string tooltipTitle, string tooltipDescription)
    {
        statsButton = GetComponent<MbsButton>();

        statsButton.onFocusGained = () =>
        {
            TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, tooltipTitle ,tooltipDescription, horizontalOffset, verticalOffset);
        };
        statsButton.onFocusLost = () =>
        { 
            TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
        };
    }
}
