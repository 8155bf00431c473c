/*
 * Shop button for buying a module. Init applies the same percentage surcharge as the heal button
 * and loads the module's icon. It colours the background and the button's highlighted and selected
 * sprites by module kind: red for weapon attack modules, violet for other attack modules, green
 * for core modules. SetTitleAboveButton writes a localized header above the button and tints the
 * label and type icon by category. Pressing first runs the base sound and UI refresh, then opens
 * the module confirmation in buy mode if the run's currency covers the price.
 */
using Modules;
using RunSystems;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ModuleButtonStore : BaseStoreButton
{
	[SerializeField]
	private Image backgroundModuleImage;
	/// <summary>
	/// Set by Init and read by the press and focus handlers, including those of the sell subclass.
	/// </summary>
	public ModuleEntity module;
	[SerializeField]
	public ModuleLevelUIPanelBehaviour levelUpPanel;
	[SerializeField]
	private Image moduleTypeIcon;

	public void Init(RunNode _myNode, ShopUIManager _myShopUiManager, ModuleEntity _module, int _modulePrice)
	{
		module = _module;
		RunContracts contracts = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts;
		int num = _modulePrice;
		if (contracts.IsStoreContractRewardActive("ngp_modifier_higher_price"))
		{
			// Integer percentage increase: 99 with effect 15 adds 1485/100 = 14, giving 113.
			num += num * contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_higher_price") / 100;
		}
		Sprite mechaUISprites = RepresentationPool.instance.GetMechaUISprites(module.ID);
		Init(_myNode, _myShopUiManager, num, mechaUISprites);
		// SpriteState is a struct, so it is copied out, changed, and assigned back below to take
		// effect.
		SpriteState spriteState = storeModuleButton.spriteState;
		if (module is AttackModuleEntity attackModule)
		{
			if (attackModule.attackType == AttackModuleType.Weapon)
			{
				backgroundModuleImage.sprite = RepresentationPool.instance.uiSprSquareModuleRed;
				spriteState.highlightedSprite = RepresentationPool.instance.uiSprSquareModuleRedHighlight;
				spriteState.selectedSprite = RepresentationPool.instance.uiSprSquareModuleRedHighlight;
			}
			else
			{
				backgroundModuleImage.sprite = RepresentationPool.instance.uiSprSquareModuleViolet;
				spriteState.highlightedSprite = RepresentationPool.instance.uiSprSquareModuleVioletHighlight;
				spriteState.selectedSprite = RepresentationPool.instance.uiSprSquareModuleVioletHighlight;
			}
		}
		else if (module is CoreModuleEntity)
		{
			backgroundModuleImage.sprite = RepresentationPool.instance.uiSprSquareModuleGreen;
			spriteState.highlightedSprite = RepresentationPool.instance.uiSprSquareModuleGreenHighlight;
			spriteState.selectedSprite = RepresentationPool.instance.uiSprSquareModuleGreenHighlight;
		}
		storeModuleButton.spriteState = spriteState;
	}

	public void SetTitleAboveButton(string _text)
	{
		// Keys other than the three checked keep white text and leave the type icon's sprite
		// unchanged while still tinting it white.
		Color color = Color.white;
		textAboveButtonIfFirst.GetComponentInChildren<TextMeshProUGUI>().SetText(LocalizationManager.GetLocalizedValue(_text, textAboveButtonIfFirst.GetComponentInChildren<TextMeshProUGUI>()));
		if (_text == "main_weapon")
		{
			ColorUtility.TryParseHtmlString("#f8655c", out color);
			moduleTypeIcon.sprite = RepresentationPool.instance.uiSprPrimaryWeaponModuleIconType;
		}
		else if (_text == "special_ability")
		{
			ColorUtility.TryParseHtmlString("#BE5AFF", out color);
			moduleTypeIcon.sprite = RepresentationPool.instance.uiSprSpecialAbilityModuleIconType;
		}
		else if (_text == "mech_core")
		{
			ColorUtility.TryParseHtmlString("#5cf8b3", out color);
			moduleTypeIcon.sprite = RepresentationPool.instance.uiSprCoreModuleIconType;
		}
		textAboveButtonIfFirst.GetComponentInChildren<TextMeshProUGUI>().color = color;
		moduleTypeIcon.color = color;
	}

	public override void OnButtonPressed()
	{
		// Unlike the sibling buttons, this runs the base press logic before the affordability
		// check.
		base.OnButtonPressed();
		if (myRunManager.MyEntity.currentInventory.currentRunCurrency >= ButtonPrice)
		{
			myShopUiManager.OpenConfirmateModule(module, ButtonPrice, this, true);
		}
		else
		{
			NotEnoughMoneyToBuyFeedbackOnButtonPressed();
		}
	}

	protected override void OnFocusGained()
	{
		MasterController.Instance.tooltipManager.ShowTooltip(base.transform, 0.25f, module.Data.moduleName, module.Data.description, 50f, -150f, 50f);
	}
}
