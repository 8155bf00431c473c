/*
 * Sets this object's Image to the given icon and shows the given name and description in the
 * shared tooltip while its button has focus, hiding it on focus loss. The strings are captured
 * when Init runs, and calling Init again replaces both handlers.
 */
using DeckRX.ZaltaVio;
using UnityEngine;
using UnityEngine.UI;

public class RewardContractTooltip : MonoBehaviour
{
    private MbsButton statsButton;
    private Image rewardIcon;
	
    [SerializeField]
    private float horizontalOffset;
    [SerializeField]
    private float verticalOffset;
	
    public void Init(string _variableName, string _variableDescription, Sprite _iconSprite)
    {
        statsButton = GetComponent<MbsButton>();
        GetComponent<Image>().sprite = _iconSprite;
        
        statsButton.onFocusGained = () =>
        {
            TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, _variableName ,_variableDescription, horizontalOffset, verticalOffset);
        };
        statsButton.onFocusLost = () =>
        { 
            TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
        };
    }
}
