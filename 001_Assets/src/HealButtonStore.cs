/*
 * Shop button for repairs. Its price is the store node's current healing price, raised by a
 * contract modifier when active. Pressing opens the heal confirmation when affordable.
 */
using RunSystems;
using UnityEngine;

public class HealButtonStore : BaseStoreButton
{
	public void Init(RunNode _myNode, ShopUIManager _myShopUiManager)
	{
		RunContracts contracts = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts;
		int num = ((RunNodeTypeStore)_myNode.MyEntity.myRunNodeType).currentHealingPrice;
		if (contracts.IsStoreContractRewardActive("ngp_modifier_higher_price"))
		{
			// Percentage surcharge in integer math: price 150 with effect 20 gives 150 + 3000/100
			// = 180, and fractions are truncated.
			num += num * contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_higher_price") / 100;
		}
		Init(_myNode, _myShopUiManager, num, RepresentationPool.instance.ui_Spr_store_healIcon);
	}

	public override void OnButtonPressed()
	{
		if (myRunManager.MyEntity.currentInventory.currentRunCurrency >= ButtonPrice)
		{
			myShopUiManager.OpenConfirmateHeal(ButtonPrice, this);
		}
		else
		{
			NotEnoughMoneyToBuyFeedbackOnButtonPressed();
		}
		base.OnButtonPressed();
	}

	protected override void OnFocusGained()
	{
		MasterController.Instance.tooltipManager.ShowTooltip(base.transform, 0.25f, "store_repairsTitle", "store_repairsDescription", 50f, -150f, 50f);
	}
}
