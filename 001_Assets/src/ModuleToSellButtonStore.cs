/// <summary>
/// Sell variant of the module button: it opens the confirmation in sell mode, remembers itself as
/// the first menu button, and is never price-blocked.
/// </summary>
public class ModuleToSellButtonStore : ModuleButtonStore
{
	public override void OnButtonPressed()
	{
		myShopUiManager.OpenConfirmateModule(module, ButtonPrice, this, false);
		myRunManager.currentRunUIManager.RefreshUI();
		myShopUiManager.firstMenuButton = base.gameObject;
	}

	public override void BlockButtonBecauseNotEnoughMoney()
	{
	}
}
