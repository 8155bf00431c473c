/*
 * Shop button for a contract. Price and icon come from the contract, and pressing opens the
 * contract confirmation when the player can afford it. Focus shows a tooltip built with parse
 * values.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContractButtonStore : BaseStoreButton
{
	private StoreContractEntity myContract;

	public void Init(RunNode _myNode, ShopUIManager _myShopUiManager, StoreContractEntity _myContract)
	{
		myContract = _myContract;
		Sprite uISpritesRepresentation = RepresentationPool.instance.GetUISpritesRepresentation(myContract.ID);
		Init(_myNode, _myShopUiManager, myContract.cost, uISpritesRepresentation);
	}

	public override void OnButtonPressed()
	{
		if (myRunManager.MyEntity.currentInventory.currentRunCurrency >= ButtonPrice)
		{
			myShopUiManager.OpenConfirmateContract(myContract, ButtonPrice, this);
		}
		else
		{
			NotEnoughMoneyToBuyFeedbackOnButtonPressed();
		}
		base.OnButtonPressed();
	}

	protected override void OnFocusGained()
	{
		// Tooltip parse values: the first is always 0, and the second is the challenge count or
		// the deadline count, depending on the contract's flag.
		List<int> list = new List<int>();
		list.Add(0);
		if (myContract.usesChallengeForParseDescription)
		{
			list.Add(myContract.maxChallengeCount);
		}
		else
		{
			list.Add(myContract.maxDeadlineCount);
		}
		MasterController.Instance.tooltipManager.ShowTooltipWithParse(base.transform, 0.25f, myContract.name, myContract.challengeDecription, list, 50f, -150f, 50f);
	}
}
