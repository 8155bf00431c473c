/*
 * Builds and holds the stock of a store node on the run map: five modules with prices, a random
 * set of contract IDs, and a healing price. The first constructor rolls all of this fresh. The
 * save-data constructor chains to it, then overwrites contracts and modules with the saved values
 * when they are present. Serialize writes those same two arrays back. Each module keeps a base
 * price and a modified price; the modified one comes from CalculateStorePriceForSingleItem and is
 * refreshed by RecalculateStorePrices every time ShowInfo runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Backend;
using System.Linq;
using Modules;

public class RunNodeTypeStore : RunNodeType
{
    /// <summary>
    /// Each entry pairs a base price, a modified price and a module entity. DecideThisTypeData
    /// replaces the whole list, and the load constructor clears it before refilling.
    /// </summary>
    public List<RunNodeType.ModuleStruct> modulesToSellList = new List<RunNodeType.ModuleStruct>();
    /// <summary>
    /// These scratch fields are used only by DecideThisTypeData's search loop. They hold the latest
    /// candidate, its two typed casts, and the casts of the entry it is being compared with.
    /// </summary>
    private int price;
    private ModuleEntity moduleChosen;
    private bool keepSearching;
    private AttackModuleEntity moduleChosenAsAttack;
    private CoreModuleEntity moduleChosenAsCore;
    private AttackModuleEntity moduleToContrastChosenAsAttack;
    private CoreModuleEntity moduleToContrastChosenAsCore;

    /// <summary>
    /// Set equal to baseHealingPrice in DecideThisTypeData; RecalculateStorePrices does not update
    /// it.
    /// </summary>
    public int healAmmount;
    public int baseHealingPrice;
    public int currentHealingPrice;

    /// <summary>
    /// Contract IDs on sale. Freshly rolled lists hold no duplicates, because each pick is removed
    /// from the candidate list.
    /// </summary>
    private List<string> _contractsToPurchase;


    private RunManagerEntity runManagerEntity; //Wanted to delete it, but without it I would have to change a lot of checks to account for when a store node AND an event node have been init.



    public RunNodeTypeStore(RunManagerEntity runManagerEntity) : base()
    {
        this.runManagerEntity = runManagerEntity;

        // Both methods need the run manager. The list _contractsToPurchase is created in
        // DecideContractsToPurchase, so the load constructor relies on this having run before it
        // calls Clear.
        DecideThisTypeData(runManagerEntity);
        DecideContractsToPurchase(runManagerEntity);
    }

    /// <summary>
    /// Chaining through this(...) rolls a full fresh store first (random values, module picks),
    /// then replaces it with saved data. If either saved array is null, the rolled value for that
    /// part is kept.
    /// </summary>
    public RunNodeTypeStore(RunManagerEntity runManagerEntity, SaveGameStruct_RunNode saveData) : this(runManagerEntity)
    {
        this.runManagerEntity = runManagerEntity;

        if (saveData.Store_ContractsToPurchase != null)
        {
            _contractsToPurchase.Clear();
            for (int i = 0; i < saveData.Store_ContractsToPurchase.Length; i++)
            {
                _contractsToPurchase.Add(saveData.Store_ContractsToPurchase[i]);
            }
        }

        if (saveData.Store_ModulesToPurchase != null)
        {
            modulesToSellList.Clear();
            for (int i = 0; i < saveData.Store_ModulesToPurchase.Length; i++)
            {

                //We reCreate the entity from the Save. This is necessary since the store keeps it's own instance of each copy
                string moduleID = saveData.Store_ModulesToPurchase[i].ModuleID;
                // The cast expects the ID to resolve to ModuleData. A module type other than
                // Weapon, Ability or Core leaves store_ModuleEntity null.
                var moduleFromBackend = (ModuleData)IgnitedSteelUnlocks.GetUnlockable(moduleID);
                ModuleEntity store_ModuleEntity = null;
                switch (moduleFromBackend.ModuleType)
                {
                    case ModuleData.Type.Weapon:
                    case ModuleData.Type.Ability:
                        store_ModuleEntity = AttackModuleEntity.NewInstance(moduleID);
                        break;
                    case ModuleData.Type.Core:
                        store_ModuleEntity = CoreModuleEntity.NewInstance(moduleID);
                        break;
                    default:
                        break;
                }


                // Base and modified price both get the saved Price, so the modified value equals
                // the saved one until RecalculateStorePrices runs.
                modulesToSellList.Add(new ModuleStruct(saveData.Store_ModulesToPurchase[i].Price, saveData.Store_ModulesToPurchase[i].Price, store_ModuleEntity));
                // A saved level of 0 skips SetModuleLevel, leaving whatever level NewInstance
                // produced.
                if (saveData.Store_ModulesToPurchase[i].Level != 0)
                {
                    store_ModuleEntity.SetModuleLevel(saveData.Store_ModulesToPurchase[i].Level);
                }
            }
        }


    }





    public override void Init(RunNode _myRunNode, RunManagerBehaviour _currentRunManagerBehaviour)
    {
        hasBeenInitStoreOrEvent = true;

        myRunNode = _myRunNode;
        currentRunManagerBehaviour = _currentRunManagerBehaviour;

        // The node's map model is fetched from the pool by the key "planet_Store".
        myRunNode.ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Store"));
    }

    public override void Serialize(ref SaveGameStruct_RunNode result)
    {
        //Saving our type:
        result.RunNodeType = 1;


        // Copied in list order, so a load restores contracts in the same order.
        var storeContracts = new string[_contractsToPurchase.Count];
        for (int i = 0; i < _contractsToPurchase.Count; i++)
        {
            storeContracts[i] = _contractsToPurchase[i];
        }
        result.Store_ContractsToPurchase = storeContracts;


        // Each module is written through ModuleStruct.Serialize, in list order, matching how the
        // load constructor rebuilds modulesToSellList.
        var serializedModules = new SaveGameStruct_StoreModuleInfo[modulesToSellList.Count];
        for (int i = 0; i < serializedModules.Length; i++)
        {
            serializedModules[i] = modulesToSellList[i].Serialize();
        }
        result.Store_ModulesToPurchase = serializedModules;
    }

    public override void ShowInfo()
    {
        currentRunManagerBehaviour.currentRunUIManager.ShowInfoHoverStore();
        // Recalculating on every hover means changes in store-contract rewards or mech perks since
        // the store was rolled show up in the modified prices.
        RecalculateStorePrices(runManagerEntity);
    }



    private void DecideContractsToPurchase(RunManagerEntity _runManagerEntity)
    {
        
        // The stat dictionary is keyed by act index plus one, so act 0 reads column 1.
        int currentActNumber = _runManagerEntity.currentRunAct + 1;
        _contractsToPurchase = new List<string>();

        // Random.Range with ints excludes its upper bound, hence the +1 so the maximum is
        // reachable. For example, min 2 and max 4 yields 2, 3 or 4 contracts.
        int amountOfContractsInStore = Random.Range((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minContractInStore", currentActNumber),
                (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxContractInStore", currentActNumber) + 1);


        // The active store contract is removed from the candidates so the store doesn't offer it
        // again.
        _runManagerEntity.Contracts.FetchAllContractsAvailableInThisRun(out List<string> storeCandidates); //We get the IDs of all contracts that can be a store contract
        StoreContractEntity ignoreThisContract = _runManagerEntity.Contracts.GetActiveStoreContract();
        if (ignoreThisContract != null) storeCandidates.Remove(ignoreThisContract.ID);


        for (int i = 0; i < amountOfContractsInStore; i++) //We Select index within that range, and remove it from future searchs
        {
            // When no candidates remain, Random.Range(0, 0) returns 0 and the guard below skips
            // the add, so the store can end up with fewer contracts than rolled.
            int rdmValue = Random.Range(0, storeCandidates.Count);
            if (storeCandidates.Count > 0)
            {
                _contractsToPurchase.Add(storeCandidates[rdmValue]);
                storeCandidates.RemoveAt(rdmValue); //Contracts can't repeat themselves.
            }
        }

    }

    /// <summary>
    /// Returns the amount of contracts that can be bought in this store.
    /// </summary>
    public int ContractsToPurchaseCount
    {
        get
        {
            return _contractsToPurchase.Count;
        }
    }
    /// <summary>
    /// Retrieves all the ContractEntities that can be bought at the store. 
    /// </summary>
    public void FetchContractsToPurchase(out List<StoreContractEntity> storeContractEntities)
    {
        // A new StoreContractEntity is created from each ID on every call, so each caller gets its
        // own instances.
        storeContractEntities = new List<StoreContractEntity>();
        for (int i = 0; i < _contractsToPurchase.Count; i++)
        {
            storeContractEntities.Add(StoreContractEntity.NewInstance(_contractsToPurchase[i]));
        }
    }




    private void DecideThisTypeData(RunManagerEntity _runManagerEntity)
    {
        modulesToSellList = new List<ModuleStruct>();

        price = 0; //price initialization
        moduleChosen = null; //moduleChosen initialization

        // WeaponsAndCores;
        for (int i = 0; i < 5; i++) //We decide 5 modules to be shown in store
        {
            // Reset for each slot so leftovers from the previous slot don't affect the comparison.
            keepSearching = true;

            moduleChosenAsAttack = null;
            moduleChosenAsCore = null;
            moduleToContrastChosenAsAttack = null;
            moduleToContrastChosenAsCore = null;

            // Rerolls until the candidate doesn't match an existing entry in both ID and level.
            // The same ID at a different level is accepted as a separate item.
            while (keepSearching) //Until a suitable module is found (suitable = not already in list with the same level)
            {
                moduleChosen = _runManagerEntity.PickARandomModule(false);

                moduleChosenAsAttack = moduleChosen as AttackModuleEntity;
                moduleChosenAsCore = moduleChosen as CoreModuleEntity;

                for (int k = 0; k < modulesToSellList.Count; k++)
                {
                    if (moduleChosen.ID == modulesToSellList[k].module.ID) //If module candidate has the same ID as an already chosen module
                    {
                        moduleToContrastChosenAsAttack = modulesToSellList[k].module as AttackModuleEntity;
                        moduleToContrastChosenAsCore = modulesToSellList[k].module as CoreModuleEntity;

                        if (moduleChosenAsAttack != null)
                        {
                            if (moduleChosenAsAttack.ModuleLevel != moduleToContrastChosenAsAttack.ModuleLevel)
                            {
                                // We continue the loop because it's the same module with a different level
                            }
                            else // We have found an exact copy
                            {
                                // Nulling moduleChosen marks the candidate as rejected. The break
                                // leaves the comparison loop, and keepSearching stays true, so a
                                // new module is picked.
                                moduleChosen = null;
                                break;
                            }

                        }

                        else if (moduleChosenAsCore != null)
                        {
                            if (moduleChosenAsCore.ModuleLevel == moduleToContrastChosenAsCore.ModuleLevel) // We have found an exact copy
                            {
                                moduleChosen = null;
                                break;
                            }
                            //else, we continue the loop because it's the same module with a different level
                            
                        }
                    }
                }
                
                if (moduleChosen != null) keepSearching = false;  // If two modules have not been equal
            }
            
            //calculation of module's cost:

            if (moduleChosenAsAttack != null)
            {
                // The lookup key is the ID followed by the level, so level 2 appends "2". The
                // weapons table uses column 12 and the cores table column 8. The value is scaled
                // by a random factor between 0.985 and 1.015 and floored, for example 200 × 1.01
                // gives 202.
                price = Mathf.FloorToInt(ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.enemiesWeaponsSADictionary, moduleChosenAsAttack.ID + moduleChosenAsAttack.ModuleLevel.ToString(), 12) * Random.Range(0.985f, 1.015f)); // SYSTEM
            }
            else if (moduleChosenAsCore != null)
            {
                price = Mathf.FloorToInt(ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary, moduleChosenAsCore.ID + moduleChosenAsCore.ModuleLevel.ToString(), 8) * Random.Range(0.985f, 1.015f)); // SYSTEM
            }

            // The unmodified price is kept so that later recalculations always start from the
            // base, never from an already discounted value.
            int moduleBasePrice = price;
            int moduleModifiedprice = CalculateStorePriceForSingleItem(_runManagerEntity, price);
            modulesToSellList.Add(new ModuleStruct(moduleBasePrice, moduleModifiedprice, moduleChosen));
        }



        //DECIDING HEALTH VALUES:

        int currentActNumber = _runManagerEntity.currentRunAct + 1;
        // The healing price is read for the current act, using the same plus-one column key as
        // contracts.
        baseHealingPrice = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "healPriceStore", currentActNumber); // SYSTEM
        currentHealingPrice = CalculateStorePriceForSingleItem(_runManagerEntity, baseHealingPrice);
        healAmmount = baseHealingPrice;

    }
    /// <summary>
    /// Recalculates the modified prices of all modules for sale and the healing price.
    /// </summary>
    public void RecalculateStorePrices(RunManagerEntity _runManagerEntity)
    {
        for (int i = 0; i < modulesToSellList.Count; i++)
        {
            // The entry is read, changed and written back into the list, rather than having its
            // field assigned through the indexer.
            var temp = modulesToSellList[i];
            temp.modifiedPrice = CalculateStorePriceForSingleItem(_runManagerEntity, modulesToSellList[i].basePrice);
            modulesToSellList[i] = temp;
        }
        // The base healing price is re-read so it follows the run's current act.
        baseHealingPrice = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "healPriceStore", _runManagerEntity.currentRunAct + 1);
        currentHealingPrice = CalculateStorePriceForSingleItem(_runManagerEntity, baseHealingPrice);
    }

    private int CalculateStorePriceForSingleItem(RunManagerEntity _runManagerEntity, int baseItemPrice)
    {
        // Price is computed as a percentage of base, starting at 100. An active upg_ShopSales
        // reward replaces it with that upgrade's value, then each mech's perk discount is
        // subtracted. For example, a reward of 80 and two mechs at 5 gives 70, and a base of 150
        // becomes floor(150 × 70 / 100) = 105.
        float newPrice = 100;

        if (_runManagerEntity.Contracts.IsStoreContractRewardActive("upg_ShopSales"))
        {
            newPrice = _runManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_ShopSales");
        }

        foreach (var mecha in _runManagerEntity.currentMechasInRun)
        {
            newPrice -= mecha.ExtraPercentageDiscountInStoresFromPerk;
        }

        return Mathf.FloorToInt(baseItemPrice * newPrice / 100);
    }




    public override void StartNodeFunctionality()
    {
        MasterUI.Instance.FadeIn();

        // Each store visit advances the deadline of the active upg_randomAttackRoot challenge by
        // 1.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_randomAttackRoot", 1);

        currentRunManagerBehaviour.currentRunUIManager.InstantiateShopUIManager(myRunNode);
        // The game is saved after the shop UI is created, so the save reflects the store being
        // entered.
        TemporalSingleton<MasterController>.Instance.SaveGame();
    }

}
