/*
 * Shows a preview of one action bar slot. Init copies the given sprite into the icon image and
 * picks one of five serialized background sprites from the action type. Ability actions are split
 * further by comparing the icon against two sprites fetched from RepresentationPool, so the pool
 * must be ready before Init runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionBarPreviewUI : MonoBehaviour
{
	[SerializeField]
	private Image actionBarIcon;
	[SerializeField]
	private Image actionBarBackground;
	[SerializeField]
	private Sprite MovementBackgroundColor;
	[SerializeField]
	private Sprite WeaponBackgroundColor;
	[SerializeField]
	private Sprite CoolingBackgroundColor;
	[SerializeField]
	private Sprite HealBackgroundColor;
	[SerializeField]
	private Sprite SupportEquipmentColor;

	public void Init(Sprite currentSprite, PlayerControl.UIActionButtonsTypes backgroundColor)
	{
		actionBarIcon.sprite = currentSprite;
		// Action types other than the four checked here leave the background sprite as it was.
		if (backgroundColor == PlayerControl.UIActionButtonsTypes.move)
		{
			actionBarBackground.sprite = MovementBackgroundColor;
		}
		else if (backgroundColor == PlayerControl.UIActionButtonsTypes.weapon)
		{
			actionBarBackground.sprite = WeaponBackgroundColor;
		}
		else if (backgroundColor == PlayerControl.UIActionButtonsTypes.ability)
		{
			// This compares the icon with the two pooled sprites. An ability icon that matches
			// neither gets the support background.
			if (currentSprite == RepresentationPool.instance.GetMechaUISprites("mod_BallisticShield") || currentSprite == RepresentationPool.instance.GetMechaUISprites("mod_EmergencyDron"))
			{
				actionBarBackground.sprite = HealBackgroundColor;
			}
			else
			{
				actionBarBackground.sprite = SupportEquipmentColor;
			}
		}
		else if (backgroundColor == PlayerControl.UIActionButtonsTypes.cooling)
		{
			actionBarBackground.sprite = CoolingBackgroundColor;
		}
	}
}
