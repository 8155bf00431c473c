/*
 * Builds the contract panel for the start of an Act. Init draws up to three different contract IDs
 * at random from those still available in the run and spawns one ContractButtonStartAct for each.
 * A contract button calls OpenConfirmateContract, which fills the confirmation popup. Confirming
 * activates the contract in RunContracts, counts it in the player statistics, closes the panel and
 * saves; cancelling hides the popup and gives the focus back to the button. Close destroys the
 * panel, turns the run UI buttons back on and starts node selection.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     Panel shown at the start of an Act: offers some of the contracts still available in the run, and the one the
///     player confirms becomes the active challenge. Then the player goes on to select a node.
/// </summary>
public class ChooseContractAtTheStartOfTheAct : MonoBehaviour
{
    /// <summary>
    /// This is an upper bound only: with fewer candidates, fewer buttons are shown.
    /// </summary>
    private const int CONTRACTS_TO_CHOOSE = 3;

    [SerializeField]
    private Transform contractsLayout;

    [Header("Confirmation")]
    [SerializeField]
    private GameObject contractConfirmation;
    [SerializeField]
    private TextMeshProUGUI contractName;
    [SerializeField]
    private TextMeshProUGUI contractChallengeDescription;
    [SerializeField]
    private TextMeshProUGUI contractReward;
    [SerializeField]
    private Button confirmButton;
    [SerializeField]
    private Button cancelButton;

    private RunManagerBehaviour currentRunManager;
    private StoreContractEntity temporalContractEntity;
    private GameObject temporalContractButton;
    private GameObject firstMenuButton;

    public void Init(RunManagerBehaviour _currentRunManager)
    {
        currentRunManager = _currentRunManager;

        // A fresh copy from RunContracts, so removing drawn IDs here doesn't change the run's list
        // of available contracts.
        currentRunManager.MyEntity.Contracts.FetchAllContractsAvailableInThisRun(out List<string> candidates);
        for (int i = 0; i < CONTRACTS_TO_CHOOSE && candidates.Count > 0; i++) // Contracts can't repeat themselves.
        {
            // The draw is without replacement. Example: from candidates A, B, C, D, an rdmValue of
            // 1 picks B and removes it, leaving A, C, D for the next draw. Random.Range with int
            // arguments excludes the upper bound.
            int rdmValue = Random.Range(0, candidates.Count);
            ContractButtonStartAct newButton = Instantiate(RepresentationPool.instance.prefab_ContractButtonOnStartAct, contractsLayout).GetComponent<ContractButtonStartAct>();
            newButton.Init(StoreContractEntity.NewInstance(candidates[rdmValue]), currentRunManager, this);
            candidates.RemoveAt(rdmValue);

            // The first button spawned is the one that gets the focus for controller navigation.
            if (firstMenuButton == null)
            {
                firstMenuButton = newButton.contractButton.gameObject;
            }
        }

        if (firstMenuButton == null) // Every contract of the run has already been completed.
        {
            Close();
            return;
        }

        // The run UI buttons stay off while the panel is open; Close turns them back on.
        currentRunManager.currentRunUIManager.SetButtonsInteractable(false);
        contractConfirmation.SetActive(false);
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(ConfirmateContract);
        cancelButton.onClick.RemoveAllListeners();
        cancelButton.onClick.AddListener(CancelConfirmation);

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
    }

    public void OpenConfirmateContract(StoreContractEntity _contract, GameObject _contractButton)
    {
        TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();
        temporalContractEntity = _contract;
        temporalContractButton = _contractButton;
        contractConfirmation.SetActive(true);

        contractName.SetText(LocalizationManager.GetLocalizedValue(_contract.name, contractName));
        // $Value in the description is replaced by either the challenge goal or the deadline, as
        // usesChallengeForParseDescription selects.
        string parseDescription = LocalizationManager.GetLocalizedValue(_contract.challengeDecription, contractChallengeDescription);
        contractChallengeDescription.SetText(LocalizationManager.ParseContent(parseDescription, "$Value",
            _contract.usesChallengeForParseDescription ? _contract.maxChallengeCount : _contract.maxDeadlineCount));

        // The reward shown is either the computed permanent upgrade effect or the flat newReward.
        // Example: 10 with isPercentaje gives an orange "10% " before the localized reward text.
        int rewardValue = _contract.usesGetPermanentUpgradeCuantitativeEffect ? _contract.GetPermanentUpgradeCuantitativeEffect() : _contract.newReward;
        contractReward.SetText("<#FFA253>" + rewardValue + (_contract.isPercentaje ? "% " : " ") + "</color>" +
                               LocalizationManager.GetLocalizedValue(_contract.rewardDescription, contractReward));

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(confirmButton.gameObject);
        }
    }

    private void ConfirmateContract()
    {
        currentRunManager.MyEntity.Contracts.ActivateStoreContract(temporalContractEntity);
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneAcceptedContract();

        Close();
        // Saving comes after the contract is activated, so the save holds the new active
        // challenge.
        TemporalSingleton<MasterController>.Instance.SaveGame();
    }

    private void CancelConfirmation()
    {
        contractConfirmation.SetActive(false);
        temporalContractEntity = null;

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(temporalContractButton);
        }
    }

    /// <summary>
    ///     Closes the panel and hands the control back to the run: the player selects the next node.
    /// </summary>
    private void Close()
    {
        // Unity's Destroy is deferred to the end of the frame, so the following calls still run on
        // this object.
        Destroy(gameObject);
        currentRunManager.currentRunUIManager.SetButtonsInteractable(true);
        currentRunManager.StartStateSelectingNode();
    }
}
