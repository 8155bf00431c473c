/*
 * Drives the attack-mode panel for one mecha: Init binds it to a MechaBehaviour, clears the action
 * points bar, and rebuilds the pilot text, the action and module buttons and the heat bar
 * separators. Both button lists are navigated with wrap-around searches that skip buttons whose
 * CanBeSelected is false, and RefreshButtonsCanBeSelected moves or drops a selection once its
 * buttons have been refreshed. The heat bar pairs two sliders to show current heat against
 * previewed heat, and both are recoloured by the previewed heated or overheated state. Planned
 * actions appear on the action points bar as a translucent pending preview that is either
 * destroyed or confirmed onto a stack, and the revert methods unwind that stack last-in first-out.
 * RefreshModuleInfo fills the weapon and ability stat texts from the equipped gear, the current
 * biome and an optional contract percentage.
 */
using UnityEngine;
using PlayerControl;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Characters;
using Characters.Mechas;
using Modules;
using System.Collections;

public class AttackModeUI : MonoBehaviour
{
	/// <summary>
	/// Action buttons in navigation order; the wrap-around searches, SelectActionButtonOnPosition
	/// and ResetButtonPosition (which takes element 0) all work with indices into this list.
	/// </summary>
	public List<UIPlayerActionButtonBehaviour> actionsButtons;
	/// <summary>
	/// Module buttons, searched the same way; when SelectActionButton finds its action here, it
	/// also selects the action button at position 1.
	/// </summary>
	public List<UIPlayerActionButtonBehaviour> modulesButtons;

	/// <summary>
	/// Read by the reselection, navigation and cooling methods. Within this class it is assigned
	/// only by ResetButtonPosition and cleared when no action button can be selected, since the
	/// select methods here only call OnButtonSelect.
	/// </summary>
	[HideInInspector] public UIPlayerActionButtonBehaviour selectedUIActionButton;
	/// <summary>
	/// Read by TrySelectNewModuleButton and AlternateSelectedModule; within this class it is only
	/// ever cleared, in TrySelectNewModuleButton.
	/// </summary>
	[HideInInspector] public UIPlayerActionButtonBehaviour selectedUIModuleButton;

	[SerializeField]
	private GameObject overheatedPanel;

	[SerializeField]
	public GameObject modulesPanel;

	[SerializeField]
	private TextMeshProUGUI currentModuleName;

	[SerializeField]
	private TextMeshProUGUI currentModuleDescription;

	[SerializeField]
	private TextMeshProUGUI currentModuleDamage;

	[SerializeField]
	private TextMeshProUGUI currentModuleHeat;

	[SerializeField]
	private TextMeshProUGUI currentModuleAP;

	[SerializeField]
	private TextMeshProUGUI currentModuleHeatToApplyToEnemy;

	[Header("Weapon")]
	[SerializeField]
	private TextMeshProUGUI weaponDamage;

	[SerializeField]
	private TextMeshProUGUI weaponHeat;

	[SerializeField]
	private TextMeshProUGUI weaponAP;

	[SerializeField]
	private TextMeshProUGUI weaponHeatToAddToTarget;

	[Header("Ability")]
	[SerializeField]
	private TextMeshProUGUI abilityDamage;

	[SerializeField]
	private TextMeshProUGUI abilityHeat;

	[SerializeField]
	private TextMeshProUGUI abilityAP;

	[SerializeField]
	private TextMeshProUGUI abilityHeatToAddToTarget;

	[SerializeField]
	private TextMeshProUGUI PilotInfoNameText;

	[SerializeField]
	private TextMeshProUGUI PilotInfoDescriptionText;

	MechaBehaviour mechaInPanel;
	PlayerControlManager currentPlayerControlManager;

	/// <summary>
	/// Set by Init. RefreshModuleInfo does nothing while it is null, but the heat bar and action
	/// point methods dereference it directly, so Init must run first.
	/// </summary>
	[HideInInspector]
	public MechaEntity mechaEntityInPanel;

	[Header("HeatBar")]
	[SerializeField]
	RectTransform heatBarSeparatorContainer;

	/// <summary>
	/// The light slider receives the lower of current and previewed heat and the dark slider the
	/// higher, both as fractions of MaxHeat; see RefreshHeatBar.
	/// </summary>
	[SerializeField]
	Slider lightHeatBar;

	[SerializeField]
	Slider darkHeatBar;

	/// <summary>
	/// Every separator made by InitHeatBarSeparators, the heated-threshold marker included, so that
	/// DestroyBarSeparators removes them all before a rebuild.
	/// </summary>
	List<GameObject> instantiatedBarSeparators = new List<GameObject>();

	[SerializeField]
	Image lightHeatBarFillImage;

	[SerializeField]
	Image darkHeatBarFillImage;

	[Header("Action Points Bar")]
	[SerializeField]
	RectTransform actionPointsBar;

	[SerializeField]
	GameObject actionBarPreviewPrefab;

	/// <summary>
	/// Confirmed action previews with the newest on top, so RevertLastUsedAction removes the most
	/// recent one.
	/// </summary>
	Stack<RectTransform> confirmedActionsRectStack = new Stack<RectTransform>();

	/// <summary>
	/// The single pending preview: AddActionBarActionPreview sets it, and
	/// SetAsUsedLastActionBarAction nulls it after moving it onto the stack.
	/// </summary>
	RectTransform instantiatedActionBarAttackPreview;

	[SerializeField]
	private TextMeshProUGUI mechaActionPoints;


	[SerializeField]
	private TextMeshProUGUI mechaHeatPoints;

	[SerializeField]
	private TextMeshProUGUI firstHeatEffectsInfoText;

	[SerializeField]
	private TextMeshProUGUI secondHeatEffectsInfoText;




	/// <summary>
	/// The mecha, its entity and the control manager are stored first because RefreshHeatBar,
	/// SetActionPointsPanelInfo and RefreshButtonsCanBeSelected all read them.
	/// </summary>
	public void Init(MechaBehaviour newMecha)
	{
		mechaInPanel = newMecha;
		mechaEntityInPanel = mechaInPanel.MyMechaEntity;
		currentPlayerControlManager = mechaInPanel.currentLevelReferences.currentPlayerControl;

		// Unity defers Destroy to the end of the frame, so childCount stays fixed during the loop
		// and GetChild(i) reaches every child. The counter stops the loop after 31 destroys.
		int safetyCountingItem = 0;

		//destruimos las acciones del panel actual
		for (int i = 0; i < actionPointsBar.transform.childCount; i++)
		{
			Destroy(actionPointsBar.transform.GetChild(i).gameObject);
			safetyCountingItem += 1;
			if (safetyCountingItem > 30)
				break;
		}
		RefreshHeatBar();
		SetActionPointsPanelInfo();

		PilotInfoNameText.SetText(newMecha.MyMechaEntity.EquippedPilot.GetPilotName(ref PilotInfoNameText));
		// When the pilot's permanent upgrade value is positive, it is prefixed as a percentage (15
		// puts "15% " before the description key) and the extra true argument is passed. Otherwise
		// the plain description is localized.
		int multiplier = newMecha.MyMechaEntity.EquippedPilot.GetPermanentUpgradeCuantitativeEffect();
		if (multiplier > 0)
			PilotInfoDescriptionText.SetText(LocalizationManager.GetLocalizedValue(multiplier + "% " + newMecha.MyMechaEntity.EquippedPilot.Data.description, PilotInfoDescriptionText, true));
		else
			PilotInfoDescriptionText.SetText(LocalizationManager.GetLocalizedValue(newMecha.MyMechaEntity.EquippedPilot.Data.description, PilotInfoDescriptionText));

		InitActionButtons();
		// The separator layout reads the container's current rect width, so its spacing follows
		// the bar's size at the moment Init runs.
		InitHeatBarSeparators();
	}

	/// <summary>
	/// Binds every button to this panel and the player control manager and refreshes selectability,
	/// then selects action position 0. That button is selected even if it cannot be selected,
	/// because SelectActionButtonOnPosition does no check.
	/// </summary>
	private void InitActionButtons()
	{
		for (int i = 0; i < actionsButtons.Count; i++)
		{
			actionsButtons[i].Init(this, mechaInPanel.currentLevelReferences.currentPlayerControl);
		}
		for (int i = 0; i < modulesButtons.Count; i++)
		{
			modulesButtons[i].Init(this, mechaInPanel.currentLevelReferences.currentPlayerControl);
		}

		RefreshButtonsCanBeSelected();

		SelectActionButtonOnPosition(0);
	}

	///<summary>
	/// Checks if buttons are deselectable and disables them
	/// Selects new buttons if the current one is deselectable
	///</summary>
	public void RefreshButtonsCanBeSelected()
	{
		// If every action button is unselectable, the no-actions feedback is shown and a sound
		// plays. An empty list gives 0 == 0, so this branch also runs then.
		int deselectableButtons = 0;

		for (int i = 0; i < actionsButtons.Count; i++)
		{
			if (!actionsButtons[i].CanBeSelected)
				deselectableButtons += 1;
		}

		if (deselectableButtons == actionsButtons.Count)
		{
			currentPlayerControlManager.currentLevelReferences.currentUIManager.noActionsLeftFeedback.SetActive(true);
			SoundManager.Instance.PlaySound("NoMoreAp_sound", false);
		}
		else
		{
			currentPlayerControlManager.currentLevelReferences.currentUIManager.noActionsLeftFeedback.SetActive(false);
		}

		// Each list refreshes its buttons before its reselection runs, because the TrySelect
		// methods read CanBeSelected right afterwards.
		for (int i = 0; i < actionsButtons.Count; i++)
		{
			actionsButtons[i].RefreshNoActionPoints();
		}

		TrySelectNewActionButton();

		for (int i = 0; i < modulesButtons.Count; i++)
		{
			modulesButtons[i].RefreshNoActionPoints();
		}

		TrySelectNewModuleButton();
	}

	///<summary>
	///Selects another selectable button if the current one cant be selected
	///</summary>
	private void TrySelectNewActionButton()
	{
		// Acts only when the current selection has become unselectable. The scan checks positions
		// (i + 1) mod Count, starting at index 1 rather than at the current button, so three
		// buttons are tried in the order 1, 2, 0.
		if (selectedUIActionButton != null && !selectedUIActionButton.CanBeSelected)
		{
			for (int i = 0; i < actionsButtons.Count; i++)
			{
				int newPos = i + 1;

				newPos = (int)Mathf.Repeat(newPos, actionsButtons.Count);

				if (actionsButtons[newPos].CanBeSelected)
				{
					SelectActionButtonOnPosition(newPos);
					return;
				}
			}
			//Deselect current
			selectedUIActionButton.OnButtonDeselect();
			// With no selectable button left, the old one is deselected and the field is cleared,
			// so later calls treat the panel as having no selection.
			selectedUIActionButton = null;
		}
	}

	///<summary>
	///Selects another selectable module button and deselects the current one if it cant be selected
	///</summary>
	public void TrySelectNewModuleButton()
	{
		// Same search as TrySelectNewActionButton, over the module list: it starts at index 1 and
		// wraps round to 0.
		if (selectedUIModuleButton != null && !selectedUIModuleButton.CanBeSelected)
		{
			for (int i = 0; i < modulesButtons.Count; i++)
			{
				int newPos = i + 1;

				newPos = (int)Mathf.Repeat(newPos, modulesButtons.Count);

				if (modulesButtons[newPos].CanBeSelected)
				{
					SelectModuleButtonOnPosition(newPos);
					return;
				}
			}
			//Deselect current
			selectedUIModuleButton.OnButtonDeselect();
			selectedUIModuleButton = null;
		}
	}

	/// <summary>
	/// Picks the selectable module with the lowest index; if none can be selected, the selection is
	/// left untouched.
	/// </summary>
	public void SelectFirstModule()
	{
		for (int i = 0; i < modulesButtons.Count; i++)
		{
			if (modulesButtons[i].CanBeSelected)
			{
				SelectModuleButtonOnPosition(i);
				return;
			}
		}
	}

	public void RefreshSelectedActionButtonFeedback()
	{
		if (selectedUIActionButton != null)
		{
			selectedUIActionButton.RefreshStateFeedback();
		}
	}

	/// <summary>
	/// Deselects the current button and points the field at element 0 without calling
	/// OnButtonSelect on it. An empty actionsButtons list throws here.
	/// </summary>
	public void ResetButtonPosition()
	{
		if (selectedUIActionButton != null)
		{
			selectedUIActionButton.OnButtonDeselect();
		}

		selectedUIActionButton = actionsButtons[0];
	}

	/// <summary>
	/// Indexes the list directly, with no range or CanBeSelected check; all selection work is left
	/// to the button's OnButtonSelect.
	/// </summary>
	public void SelectActionButtonOnPosition(int actionPosition)
	{
		actionsButtons[actionPosition].OnButtonSelect();
	}

	/// <summary>
	/// Both lists are searched, and each break only ends its own loop. When the action sits in a
	/// module button, the action button at position 1 is selected first and then that module.
	/// </summary>
	public void SelectActionButton(PlayerUIAction actionToSelect)
	{
		for (int i = 0; i < actionsButtons.Count; i++)
		{
			if (actionsButtons[i].actionInButton == actionToSelect)
			{
				SelectActionButtonOnPosition(i);
				break;
			}
		}
		for (int i = 0; i < modulesButtons.Count; i++)
		{
			if (modulesButtons[i].actionInButton == actionToSelect)
			{
				SelectActionButtonOnPosition(1);
				SelectModuleButtonOnPosition(i);
				break;
			}
		}
	}

	/// <summary>
	/// Steps forward from the current index, wrapping with Mathf.Repeat, and picks the first
	/// selectable button, checking the current one last. With four buttons and the current at 3,
	/// the order is 0, 1, 2, 3. Does nothing when there is no current selection.
	/// </summary>
	public void SelectNextAction()
	{
		if (selectedUIActionButton != null)
		{
			int currentButtonInActionsList = actionsButtons.IndexOf(selectedUIActionButton);

			for (int i = 0; i < actionsButtons.Count; i++)
			{
				int newButton = currentButtonInActionsList + i + 1;
				newButton = (int)Mathf.Repeat(newButton, actionsButtons.Count);
				if (actionsButtons[newButton].CanBeSelected)
				{
					SelectActionButtonOnPosition(newButton);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Mirror of SelectNextAction, stepping backwards. Mathf.Repeat maps negative indices into
	/// range, so from index 0 with four buttons the first button checked is Repeat(-1, 4) = 3.
	/// </summary>
	public void SelectPreviousAction()
	{
		if (selectedUIActionButton != null)
		{
			int currentButtonInActionsList = actionsButtons.IndexOf(selectedUIActionButton);

			for (int i = 0; i < actionsButtons.Count; i++)
			{
				int newButton = currentButtonInActionsList - i - 1;
				newButton = (int)Mathf.Repeat(newButton, actionsButtons.Count);
				if (actionsButtons[newButton].CanBeSelected)
				{
					SelectActionButtonOnPosition(newButton);
					return;
				}
			}
		}
	}


	public void SelectModuleButtonOnPosition(int actionPosition)
	{
		modulesButtons[actionPosition].OnButtonSelect();
	}

	/// <summary>
	/// Forward wrap-around step through the module buttons, the same as SelectNextAction; if only
	/// the current module can be selected, it is selected again.
	/// </summary>
	public void AlternateSelectedModule()
	{
		if (selectedUIModuleButton != null)
		{

			int currentButtonInActionsList = modulesButtons.IndexOf(selectedUIModuleButton);

			for (int i = 0; i < modulesButtons.Count; i++)
			{
				int newButton = currentButtonInActionsList + i + 1;
				newButton = (int)Mathf.Repeat(newButton, modulesButtons.Count);
				if (modulesButtons[newButton].CanBeSelected)
				{
					SelectModuleButtonOnPosition(newButton);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Executes the selected action only when its type is cooling; any other selection is ignored.
	/// </summary>
	public void TryPressCoolingButton()
	{
		if (selectedUIActionButton != null && selectedUIActionButton.actionInButton.actionType == UIActionButtonsTypes.cooling)
		{
			selectedUIActionButton.OnButtonExecuteAction();
		}
	}

	private void InitHeatBarSeparators()
	{
		DestroyBarSeparators();

		// One separator for every 50 heat. MaxHeat must be non-zero, because the integer division
		// below throws on zero.
		int separatorRange = 50;

		int totalSeparators = mechaInPanel.MyMechaEntity.MaxHeat / separatorRange;

		float barWidth = heatBarSeparatorContainer.rect.width;

		float heatFrag = barWidth * separatorRange / mechaInPanel.MyMechaEntity.MaxHeat;

		// Worked example: MaxHeat 250 on a 500-wide container gives 5 separators, heatFrag 100,
		// halfHeat 0.5, extraSpacing 50 and a right padding of floor(50 - 100) = -50. When MaxHeat
		// is a multiple of 100, the padding is -heatFrag.
		float halfHeat = ((mechaInPanel.MyMechaEntity.MaxHeat) % 100) / 100f;

		float extraSpacing = heatFrag * halfHeat;

		heatBarSeparatorContainer.GetComponent<HorizontalLayoutGroup>().padding.right = Mathf.FloorToInt(extraSpacing - heatFrag);

		// Makes totalSeparators + 1 marks, one per 50 heat from 0 up to the last full step. The
		// mark at 0 is made transparent, and every fifth mark (250, 500 heat) has its child's
		// anchorMax set to (1, 0.6).
		for (int i = 0; i < totalSeparators + 1; i++)
		{
			GameObject newSeparator = Instantiate(RepresentationPool.instance.prefab_separatorBar, heatBarSeparatorContainer);
			if (i == 0) //Quitamos el primer separador
				newSeparator.transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, 0);
			else if (i % 5 == 0)
			{
				newSeparator.transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(01f, 0.6f);
			}
			instantiatedBarSeparators.Add(newSeparator);
		}

		// Extra marker at HeatToStartHeatedState, inset from the left by threshold * width /
		// MaxHeat and sized 10. A threshold of 150 with MaxHeat 250 and width 500 places it 300
		// from the left. It goes into the same list, so rebuilds remove it too.
		GameObject heatSeparator = Instantiate(RepresentationPool.instance.prefab_separatorBarHeated, heatBarSeparatorContainer);
		heatSeparator.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, mechaInPanel.MyMechaEntity.HeatToStartHeatedState * barWidth / mechaInPanel.MyMechaEntity.MaxHeat, 10);

		instantiatedBarSeparators.Add(heatSeparator);
	}

	private void DestroyBarSeparators()
	{
		if (instantiatedBarSeparators.Count > 0)
		{
			for (int i = 0; i < instantiatedBarSeparators.Count; i++)
			{
				Destroy(instantiatedBarSeparators[i]);
			}
			instantiatedBarSeparators.Clear();
		}
	}

	/// <summary>
	/// The text shows the previewed heat. The light slider takes the lower of current and preview
	/// and the dark one the higher, so the change is the band between them either way. Current 40,
	/// preview 70, MaxHeat 200 gives light 0.2 and dark 0.35; a preview of 10 gives light 0.05 and
	/// dark 0.2.
	/// </summary>
	public void RefreshHeatBar()
	{
		mechaHeatPoints.text = mechaEntityInPanel.CurrentHeatPreview.ToString();
		if (mechaEntityInPanel.CurrentHeat < mechaEntityInPanel.CurrentHeatPreview)
		{
			lightHeatBar.value = (float)mechaEntityInPanel.CurrentHeat / (float)mechaEntityInPanel.MaxHeat;
			darkHeatBar.value = (float)mechaEntityInPanel.CurrentHeatPreview / (float)mechaEntityInPanel.MaxHeat;
		}
		else
		{
			lightHeatBar.value = (float)mechaEntityInPanel.CurrentHeatPreview / (float)mechaEntityInPanel.MaxHeat;
			darkHeatBar.value = (float)mechaEntityInPanel.CurrentHeat / (float)mechaEntityInPanel.MaxHeat;
		}

		// The first info text always shows the heat damage multiplier to two decimals, e.g. 1.25.
		firstHeatEffectsInfoText.GetComponent<StatsTooltip>().Init("extra_damage_heat_name", "extra_damage_heat_description");
		firstHeatEffectsInfoText.text = "<sprite=6>" + "  x " + mechaEntityInPanel.HeatDamageMultiplier.ToString("0.00");
		
		// The colour comes from the preview state, with overheated checked before heated. Only the
		// overheated branch shows a self-damage value, and it returns early; the heated and normal
		// branches fall through and show 0.
		if (mechaEntityInPanel.IsOverheatedInPreview)
		{
			SetBarColor(RepresentationPool.instance.uiSpr_heatBarOverheated);
			secondHeatEffectsInfoText.GetComponent<StatsTooltip>().Init("self_damage_heat_name", "self_damage_heat_description");
			secondHeatEffectsInfoText.text = "<sprite=10>" + "  -" + mechaEntityInPanel.OverheatedDamagePerAttack.ToString();
			return;
		}
		else if (mechaEntityInPanel.IsHeatedInPreview)
		{
			SetBarColor(RepresentationPool.instance.uiSpr_heatBarHeated);
		}
		else
		{
			SetBarColor(RepresentationPool.instance.uiSpr_heatBarNormal);
		}

		secondHeatEffectsInfoText.GetComponent<StatsTooltip>().Init("self_damage_heat_name", "self_damage_heat_description");
		secondHeatEffectsInfoText.text = "<sprite=10>" + "  " + 0.ToString();
	}

	void SetBarColor(Sprite spriteToSet)
	{
		lightHeatBarFillImage.sprite = spriteToSet;
		darkHeatBarFillImage.sprite = spriteToSet;
	}

	public void SetOverheatedActionPanelState(bool isActive)
	{
		overheatedPanel.SetActive(isActive);
	}

	private void SetActionPointsPanelInfo()
	{
		mechaActionPoints.text = mechaEntityInPanel.CurrentActionPoints.ToString();
	}

	/// <summary>
	/// Its width is the action's share of the bar's action points, so 2 of 6 points on a 300-wide
	/// bar gives 100. Its image alpha stays at 0.25 until SetAsUsedLastActionBarAction makes it
	/// opaque. Only the newest preview is kept in the field.
	/// </summary>
	public void AddActionBarActionPreview(PlayerControlAction actionToAdd, int maxActionPoints)
	{
		RectTransform attackPreview = Instantiate(actionBarPreviewPrefab, actionPointsBar).GetComponent<RectTransform>();

		attackPreview.GetComponent<ActionBarPreviewUI>().Init(actionToAdd.UIactionButtonUsed.ActionSprite, actionToAdd.UIactionButtonUsed.actionType);

		attackPreview.sizeDelta = new Vector2(actionToAdd.usedActionPoints * actionPointsBar.rect.width / maxActionPoints, attackPreview.sizeDelta.y);

		Color currentColor = attackPreview.GetComponentInChildren<Image>().color;

		attackPreview.GetComponentInChildren<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b, 0.25f);

		instantiatedActionBarAttackPreview = attackPreview;
	}

	/// <summary>
	/// Destroys the pending preview if one is held; the confirmed stack is left alone.
	/// </summary>
	public void DeleteActionBarActionPreview()
	{
		if (instantiatedActionBarAttackPreview != null)
			Destroy(instantiatedActionBarAttackPreview.gameObject);
	}

	/// <summary>
	/// Needs a pending preview from AddActionBarActionPreview. Makes it opaque, pushes it onto the
	/// confirmed stack and clears the pending field, then refreshes the action point text and plays
	/// the added sound.
	/// </summary>
	public void SetAsUsedLastActionBarAction()
	{
		Color currentColor = instantiatedActionBarAttackPreview.GetComponentInChildren<Image>().color;
		instantiatedActionBarAttackPreview.GetComponentInChildren<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b, 1);

		confirmedActionsRectStack.Push(instantiatedActionBarAttackPreview);

		instantiatedActionBarAttackPreview = null;

		SetActionPointsPanelInfo();
		SoundManager.Instance.PlaySound("UI_ActionAdded_sound", false);
	}

	/// <summary>
	/// Undoes only the newest confirmed preview. On an empty stack nothing happens, not even the
	/// sound.
	/// </summary>
	public void RevertLastUsedAction()
	{
		if (confirmedActionsRectStack.Count > 0)
		{
			SoundManager.Instance.PlaySound("UI_ActionRemoved_sound", false);
			Destroy(confirmedActionsRectStack.Pop().gameObject);

			SetActionPointsPanelInfo();
		}
	}

	/// <summary>
	/// Pop removes each entry at once even though Destroy is deferred, so the loop ends. The
	/// removal sound plays once for each action.
	/// </summary>
	public void DeleteAllActions()
	{
		while (confirmedActionsRectStack.Count > 0)
		{
			RevertLastUsedAction();
		}
	}

	public void ShowModulesButton(bool hasToShow)
	{
		modulesPanel.SetActive(hasToShow);
	}

	/// <summary>
	/// Runs only after Init has set the entity. amount is a percentage from an active contract
	/// modifier, or 0 otherwise, and it is added on top of every heat figure below.
	/// </summary>
	public void RefreshModuleInfo(AttackModuleEntity _moduleSelected)
    {
		if (mechaEntityInPanel != null)
		{
			int amount = 0;
			
			if (MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_double_heat"))
			{
				amount = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_double_heat");
			}
			

			// Target heat: when the weapon's value is negative outside the Acid biome, the biome
			// multiplier is shifted, +1 for biome value 0 and -1 for Desert, and any other biome
			// leaves 0. Otherwise the raw value is multiplied by the biome multiplier. The product
			// is rounded to an int.
			int beforeMult = 0;
			if (mechaEntityInPanel.EquippedWeapon.HeatToAddToTarget < 0 && mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap != RepresentationPool.BiomeType.Acid)
			{
				if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == 0)
				{
					beforeMult = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToTarget * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) + 1)));

				}
				else if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == RepresentationPool.BiomeType.Desert)
				{
					beforeMult = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToTarget * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) - 1)));

				}
			}
			else
			{
				beforeMult = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap)));
			}

			// The percentage is added with integer division, which truncates toward zero: -25 with
			// amount 30 gives -25 + (-750 / 100) = -25 - 7 = -32.
			int beforeMultPermanentCooling = beforeMult + (beforeMult * amount) / 100;

			// Attacker heat uses the same biome branches, still chosen by the sign of
			// HeatToAddToTarget, and is also scaled by the mecha's HeatEfficency before rounding.
			int beforeMultCurrentCooling = 0;
			if (mechaEntityInPanel.EquippedWeapon.HeatToAddToTarget < 0 && mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap != RepresentationPool.BiomeType.Acid)
			{
				if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == 0)
				{
					beforeMultCurrentCooling = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) + 1)));

				}
				else if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == RepresentationPool.BiomeType.Desert)
				{
					beforeMultCurrentCooling = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) - 1)));

				}
			}
			else
			{
				beforeMultCurrentCooling = Mathf.RoundToInt((mechaEntityInPanel.EquippedWeapon.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap)));
			}

			int heatWeapon = beforeMultCurrentCooling + beforeMultCurrentCooling * amount / 100;

			// Damage is floored after the biome and heat multipliers: 10 * 1.2 * 1.25 = 15.
			int weapondamage = Mathf.FloorToInt(mechaEntityInPanel.EquippedWeapon.Damage * Characters.CharacterEntity.GetBiomeDAMAGEMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) * mechaEntityInPanel.HeatDamageMultiplier);

			// Each text is a TextMeshPro sprite tag by index followed by the computed value; the
			// action point cost is shown unchanged.
			weaponDamage.text = "<sprite=8>" + " " + weapondamage.ToString();
			weaponHeat.text = "<sprite=3>" + " " + heatWeapon.ToString();
			weaponAP.text = mechaEntityInPanel.EquippedWeapon.ActionPointsCost.ToString();
			weaponHeatToAddToTarget.text = "<sprite=9>" + " " + beforeMultPermanentCooling.ToString();


			// The ability figures repeat the weapon calculation with EquippedAbility: beforeMult2
			// is the target heat and beforeMult3 the attacker heat.
			int beforeMult2 = 0;
			if (mechaEntityInPanel.EquippedAbility.HeatToAddToTarget < 0 && mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap != RepresentationPool.BiomeType.Acid)
			{
				if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == 0)
				{
					beforeMult2 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToTarget * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) + 1)));

				}
				else if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == RepresentationPool.BiomeType.Desert)
				{
					beforeMult2 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToTarget * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) - 1)));

				}
			}
			else
			{
				beforeMult2 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap)));
			}


			int beforeMultPermanentCooling2 = beforeMult2 + (beforeMult2 * amount) / 100;

			int beforeMult3 = 0;
			if (mechaEntityInPanel.EquippedAbility.HeatToAddToTarget < 0 && mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap != RepresentationPool.BiomeType.Acid)
			{
				if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == 0)
				{
					beforeMult3 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) + 1)));

				}
				else if (mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap == RepresentationPool.BiomeType.Desert)
				{
					beforeMult3 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * (Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) - 1)));

				}
			}
			else
			{
				beforeMult3 = Mathf.RoundToInt((mechaEntityInPanel.EquippedAbility.HeatToAddToAttacker * mechaEntityInPanel.HeatEfficency * Characters.CharacterEntity.GetBiomeHeatMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap)));
			}

			int abilityHeatCost = beforeMult3 + beforeMult3 * amount / 100;

			int abilityDamageOutput = Mathf.FloorToInt(mechaEntityInPanel.EquippedAbility.Damage * Characters.CharacterEntity.GetBiomeDAMAGEMultiplier(mechaInPanel.currentLevelReferences.currentTileManager.currentBiomeMap) * mechaEntityInPanel.HeatDamageMultiplier);

			// These two ability IDs show their output with sprite index 0, instead of the sprite
			// index 8 used for weapon damage and for every other ability.
			if (mechaEntityInPanel.EquippedAbility.ID == "mod_EmergencyDron" || mechaEntityInPanel.EquippedAbility.ID == "mod_BallisticShield")
			abilityDamage.text = "<sprite=0>" + " " + abilityDamageOutput.ToString();
			else
            abilityDamage.text = "<sprite=8>" + " " + abilityDamageOutput.ToString();


			abilityHeat.text = "<sprite=3>" + " " + abilityHeatCost.ToString();
			abilityAP.text = mechaEntityInPanel.EquippedAbility.ActionPointsCost.ToString();
			abilityHeatToAddToTarget.text = "<sprite=9>" + " " + beforeMultPermanentCooling2.ToString();
		}
    }
}
