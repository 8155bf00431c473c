/*
 * Shows the module's name and description in the shared tooltip while this button has focus,
 * placed by serialized offsets, and hides it when focus is lost. The module's data is read each
 * time focus is gained.
 */
using DeckRX.ZaltaVio;
using Modules;
using TMPro;
using UnityEngine;

public class ModuleDescriptionTooltip : MonoBehaviour
{
	private MbsButton moduleDescriptionButton;
	
	[SerializeField]
	private float horizontalOffset;
	[SerializeField]
	private float verticalOffset;
	
    public void Init(AttackModuleEntity myModule)
    {
		moduleDescriptionButton = GetComponent<MbsButton>();

		moduleDescriptionButton.onFocusGained = () =>
		{
			TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, myModule.Data.moduleName ,myModule.Data.description, horizontalOffset, verticalOffset);
		};
		moduleDescriptionButton.onFocusLost = () =>
		{ 
			TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
		};
	}
}
