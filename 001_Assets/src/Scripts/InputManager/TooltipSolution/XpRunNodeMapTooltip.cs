/*
 * Shows a run-map node's name and description in the shared tooltip while its button has focus,
 * placed by serialized offsets, and hides it on focus loss. Both strings are captured when Init
 * runs.
 */
using DeckRX.ZaltaVio;
using UnityEngine;

public class XpRunNodeMapTooltip : MonoBehaviour
{
    private MbsButton statsButton;
	
    [SerializeField]
    private float horizontalOffset;
    [SerializeField]
    private float verticalOffset;
	
    public void Init(string _variableName, string _variableDescription)
    {
        statsButton = GetComponent<MbsButton>();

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
