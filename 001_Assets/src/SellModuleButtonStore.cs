/*
 * Shop entry that opens the module-selling confirmation. It passes price 0 to the base Init, which
 * hides the price text and skips the affordability block, then shows its own sell label.
 */
using TMPro;

public class SellModuleButtonStore : BaseStoreButton
{
	public TextMeshProUGUI sellText;

	public void Init(RunNode _myNode, ShopUIManager _myShopUiManager)
	{
		Init(_myNode, _myShopUiManager, 0, RepresentationPool.instance.ui_Spr_store_SellModule);
		sellText.gameObject.SetActive(value: true);
	}

	public override void OnButtonPressed()
	{
		myShopUiManager.OpenConfirmateSellModules(false);
		base.OnButtonPressed();
	}

	protected override void OnFocusGained()
	{
		MasterController.Instance.tooltipManager.ShowTooltip(base.transform, 0.25f, "store_sellModuleTitle", "store_sellModuleDescription", 50f, -150f, 50f);
	}
}
