/*
 * Base for shop buttons that share price display, affordability tinting and sold-out state. A
 * subclass's Init passes a price and an icon to the protected Init. That Init records the run
 * node, shop manager and run manager, and hooks the focus callbacks on the MbsButton. It then
 * either hides the price (zero or below) or greys the button out if the run's currency is short.
 * Subclasses override OnButtonPressed and call the base to play a sound and refresh the run UI.
 * After ButtonSoldOut, UnlockButtonBecauseEnoughMoney no longer re-enables the button.
 */
using System;
using Cysharp.Text;
using DeckRX.ZaltaVio;
using Modules;
using RunSystems;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class BaseStoreButton : MonoBehaviour
{
	[SerializeField]
	public MbsButton storeModuleButton;
	[SerializeField]
	private Image moduleImage;
	[SerializeField]
	protected GameObject moduleImageSoldOut;
	[SerializeField]
	public GameObject textAboveButtonIfFirst;
	[SerializeField]
	private TextMeshProUGUI moneyText;
	[SerializeField]
	private Color _tintImageTooExpensive;
	[SerializeField]
	private Color _tintTextTooExpensive;
	[NonSerialized]
	[HideInInspector]
	public RunNode myRunNode;
	[NonSerialized]
	[HideInInspector]
	public ShopUIManager myShopUiManager;
	[NonSerialized]
	[HideInInspector]
	public RunManagerBehaviour myRunManager;
	private RunNodeTypeStore myTypeStore;
	private Color initialColorImage;
	private Color initialColorText;
	private int _buttonPrice;
	private bool isSoldOut;
	public int ButtonPrice => _buttonPrice;

	protected void Init(RunNode _myRunNode, ShopUIManager _myShopUiManager, int buttonPrice, Sprite icon)
	{
		myRunNode = _myRunNode;
		myShopUiManager = _myShopUiManager;
		myRunManager = _myShopUiManager.currentRunManager;
		// The cast assumes the node is a store node; any other node type throws
		// InvalidCastException.
		myTypeStore = (RunNodeTypeStore)_myRunNode.MyEntity.myRunNodeType;
		_buttonPrice = buttonPrice;
		// The original colours are captured before any tint, so UnlockButtonBecauseEnoughMoney can
		// restore them later.
		initialColorImage = moduleImage.color;
		initialColorText = moneyText.color;
		storeModuleButton.onFocusLost = new MbsButton.MyButtonAction(OnFocusLost);
		storeModuleButton.onFocusGained = new MbsButton.MyButtonAction(OnFocusGained);
		moneyText.SetTextFormat("{0}", buttonPrice);
		moduleImage.sprite = icon;
		if (buttonPrice <= 0)
		{
			moneyText.gameObject.SetActive(false);
		}
		else if (myRunManager.MyEntity.currentInventory.currentRunCurrency < buttonPrice)
		{
			BlockButtonBecauseNotEnoughMoney();
		}
	}

	public void NotEnoughMoneyToBuyFeedbackOnButtonPressed()
	{
		Debug.Log("No tienes suficiente dinero para comprar este módulo");
	}

	public virtual void BlockButtonBecauseNotEnoughMoney()
	{
		storeModuleButton.interactable = false;
		moduleImage.color = _tintImageTooExpensive;
		moneyText.color = _tintTextTooExpensive;
	}

	public void UnlockButtonBecauseEnoughMoney()
	{
		// A sold-out button stays disabled and tinted even once the money is enough.
		if (!isSoldOut)
		{
			storeModuleButton.interactable = true;
			moduleImage.color = initialColorImage;
			moneyText.color = initialColorText;
		}
	}

	public virtual void OnButtonPressed()
	{
		SoundManager.Instance.PlaySound("UI_PanelAppear_sound", false);
		myRunManager.currentRunUIManager.RefreshUI();
	}

	public void ButtonSoldOut()
	{
		moduleImageSoldOut.SetActive(value: true);
		storeModuleButton.interactable = false;
		isSoldOut = true;
	}

	protected abstract void OnFocusGained();

	private void OnFocusLost()
	{
		TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
	}
}
