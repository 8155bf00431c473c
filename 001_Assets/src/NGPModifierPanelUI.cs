/*
 * Adds or removes this panel's New Game Plus modifier ID on the initial equipment, according to
 * whether the toggle is on at the moment OnToggle runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NGPModifierPanelUI : MonoBehaviour
{
	public void OnToggle()
	{
		if (this.toggle.isOn)
		{
			this.initialEquipment.Equipment.AddNewGamePlusModifier(this.modifierID);
			return;
		}
		this.initialEquipment.Equipment.RemoveNewGamePlusModifier(this.modifierID);
	}

	[SerializeField]
	private string modifierID;

	[SerializeField]
	private Toggle toggle;

	[SerializeField]
	private InitialEquipmentSelectionMenuBehaviour initialEquipment;
}
