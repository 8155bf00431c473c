/*
 * Shows a tooltip with an empty title and the fixed text randomize while the button has focus,
 * placed by serialized offsets. It hides the tooltip when focus is lost; Init assigns both
 * callbacks.
 */
using DeckRX.ZaltaVio;
using UnityEngine;

public class RandomTooltip : MonoBehaviour
{
    private MbsButton randomButton;

    [SerializeField]
    private float horizontalOffset;
    [SerializeField]
    private float verticalOffset;
	
    public void Init()
    {
        randomButton = GetComponent<MbsButton>();

        randomButton.onFocusGained = () =>
        {
            TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, "", "randomize", horizontalOffset, verticalOffset);
        };
        randomButton.onFocusLost = () =>
        { 
            TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
        };
    }	
}
