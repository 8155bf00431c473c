/*
 * Shows a tooltip for an attack-mode action button while it has focus. Init stores the action type
 * and wires the button's focus callbacks. On focus, a title string and a description string are
 * chosen from the action type and passed to the master controller's tooltip manager with fixed
 * position numbers. Losing focus hides the tooltip.
 */
using DeckRX.ZaltaVio;
using UnityEngine;

public class ActionsTooltip : MonoBehaviour
{
    private MbsButton actionsTooltipButton;
    private AttackModeUI myAttackModeUI;
    private PlayerControl.UIActionButtonsTypes actionType;

    public void Init(AttackModeUI _myAttackModeUI, PlayerControl.UIActionButtonsTypes _actionType)
    {
        myAttackModeUI = _myAttackModeUI;
        actionType = _actionType;
        actionsTooltipButton = GetComponent<MbsButton>();

        // Assignment replaces any earlier focus handlers on this button. The strings and the
        // tooltip manager are looked up each time focus is gained, not when Init runs.
        actionsTooltipButton.onFocusGained = () =>
        {
            TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, CheckActionName(), CheckActionText(), 50, -150, 50);
        };
        actionsTooltipButton.onFocusLost = () =>
        {
            TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
        };
    }

    /// <summary>
    /// Move, attack and cooling each map to their own title string. Any other action type gets a
    /// fixed error text instead; CheckActionText follows the same rule.
    /// </summary>
    private string CheckActionName()
    {
        if (actionType == PlayerControl.UIActionButtonsTypes.move)
        {
            return "move_action_title";
        }
        if (actionType == PlayerControl.UIActionButtonsTypes.attack)
        {
            return "attack_action_title";
        }
        if (actionType == PlayerControl.UIActionButtonsTypes.cooling)
        {
            return "cooling_action_title";
        }
        return "Error, no encuentra ningún título para la acción";
    }

    private string CheckActionText()
    {
        if (actionType == PlayerControl.UIActionButtonsTypes.move)
        {
            return "move_action_description";
        }
        if (actionType == PlayerControl.UIActionButtonsTypes.attack)
        {
            return "attack_action_description";
        }
        if (actionType == PlayerControl.UIActionButtonsTypes.cooling)
        {
            return "cooling_action_description";
        }
        return "Error, no encuentra ninguna descripción para la acción";
    }
}
