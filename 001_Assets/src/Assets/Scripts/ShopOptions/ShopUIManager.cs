/*
 * Runs the shop screen shown during a run. Init fills three layouts from the current store node:
 * module buttons grouped as weapons, abilities and cores, then a heal and a sell service, then
 * contracts. The public Open methods all reuse one general confirmation panel. Each one stores the
 * pending module, contract, price and button in the temporal fields and binds the confirm button
 * to its own handler. That handler changes the run inventory, charges or pays currency, refreshes
 * every button's lock state through UpdateButtonsUI and resets the panel with
 * ClearConfirmationPanel. Init must run first, since every method reaches currency, inventory and
 * UI through currentRunManager, and OnFinishStoreButton tears the shop down and returns the run to
 * node selection.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Modules;
using Characters;
using Cysharp.Text;
using States;

/// <summary>
/// Scene component that owns the shop's buttons and the single confirmation panel reused for buying
/// modules, healing, selling modules and buying contracts; which sub-panel shows depends on which
/// Open method ran last.
/// </summary>
public class ShopUIManager : MonoBehaviour
{
    [Header("Store")]
    public GameObject storeModulePanel;

    /// <summary>
    /// Every priced button created in Init, in creation order; UpdateButtonsUI walks this list to
    /// block or unlock each one against the current currency.
    /// </summary>
    [HideInInspector] public List<BaseStoreButton> storeOptionsButtons = new List<BaseStoreButton>();
    [HideInInspector] public RunManagerBehaviour currentRunManager;
    /// <summary>
    /// Button that receives UI focus when playing with a controller; set in Init from the module
    /// button built for the store list's first entry, and left null if the store offers no modules.
    /// </summary>
    [System.NonSerialized, HideInInspector] public GameObject firstMenuButton;

    [SerializeField]
    private GameObject modulesLayout;
    [SerializeField]
    private GameObject servicesLayout;
    [SerializeField]
    private GameObject contractsLayout;
    [SerializeField]
    private Button confirmButton;
    [SerializeField]
    private TextMeshProUGUI confirmButtonText;
    [SerializeField]
    private Button cancelButton;

    [Header("Confirmation")]
    [SerializeField]
    private GameObject generalConfirmation;
    [SerializeField]
    private TextMeshProUGUI moneyOperation;
    [SerializeField]
    private TextMeshProUGUI textTitle;
    /// <summary>
    /// Price of the pending purchase or sale; each Open flow writes it and the matching confirm
    /// handler reads it, so it must be set before the confirm button is clicked.
    /// </summary>
    private int temporalConfirmationPrice;

    [SerializeField]
    private GameObject modulecontainer;
    [SerializeField]
    private GameObject buyingPanel;
    /// <summary>
    /// Module awaiting confirmation, shared by the buy and sell flows.
    /// </summary>
    private ModuleEntity temporalModuleEntity;
    /// <summary>
    /// Preview button built inside buyingPanel for the pending module; ClearConfirmationPanel
    /// destroys it.
    /// </summary>
    private GameObject temporalModuleGO;

    /// <summary>
    /// Store button that opened the current confirmation; it is marked sold out after a completed
    /// purchase, and the heal flow reads its node to find the heal settings.
    /// </summary>
    private BaseStoreButton temporalButtonStore;

    [SerializeField]
    private GameObject contractConfirmation;
    /// <summary>
    /// Contract awaiting confirmation; both ConfirmateBuyContract and ConfirmReplacedContract
    /// activate it.
    /// </summary>
    private StoreContractEntity temporalContractEntity;
    [SerializeField]
    private GameObject warningTextContract;
    [SerializeField]
    private TextMeshProUGUI contractName;
    [SerializeField]
    private TextMeshProUGUI contractChallengeDescription;
    [SerializeField]
    private TextMeshProUGUI contractReward;
    [SerializeField]
    private TextMeshProUGUI contractLoseCondition;
    [SerializeField]
    private TextMeshProUGUI contractChallengeCondition;
    [SerializeField]
    private GameObject noContractsLeftGameObject;
    [SerializeField]
    private GameObject contractReplaceConfirmationPanel;

    [SerializeField]
    private GameObject healUpConfirmation;
    [SerializeField]
    private GameObject healUpConfirmationGroup;
    [SerializeField]
    private GameObject healUpConfirmationGroupTutorial;
    [SerializeField]
    private GameObject notEnoughMoneyPanel;
    private GameObject healButtonGO;

    [SerializeField]
    private GameObject sellModulesConfirmation;
    [SerializeField]
    private GameObject sellModulesConfirmationGroup;
    [SerializeField]
    private GameObject sellModulesConfirmationButtons;
    [SerializeField]
    private TextMeshProUGUI noModulesToSellText;
    /// <summary>
    /// Sell buttons currently shown; they are destroyed and the list is cleared each time
    /// UpdateModulesToSellFromInventory rebuilds it.
    /// </summary>
    private List<ModuleToSellButtonStore> modulesToSellList = new List<ModuleToSellButtonStore>();

    /// <summary>
    /// Sell tab last shown (0 weapons, 1 abilities, any other value cores), so that after a sale or
    /// a cancelled sale the same tab is rebuilt.
    /// </summary>
    private int lastIndexUsedForModuleTypeSelling;

    /// <summary>
    /// Reset at the start of each category pass in Init so only the first button of that category
    /// gets a section title.
    /// </summary>
    private bool shouldShowTitle;

    private RunNode currentNode;

    /// <summary>
    /// Every portrait instantiated by the latest OpenConfirmateHeal, used to disable them all once
    /// the money runs out.
    /// </summary>
    private List<GameObject> portraitsToHealList;
    /// <summary>
    /// Price of one heal, kept to rebuild the money line after each heal.
    /// </summary>
    private int healPrice;
    /// <summary>
    /// Health actually restored by the last heal, capped at the mech's missing health.
    /// </summary>
    private int realAmmountHealed;

    /// <summary>
    /// Portraits shown in the heal panel; ConfirmateBuyHeal searches it for the healed mech, and
    /// ClearConfirmationPanel destroys and empties it.
    /// </summary>
    List<RunUiMechPortraitInfo> _temporalPortraits = new List<RunUiMechPortraitInfo>();

    /// <summary>
    /// Builds the shop for one store node and must be called before any other method; buttons enter
    /// storeOptionsButtons in the order modules, heal, sell, contracts.
    /// </summary>
    public void Init(RunManagerBehaviour _currentRunManager, RunNode _currentNode)
    {
        // Kept for later calls: currency, inventory, camera and the run UI manager are all reached
        // through this run manager.
        currentRunManager = _currentRunManager;
        currentNode = _currentNode;

        //MODULES

        RunNodeTypeStore typeNode = (RunNodeTypeStore)currentNode.MyEntity.myRunNodeType;

        // Three passes over the same store list sort the module buttons into sections: pass 0
        // keeps weapon attack modules, pass 1 ability attack modules, pass 2 core modules. For
        // example a list ordered [core, weapon, ability] produces the weapon button first, then
        // the ability, then the core.
        for (int a = 0; a < 3; a++) 
        {
            shouldShowTitle = true;

            for (int i = 0; i < typeNode.modulesToSellList.Count; i++)
            {
                if (typeNode.modulesToSellList[i].module is AttackModuleEntity)
                {
                    if (a == 0 || a == 1)
                    {
                        AttackModuleEntity m = typeNode.modulesToSellList[i].module as AttackModuleEntity;

                        // Attack modules of the other attack type are skipped here and get their
                        // button in the matching pass.
                        if (a == 0 && m.attackType != AttackModuleType.Weapon) continue;
                        if (a == 1 && m.attackType != AttackModuleType.Ability) continue;
                    }
                    else if( a == 2)
                    {
                        // Attack modules never appear in the core pass.
                        continue;
                    }
                }
                else if(typeNode.modulesToSellList[i].module is CoreModuleEntity && (a == 0 || a == 1))
                {
                    // Cores are held back until pass 2.
                    continue;
                }

                // Each button is parented to modulesLayout and tracked in storeOptionsButtons so
                // later currency checks include it.
                ModuleButtonStore newButton = Instantiate(RepresentationPool.instance.prefab_ModuleButtonOnStore, modulesLayout.transform).GetComponent<ModuleButtonStore>();
                storeOptionsButtons.Add(newButton);
                // The button gets the store's modified price, so UpdateButtonsUI compares the
                // currency against that value.
                newButton.Init(currentNode, this, typeNode.modulesToSellList[i].module, typeNode.modulesToSellList[i].modifiedPrice);
                newButton.levelUpPanel.Init(newButton.module);

                // Only the first button built in each pass carries the section title; a category
                // with no modules gets no title.
                if (shouldShowTitle)
                {
                    if (a == 0) 
                    {
                        newButton.SetTitleAboveButton("main_weapon");
                    }
                    else if (a == 1) 
                    {
                        newButton.SetTitleAboveButton("special_ability");
                    }
                    else if (a == 2) 
                    {
                        newButton.SetTitleAboveButton("mech_core");
                    }

                    shouldShowTitle = false;
                }

                // The index refers to the store list, not to the pass, so focus goes to whichever
                // button was built from entry 0, which may sit in the second or third section.
                if (i == 0)
                {
                    firstMenuButton = newButton.storeModuleButton.gameObject;
                }
            }  
        }

        // Confirm label starts as the buy text; the sell flow changes it, and CancelConfirmation
        // and CancelSellConfirmation set it back.
        confirmButtonText.SetText(LocalizationManager.GetLocalizedValue("EventOptionBuy", confirmButtonText));

        //SERVICES

        RunNodeTypeStore NodeType = currentNode.MyEntity.myRunNodeType as RunNodeTypeStore;

        //Heal
        HealButtonStore healButton = Instantiate(RepresentationPool.instance.prefab_HealButtonOnStore, servicesLayout.transform).GetComponent<HealButtonStore>();
        // The heal and sell services are tracked like the modules, so they are also blocked when
        // their ButtonPrice exceeds the currency.
        this.storeOptionsButtons.Add(healButton);
        healButton.Init(currentNode, this);
        healButtonGO = healButton.gameObject;

        //sell Module
        SellModuleButtonStore sellModuleButton = Instantiate(RepresentationPool.instance.prefab_SellModuleButtonOnStore, servicesLayout.transform).GetComponent<SellModuleButtonStore>();
        this.storeOptionsButtons.Add(sellModuleButton);
        sellModuleButton.Init(currentNode, this);

        //CONTRACTS

        if (NodeType.ContractsToPurchaseCount > 0)
        {
            // Contracts are fetched only when the node reports some left; otherwise a placeholder
            // is shown instead of contract buttons.
            noContractsLeftGameObject.SetActive(false);

            List<StoreContractEntity> tempContrats;
            // The store node fills the list through the out parameter, and one button is made per
            // contract.
            NodeType.FetchContractsToPurchase(out tempContrats);

            for (int c = 0; c < tempContrats.Count; c++)
            {
                ContractButtonStore newContractButton = Instantiate(RepresentationPool.instance.prefab_ContractButtonOnStore, contractsLayout.transform).GetComponent<ContractButtonStore>();
                storeOptionsButtons.Add(newContractButton);
                newContractButton.Init(currentNode, this, tempContrats[c]);
            }
        }
        else
        {
            noContractsLeftGameObject.SetActive(true);
        }


        // Applies the initial focus, then subscribes so focus follows any later switch between
        // mouse and controller.
        UpdateUIWithInputInShopUIManager();

        InputManager.instance.OnControllerChanged += UpdateUIWithInputInShopUIManager;
    }
    /// <summary>
    /// Unsubscribes so the input manager does not keep invoking the handler on this destroyed shop.
    /// </summary>
    void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInShopUIManager;
    }

    /// <summary>
    /// Blocks each button whose price is strictly greater than the currency and unlocks the rest.
    /// For example, with 50 credits a button priced 50 stays usable and one priced 51 is blocked.
    /// Runs after every purchase, sale or heal.
    /// </summary>
    public void UpdateButtonsUI()
    {
        int currency = currentRunManager.MyEntity.currentInventory.currentRunCurrency;
        for (int i = 0; i < storeOptionsButtons.Count; i++)
        {
            if (currency < storeOptionsButtons[i].ButtonPrice)
            {
                storeOptionsButtons[i].BlockButtonBecauseNotEnoughMoney();
            }
            else
            {
                storeOptionsButtons[i].UnlockButtonBecauseEnoughMoney();
            }
        }
    }
    /// <summary>
    /// Every charge in this class passes through here to the run inventory.
    /// </summary>
    public void RemoveCurrency(int quantity)
    {
        currentRunManager.MyEntity.currentInventory.RemoveCurrency(quantity);
    }

    /// <summary>
    /// Leaves the shop: destroys this UI, replaces the run camera with a fresh one and switches the
    /// run back to node selection. It also aims the new camera at the current node when there is
    /// one. Unity defers Destroy to the end of the frame, so the rest of the method still runs on
    /// this object.
    /// </summary>
    public void OnFinishStoreButton()
    {
        Destroy(gameObject);

        //First we should reset the camera as things are now
        Destroy(currentRunManager.currentRunCamera.gameObject);
        // Nulled before a new camera is instantiated, so the node-selection step and the aiming
        // below use the replacement.
        currentRunManager.currentRunCamera = null;

        currentRunManager.InstantiateRunCamera();

        //Now we should enable going to next node

        currentRunManager.StartStateSelectingNode();

        if (currentRunManager.CurrentNodeBehaviour != null)
        {
            currentRunManager.currentRunCamera.SetAimedPositionWithNode(currentRunManager.CurrentNodeBehaviour);
        }

        // Counts this visit in the run statistics once per exit from the shop.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneTimeVisitedStore();

        //Temporal, aseguramos mediante código que el panel de position nodes está activado.
        currentRunManager.UnlockNextNodes();
    }

    /// <summary>
    /// With a controller, focus moves to firstMenuButton; with the mouse, the selection is cleared.
    /// </summary>
    public void UpdateUIWithInputInShopUIManager()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }

    }

    /// <summary>
    /// Shared entry for buying and selling a module. It shows the general confirmation with a
    /// non-clickable preview of the module, then lets the buy or sell helper fill the money line
    /// and bind confirm. Every mech portrait in the run UI also shows its comparison popup for the
    /// module's type, and CancelConfirmation hides them again.
    /// </summary>
    public void OpenConfirmateModule(ModuleEntity _ModuleSelected, int _price, BaseStoreButton _button, bool _isBuy)
    {
        ModuleData.Type moduleType = _ModuleSelected.Data.ModuleType;

        generalConfirmation.SetActive(true);
        modulecontainer.SetActive(true);
        temporalButtonStore = _button;

        textTitle.SetText(LocalizationManager.GetLocalizedValue("store_confirmModule", textTitle));

        // Core modules use the core preview prefab; every other type is cast to
        // AttackModuleEntity, so a non-core module passed here must be an attack module.
        if (moduleType == ModuleData.Type.Core)
        {
            CoreModuleButtonBehaviour newModule = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton, buyingPanel.transform).GetComponent<CoreModuleButtonBehaviour>();
            newModule.Init((CoreModuleEntity)_ModuleSelected, true, false);
            // The preview is display only, so its button is disabled.
            newModule.GetComponent<Button>().interactable = false;
            temporalModuleGO = newModule.gameObject;
        }
        else
        {
            AttackModuleButtonBehaviour newModule = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, buyingPanel.transform).GetComponent<AttackModuleButtonBehaviour>();
            newModule.Init((AttackModuleEntity)_ModuleSelected, true, false);
            newModule.GetComponent<Button>().interactable = false;
            temporalModuleGO = newModule.gameObject;
        }
        
        if (_isBuy)
        {
            ConfirmateBuyModuleFunctionality(_ModuleSelected, _price);
        }
        else
        {
            ConfirmateSellModuleFunctionality(_ModuleSelected, _price);
        }
        
        if (!InputManager.instance.IsControllingWithMouse) MasterUI.Instance.SetNewUISelectedGO(cancelButton.gameObject);

        RunUIManager tempUImanager = currentRunManager.currentRunUIManager;

        for (int i = 0; i < tempUImanager.MechaPortraitCount; i++)
        {
            tempUImanager.GetMechaPortrait(i).ShowModuleComparerPopup(moduleType);
        }
    }
    /// <summary>
    /// Shows the balance after paying and binds confirm to the purchase; for example, 120 credits
    /// and a price of 40 show 120 - 40 = 80. Listeners are removed first because the same confirm
    /// button serves every flow, and a leftover handler would also run.
    /// </summary>
    void ConfirmateBuyModuleFunctionality(ModuleEntity _ModuleSelected, int _price)
    {
        int currentMoney = currentRunManager.MyEntity.currentInventory.currentRunCurrency;
        string money = ZString.Concat("<sprite=7> ", currentMoney, " - <sprite=7> ", _price, " = <sprite=7> ", currentMoney - _price);
        moneyOperation.SetText(money);

        temporalModuleEntity = _ModuleSelected;
        temporalConfirmationPrice = _price;
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(ConfirmateBuyModule);
    }
    /// <summary>
    /// Sell variant: it hides the sell list and restores the money line and confirm button that
    /// OpenConfirmateSellModules hid. The money line shows the balance after payment, for example
    /// 120 + 30 = 150. Cancel is rebound to CancelSellConfirmation so that backing out returns to
    /// the sell list instead of closing the panel.
    /// </summary>
    void ConfirmateSellModuleFunctionality(ModuleEntity _ModuleSelected, int _price)
    {
        confirmButtonText.SetText(LocalizationManager.GetLocalizedValue("EventOptionSell", confirmButtonText));
        sellModulesConfirmation.SetActive(false);
        sellModulesConfirmationButtons.SetActive(false);
        moneyOperation.gameObject.SetActive(true);
        confirmButton.gameObject.SetActive(true);

        int currentMoney = currentRunManager.MyEntity.currentInventory.currentRunCurrency;
        string money = ZString.Concat("<sprite=7> ", currentMoney, " + <sprite=7> ", _price, " = <sprite=7> ", currentMoney + _price);
        moneyOperation.SetText(money);

        temporalModuleEntity = _ModuleSelected;
        temporalConfirmationPrice = _price;
        cancelButton.onClick.RemoveAllListeners();
        cancelButton.onClick.AddListener(CancelSellConfirmation);
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(ConfirmateSellModule);
    }
    /// <summary>
    /// If the inventory has room, the module is added and paid for at once. If it is full, a
    /// substitution menu opens instead, and payment, statistics and closing the panel wait for that
    /// menu's confirm button. This method adds nothing to the inventory in that branch.
    /// </summary>
    private void ConfirmateBuyModule()
    {
        if (!currentRunManager.MyEntity.currentInventory.CheckIfFullInventory(temporalModuleEntity))
        {
            currentRunManager.MyEntity.currentInventory.AddEquipment(temporalModuleEntity);

            RemoveCurrency(temporalConfirmationPrice);
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneBoughtModuleInStore();
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddCreditsUsedInModulesInStore(temporalConfirmationPrice);
            currentRunManager.currentRunUIManager.RefreshUI();

            // Refreshes every button's lock state against the reduced balance.
            UpdateButtonsUI();
            ClearConfirmationPanel();
            generalConfirmation.SetActive(false);

            // Marks the store button sold out only once the purchase has gone through.
            temporalButtonStore.ButtonSoldOut();
        }
        else
        {
            ModuleSubstitutionBehaviourMenu screenUi = currentRunManager.InstantiateSubstitutionMenu(temporalModuleEntity);

            // The lambda reads temporalConfirmationPrice and temporalButtonStore when clicked, not
            // when added, so it uses whatever those fields hold at that moment.
            screenUi.confirmButton.onClick.AddListener(() =>
            {
                RemoveCurrency(temporalConfirmationPrice);
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneBoughtModuleInStore();
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddCreditsUsedInModulesInStore(temporalConfirmationPrice);
                currentRunManager.currentRunUIManager.RefreshUI();

                UpdateButtonsUI();
                ClearConfirmationPanel();
                generalConfirmation.SetActive(false);

                temporalButtonStore.ButtonSoldOut();
            });
        }
    }
    /// <summary>
    /// Opens the heal panel with one portrait per mech in the run, and clicking a portrait heals
    /// that mech for the price. The confirm button is hidden because each portrait acts as its own
    /// confirm.
    /// </summary>
    public void OpenConfirmateHeal(int _price, BaseStoreButton _button)
    {
        // A fresh list on each opening; the same portraits are also tracked in _temporalPortraits
        // so ClearConfirmationPanel can destroy them.
        portraitsToHealList = new List<GameObject>();

        this.confirmButton.gameObject.SetActive(false);

        this.generalConfirmation.SetActive(true);
        this.healUpConfirmation.SetActive(true);
        this.temporalConfirmationPrice = _price;
        this.temporalButtonStore = _button;
        healPrice = _price;

        this.textTitle.SetText(LocalizationManager.GetLocalizedValue("store_confirmHeal", textTitle));
        this.moneyOperation.SetText(currentRunManager.MyEntity.currentInventory.currentRunCurrency.ToString() + "<sprite=7> - " + _price.ToString() + "<sprite=7> = " + (currentRunManager.MyEntity.currentInventory.currentRunCurrency - _price).ToString() + "<sprite=7>");

        for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
        {
            MechaEntity currentMechaEntity = currentRunManager.MyEntity.currentMechasInRun[i];

            GameObject instance = Instantiate(RepresentationPool.instance.prefab_NodeMapMechaPortrait, healUpConfirmationGroup.transform);
            // With a single mech, the portrait is moved into the tutorial group instead of the
            // normal group.
            if(currentRunManager.MyEntity.currentMechasInRun.Count == 1)
            {
                instance.transform.parent = healUpConfirmationGroupTutorial.transform;
            }
            portraitsToHealList.Add(instance);
            RunUiMechPortraitInfo temporalPortrait = instance.GetComponent<RunUiMechPortraitInfo>();
            _temporalPortraits.Add(temporalPortrait);
            temporalPortrait.Init(currentMechaEntity, RepresentationPool.instance.GetUISpritesRepresentation(currentMechaEntity.EquippedPilot.ID), RepresentationPool.instance.GetMechaUISpritesIcons(currentMechaEntity.iD, currentMechaEntity.currentMechaColorSelected), currentMechaEntity.MaxHealth, currentMechaEntity.CurrentHealth);
            temporalPortrait.rootButton.interactable = true;
            // Mechs already at full health cannot be picked.
            if (currentMechaEntity.CurrentHealth == currentMechaEntity.MaxHealth)
            {
                temporalPortrait.rootButton.interactable = false;
            }
            
            // currentMechaEntity is declared inside the loop, so each listener captures its own
            // mech rather than the last one.
            temporalPortrait.rootButton.onClick.AddListener(() =>
            {
                ConfirmateBuyHeal(currentMechaEntity);
            });

            temporalPortrait.perkIconsFatherGO.SetActive(false);
        }
    }
    /// <summary>
    /// Heals the chosen mech by the store's heal amount, capped at its missing health, and charges
    /// the heal price. For example, with max 100, current 80 and a heal amount of 30, 20 is healed
    /// and the mech ends at 100. A mech at full health is neither healed nor charged.
    /// </summary>
    private void ConfirmateBuyHeal(MechaEntity _mechaToheal)
    {
        // Heal settings come from the node of the store button that opened the panel.
        RunNodeTypeStore tempStore = temporalButtonStore.myRunNode.MyEntity.myRunNodeType as RunNodeTypeStore;

        if (_mechaToheal.CurrentHealth < _mechaToheal.MaxHealth)
        {
            if (_mechaToheal.MaxHealth - _mechaToheal.CurrentHealth < tempStore.healAmmount)
            {
                realAmmountHealed = _mechaToheal.MaxHealth - _mechaToheal.CurrentHealth;
            }
            else
            {
                realAmmountHealed = tempStore.healAmmount;
            }

            _mechaToheal.CurrentHealth += realAmmountHealed;

            RemoveCurrency(temporalConfirmationPrice);
            currentRunManager.currentRunUIManager.RefreshUI();

            UpdateButtonsUI();

            SoundManager.Instance.PlaySound("StoreHeal_sound", false);

            // Only the portrait of the healed mech gets its health display updated.
            for (int i = 0; i < _temporalPortraits.Count; i++)
            {
                if (_temporalPortraits[i].thisMechaEntity == _mechaToheal)
                {
                    _temporalPortraits[i].UpdateHealth(_mechaToheal.MaxHealth, _mechaToheal.CurrentHealth);
                }
            }

            // Rebuilds the money line from the new balance, showing the cost of one more heal.
            this.moneyOperation.SetText(currentRunManager.MyEntity.currentInventory.currentRunCurrency.ToString() + "<sprite=7> - " + healPrice.ToString() + "<sprite=7> = " + (currentRunManager.MyEntity.currentInventory.currentRunCurrency - healPrice).ToString() + "<sprite=7>");
        }

        // Once the balance is below the store's base healing price, every portrait is disabled and
        // the not-enough-money panel shows; this check runs even when no heal happened.
        if (currentRunManager.MyEntity.currentInventory.currentRunCurrency < tempStore.baseHealingPrice)
        {
            for (int i = 0; i < portraitsToHealList.Count; i++)
            {
                portraitsToHealList[i].GetComponent<RunUiMechPortraitInfo>().rootButton.interactable = false;
            }

            notEnoughMoneyPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the sell list inside the general confirmation, hiding the money line and confirm
    /// button because each sell button leads to its own module confirmation. With true it reopens
    /// the last tab shown. Otherwise it opens the first non-empty tab among weapons, abilities and
    /// cores, falling back to weapons so the empty message appears.
    /// </summary>
    public void OpenConfirmateSellModules(bool _shouldOpenLastIndex)
    {
        this.textTitle.SetText(LocalizationManager.GetLocalizedValue("store_confirmSell", textTitle));
        this.sellModulesConfirmation.SetActive(true);
        this.sellModulesConfirmationButtons.SetActive(true);
        this.moneyOperation.gameObject.SetActive(false);
        this.confirmButton.gameObject.SetActive(false);
        this.generalConfirmation.SetActive(true);

        InventoryEntity inventory = currentRunManager.MyEntity.currentInventory;

        if (_shouldOpenLastIndex)
        {
            UpdateModulesToSellFromInventory(lastIndexUsedForModuleTypeSelling);
            return;
        }

        if (inventory.availableWeapons.Count > 0)
        {
            UpdateModulesToSellFromInventory(0);
        }
        else if (inventory.availableAbilities.Count > 0)
        {
            UpdateModulesToSellFromInventory(1);
        }
        else if (inventory.availableCores.Count > 0)
        {
            UpdateModulesToSellFromInventory(2);
        }
        else
        {
            UpdateModulesToSellFromInventory(0);
        }
    }
    /// <summary>
    /// Rebuilds the sell list for one tab: 0 weapons, 1 abilities, any other value cores. Old
    /// buttons are destroyed first, and an empty tab only shows the no-modules text.
    /// </summary>
    public void UpdateModulesToSellFromInventory(int _moduleTypeIndex)
    {
        lastIndexUsedForModuleTypeSelling = _moduleTypeIndex;

        InventoryEntity inventory = currentRunManager.MyEntity.currentInventory;

        List<ModuleEntity> modules = null;

        if (_moduleTypeIndex == 0)
        {
            // The inventory list is copied, so the loop below walks a snapshot.
            modules = new List<ModuleEntity>(inventory.availableWeapons);
        }
        else if (_moduleTypeIndex == 1)
        {
            modules = new List<ModuleEntity>(inventory.availableAbilities);
        }
        else
        {
            modules = new List<ModuleEntity>(inventory.availableCores);
        }

        for (int i = 0; i < modulesToSellList.Count; i++)
        {
            Destroy(modulesToSellList[i].gameObject);
        }

        modulesToSellList.Clear();

        if (modules.Count == 0)
        {
            noModulesToSellText.gameObject.SetActive(true);
            return;
        }

        int theoreticalPrice = 0;

        noModulesToSellText.gameObject.SetActive(false);
        for (int i = 0; i < modules.Count; i++)
        {
            ModuleToSellButtonStore newModuleButton = Instantiate(RepresentationPool.instance.prefab_ModuleToSellButtonOnStore, sellModulesConfirmationGroup.transform).GetComponent<ModuleToSellButtonStore>();
            modulesToSellList.Add(newModuleButton);

            AttackModuleEntity tempAttackModule = modules[i] as AttackModuleEntity;
            CoreModuleEntity tempCoreModule = modules[i] as CoreModuleEntity;

            // The base sell price is read from a stat table keyed by the module ID with its level
            // appended, weapons and abilities from one table and cores from another, then floored
            // to an integer.
            if (tempAttackModule != null)
            {
                theoreticalPrice = Mathf.FloorToInt(ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.enemiesWeaponsSADictionary, tempAttackModule.ID + tempAttackModule.ModuleLevel, 12));
            }
            else if (tempCoreModule != null)
            {
                theoreticalPrice = Mathf.FloorToInt(ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary, tempCoreModule.ID + tempCoreModule.ModuleLevel, 8));
            }

            //Aply Multiplier for price changing in settings.
            int tempPercentaje = Mathf.FloorToInt(ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "modulePercentajeSellModule", currentRunManager.MyEntity.currentRunAct + 1));
            // The act's percentage, read from the column chosen by currentRunAct + 1, is applied
            // in integer math, multiplying before dividing, so the result rounds down: a base of
            // 45 at 50 percent gives 2250 / 100 = 22.
            theoreticalPrice *= tempPercentaje;
            theoreticalPrice /= 100;

            newModuleButton.Init(currentNode, this, modules[i], theoreticalPrice);
            newModuleButton.levelUpPanel.Init(newModuleButton.module);
        }
    }
    /// <summary>
    /// Completes a sale: it pays the price and removes the module from the inventory list that
    /// matches its kind. It then refreshes the UI and reopens the same sell tab, rebuilt without
    /// the sold module.
    /// </summary>
    public void ConfirmateSellModule()
    {
        InventoryEntity inventory = currentRunManager.MyEntity.currentInventory;
        AttackModuleEntity tempAttackModule = temporalModuleEntity as AttackModuleEntity;
        CoreModuleEntity tempCoreModule = temporalModuleEntity as CoreModuleEntity;

        inventory.AddCurrency(temporalConfirmationPrice);

        if (tempAttackModule != null)
        {
            // Attack modules are split by attack type, and any attack module that is not a weapon
            // is removed from abilities.
            if (tempAttackModule.attackType == AttackModuleType.Weapon)
            {
                inventory.availableWeapons.Remove(tempAttackModule);
            }
            else
            {
                inventory.availableAbilities.Remove(tempAttackModule);
            }
        }
        else if (tempCoreModule != null)
        {
            inventory.availableCores.Remove(tempCoreModule);
        }

        currentRunManager.currentRunUIManager.RefreshUI();
        UpdateButtonsUI();
        // ClearConfirmationPanel hides the sell panels and restores cancel to CancelConfirmation,
        // and the call right after shows the list again.
        ClearConfirmationPanel();

        OpenConfirmateSellModules(true);
    }

    /// <summary>
    /// Fills the contract confirmation with the chosen contract's name, challenge text, reward and
    /// condition lines, then binds confirm to ConfirmateBuyContract. Some contract IDs get
    /// condition lines that differ from the general 0/max form.
    /// </summary>
    public void OpenConfirmateContract(StoreContractEntity _contract, int _price, BaseStoreButton _button)
    {
        generalConfirmation.SetActive(true);
        contractConfirmation.SetActive(true);
        temporalButtonStore = _button;

        textTitle.SetText(LocalizationManager.GetLocalizedValue("store_confirmContract", textTitle));
        moneyOperation.SetText(currentRunManager.MyEntity.currentInventory.currentRunCurrency.ToString() + "<sprite=7> - " + _price.ToString() + "<sprite=7> = " + (currentRunManager.MyEntity.currentInventory.currentRunCurrency - _price).ToString() + "<sprite=7>");

        contractName.SetText(LocalizationManager.GetLocalizedValue(_contract.name, contractName));
        string parseDescription = LocalizationManager.GetLocalizedValue(_contract.challengeDecription, contractChallengeDescription);

        // The description's $Value placeholder is filled with either the challenge count or the
        // deadline count, as the contract selects.
        if (_contract.usesChallengeForParseDescription)
        {
            contractChallengeDescription.SetText(LocalizationManager.ParseContent(parseDescription, "$Value", _contract.maxChallengeCount));
        }
        else
        {
            contractChallengeDescription.SetText(LocalizationManager.ParseContent(parseDescription, "$Value", _contract.maxDeadlineCount));
        }
        // Percentage contracts get a percent sign after the reward number.
        string tempAditionalText = _contract.isPercentaje ? "% " : " ";

        if (_contract.usesGetPermanentUpgradeCuantitativeEffect)
        {
            // The reward number comes either from the upgrade effect method or from newReward,
            // coloured orange and placed before the localized reward description.
            string tempString = ZString.Concat("<#FFA253>", _contract.GetPermanentUpgradeCuantitativeEffect(),
                                               tempAditionalText, "</color>",
                                               LocalizationManager.GetLocalizedValue(_contract.rewardDescription, contractReward));

            contractReward.SetText(tempString);
        }
        else
        {
            string tempString = ZString.Concat("<#FFA253>", _contract.newReward, tempAditionalText, "</color>",
                                               LocalizationManager.GetLocalizedValue(_contract.rewardDescription, contractReward));

            contractReward.SetText(tempString);
        }

        // The lose-condition line is hidden for upg_pilotEjection and shows an unknown maximum for
        // upg_currencyReward. It uses maxDeadlineCount - 1 as the maximum for upg_damage and the
        // plain deadline count for every other ID. For example, a maxDeadlineCount of 4 shows 0/3
        // for upg_damage and 0/4 otherwise.
        if (_contract.ID == "upg_pilotEjection")
        {
            contractLoseCondition.gameObject.SetActive(false);
        }
        else if (_contract.ID == "upg_currencyReward")
        {
            contractLoseCondition.SetText(ZString.Concat("- ",LocalizationManager.GetLocalizedValue(_contract.deadlineNumberText, contractLoseCondition)," 0/?"));
        }
        else if (_contract.ID == "upg_damage")
        {
            contractLoseCondition.SetText("- " + LocalizationManager.GetLocalizedValue(_contract.deadlineNumberText, contractLoseCondition) + " 0/" + (_contract.maxDeadlineCount - 1));
            contractLoseCondition.gameObject.SetActive(true);
        }
        else
        {
            contractLoseCondition.gameObject.SetActive(true);
            contractLoseCondition.SetText(ZString.Concat("- ", LocalizationManager.GetLocalizedValue(_contract.deadlineNumberText, contractLoseCondition), " 0/", _contract.maxDeadlineCount));
        }

        // The challenge line uses a fixed maximum of 3 for upg_combatEndRepair and no counter for
        // upg_currencyReward. It uses a $Value substitution for upg_damage and 0/maxChallengeCount
        // otherwise.
        if (_contract.ID == "upg_combatEndRepair")
        {
            contractChallengeCondition.SetText(ZString.Concat("- ", LocalizationManager.GetLocalizedValue(_contract.challengeNumberText, contractChallengeCondition), " 0/", 3));
        }
        else if(_contract.ID == "upg_currencyReward")
        {
            contractChallengeCondition.SetText(ZString.Concat("- ",LocalizationManager.GetLocalizedValue(_contract.challengeNumberText, contractChallengeCondition)));
        }
        else if (_contract.ID == "upg_damage")
        {
            contractChallengeCondition.SetText("- " + LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_contract.challengeNumberText, contractChallengeCondition), "$Value", _contract.maxChallengeCount));
        }
        else
        {
            contractChallengeCondition.SetText(ZString.Concat("- ",LocalizationManager.GetLocalizedValue(_contract.challengeNumberText, contractChallengeCondition), " 0/", _contract.maxChallengeCount));
        }

        // A warning shows when a store contract is already active, since buying then asks for a
        // replacement confirmation.
        if (currentRunManager.MyEntity.Contracts.GetActiveStoreContract() != null)
        {
            warningTextContract.SetActive(true);
        }
        else
        {
            warningTextContract.SetActive(false);
        }

        temporalConfirmationPrice = _price;
        temporalContractEntity = _contract;
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(ConfirmateBuyContract);
    }
    /// <summary>
    /// With an active store contract, only the replacement panel opens and nothing is charged;
    /// ConfirmReplacedContract or CancelReplacedContract then takes over. Otherwise the contract is
    /// activated and paid for, the button is marked sold out and the panel is reset.
    /// </summary>
    private void ConfirmateBuyContract()
    {
        if (this.currentRunManager.MyEntity.Contracts.GetActiveStoreContract() != null)
        {
            contractReplaceConfirmationPanel.SetActive(true);
            return;
        }

        currentRunManager.MyEntity.Contracts.ActivateStoreContract(temporalContractEntity);
        RemoveCurrency(temporalConfirmationPrice);

        UpdateButtonsUI();
        generalConfirmation.SetActive(false);
        temporalButtonStore.ButtonSoldOut();
        ClearConfirmationPanel();

        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneAcceptedContract();
    }
    /// <summary>
    /// Same steps as the direct purchase but without the active-contract check, then the
    /// replacement panel closes.
    /// </summary>
    public void ConfirmReplacedContract()
    {
        currentRunManager.MyEntity.Contracts.ActivateStoreContract(temporalContractEntity);
        RemoveCurrency(temporalConfirmationPrice);

        UpdateButtonsUI();
        generalConfirmation.SetActive(false);
        temporalButtonStore.ButtonSoldOut();
        ClearConfirmationPanel();

        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneAcceptedContract();

        contractReplaceConfirmationPanel.SetActive(false);
    }
    /// <summary>
    /// Closes only the replacement panel, so the contract confirmation stays open.
    /// </summary>
    public void CancelReplacedContract()
    {
        contractReplaceConfirmationPanel.SetActive(false);
    }

    /// <summary>
    /// Closes the whole confirmation from any flow: it restores the buy label, hides the money
    /// warning and clears the sub-panels. It also hides the module comparison popups opened by
    /// OpenConfirmateModule and restores focus.
    /// </summary>
    public void CancelConfirmation()
    {
        confirmButtonText.SetText(LocalizationManager.GetLocalizedValue("EventOptionBuy", confirmButtonText));
        notEnoughMoneyPanel.SetActive(false);

        generalConfirmation.SetActive(false);
        ClearConfirmationPanel();

        RunUIManager tempUImanager = currentRunManager.currentRunUIManager;

        for (int i = 0; i < tempUImanager.MechaPortraitCount; i++)
        {
            tempUImanager.GetMechaPortrait(i).HideModuleComparerPopup();
        }

        UpdateUIWithInputInShopUIManager();
    }
    /// <summary>
    /// Cancel from a single-module sell confirmation returns to the last sell tab rather than
    /// closing the panel.
    /// </summary>
    public void CancelSellConfirmation()
    {
        confirmButtonText.SetText(LocalizationManager.GetLocalizedValue("EventOptionBuy", confirmButtonText));
        ClearConfirmationPanel();
        OpenConfirmateSellModules(true);

        UpdateUIWithInputInShopUIManager();
    }

    /// <summary>
    /// Resets the shared panel to its default: all sub-panels hidden, confirm and money line shown,
    /// cancel bound to CancelConfirmation, and the module preview and heal portraits destroyed.
    /// Completed purchases, sales and cancels call it, so the next Open starts from this state.
    /// </summary>
    void ClearConfirmationPanel()
    {
        modulecontainer.SetActive(false);
        contractConfirmation.SetActive(false);
        healUpConfirmation.SetActive(false);
        noModulesToSellText.gameObject.SetActive(false);
        sellModulesConfirmation.SetActive(false);
        sellModulesConfirmationButtons.SetActive(false);
        confirmButton.gameObject.SetActive(true);
        moneyOperation.gameObject.SetActive(true);

        cancelButton.onClick.RemoveAllListeners();
        cancelButton.onClick.AddListener(CancelConfirmation);

        // Unity's null check also treats an already destroyed preview as null, so a second clear
        // skips it.
        if (temporalModuleGO != null)
        {
            Destroy(temporalModuleGO);
        }

        for (int i = 0; i < _temporalPortraits.Count; i++)
        {
            Destroy(_temporalPortraits[i].gameObject);
        }

        _temporalPortraits.Clear();
    }
}
